/*
 * Each frame, copies the tracked enemy's x position onto this object, keeping this object's own y
 * and z.
 */
using UnityEngine;

public class EnemyDot : MonoBehaviour {

	public Transform enemyDot;
	public Vector3 vec;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		vec.x = enemyDot.position.x;
		transform.position= new Vector3(vec.x,transform.position.y,transform.position.z);

	}
}
