using UnityEngine;

public class heliSmallFanRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(30,0, 0);
	}
}
