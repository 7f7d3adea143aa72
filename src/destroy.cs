/*
 * Removes its own GameObject 0.4 seconds after it starts.
 */
using UnityEngine;

public class destroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy(gameObject, 0.4f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
