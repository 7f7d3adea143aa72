/*
 * On each late update, rotates toward target by a fraction of speed times deltaTime, capped at 1;
 * at speed 8 and 30 fps, each frame covers about 27% of the remaining turn.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Look At Target")]
public class LookAtTarget2 : MonoBehaviour
{
	public int level;
	public Transform target;
	public float speed = 8f;
	private Transform mTrans;
	

	void Start () { mTrans = transform; }

	void LateUpdate ()
	{
	
		if (target != null)
		{
			var offset = target.position - mTrans.position;
			float mag = offset.magnitude;

			// Skipping tiny offsets keeps LookRotation from receiving a zero vector.
			if (mag > 0.001f)
			{
				var goal = Quaternion.LookRotation(offset);
				mTrans.rotation = Quaternion.Slerp(mTrans.rotation, goal, Mathf.Clamp01(speed * Time.deltaTime));
			}
		}
	}
}
