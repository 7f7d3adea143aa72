/*
 * Fires a bullet when Return is pressed, at most once every half second. The bullet spawns at the
 * spawner's position and rotation and moves at 100 units per second along this object's forward
 * axis.
 */
using UnityEngine;

public class EnemybulletShooter : MonoBehaviour {

	public Transform spawner;
	public Transform bullet;
	float lastShotTime;
	
	// Use this for initialization
	void Start () {
		// Timing starts at scene start, so the first shot is possible only after half a second.
		lastShotTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		
	
		
		if(Input.GetKeyDown("return") && lastShotTime + 0.5f < Time.time)
		{
			GameObject firedBullet = (GameObject) Instantiate(bullet.gameObject, spawner.transform.position, spawner.transform.rotation);
			firedBullet.GetComponent<Rigidbody>().velocity = transform.forward * 100;
			
			// Stores the time of the last shot, which the half-second check above compares
			// against.
			lastShotTime = Time.time;

		}
		
		
	
	}
}
