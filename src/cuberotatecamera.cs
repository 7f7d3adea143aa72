/*
 * Spins its object 0.8 degrees about local Y each frame and clears static tyreR on start.
 */
using UnityEngine;

public class cuberotatecamera : MonoBehaviour {
	public static bool tyreR=false;
	// Use this for initialization
	void Start () {
		tyreR=false;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0f, 0.8f, 0f);
	}
}
