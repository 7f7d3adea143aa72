/*
 * Moves the camera around the iTween path "camFollow" once every 200 seconds, looping forever,
 * while turning it smoothly toward the target each frame.
 */
using UnityEngine;

public class CamFollowScript : MonoBehaviour
{

	public GameObject target;
	// Use this for initialization
	void Start () {
		iTween.MoveTo (gameObject, iTween.Hash ("path", iTweenPath.GetPath ("camFollow"), "time", 200, "looptype", iTween.LoopType.loop));
	}
	
	// Update is called once per frame
	void Update () {

		Quaternion rotation = Quaternion.LookRotation (target.transform.position - transform.position);
		// Each frame the camera closes a fraction of the remaining angle, deltaTime times 2, so it
		// eases in rather than snapping.
		transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * 2);
	}
}
