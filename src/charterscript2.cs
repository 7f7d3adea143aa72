/*
 * Walks a car or an enemy forward, one unit per second, while enabled; tag is its number.
 */
using UnityEngine;

public class charterscript2 : MonoBehaviour {

	public int tag;

	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.forward * Time.deltaTime);
	}
}
