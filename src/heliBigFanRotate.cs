using UnityEngine;

public class heliBigFanRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0,25, 0);
	}
}
