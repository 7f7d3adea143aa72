/*
 * Walks an enemy forward at the level's speed, which playerhealth sets, while enabled.
 */
using UnityEngine;

public class CharterScript : MonoBehaviour {

	public static bool lifeBarChecker;
	public static float speed = 1f;
	public static float timeSpawn;

	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.forward * speed * Time.deltaTime);
	}
}
