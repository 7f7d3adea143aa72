/*
 * On each late update, turns the object toward target by a Slerp fraction of speed times
 * deltaTime, clamped to 1; at speed 8 and 60 fps, that covers about 13% of the remaining angle per
 * frame.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Look At Target")]
public class LookAtTarget : MonoBehaviour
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

			// LookRotation needs a nonzero direction, so nearly coincident positions are skipped.
			if (mag > 0.001f)
			{
				var goal = Quaternion.LookRotation(offset);
				mTrans.rotation = Quaternion.Slerp(mTrans.rotation, goal, Mathf.Clamp01(speed * Time.deltaTime));
			}
		}
	}
}
