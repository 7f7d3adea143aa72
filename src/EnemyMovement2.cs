/*
 * When the player is between minRange and maxRange, the enemy faces the player at once, tilt
 * included, and moves forward one unit per second. Outside that band it stands still.
 */
using UnityEngine;

public class EnemyMovement2 : MonoBehaviour 
{
	private Transform target;
	public int maxRange;
	public int minRange;
	
	private Transform myTransform;
	
	void Awake()
	{
		myTransform = transform;
	}
	
	// Use this for initialization
	void Start()
	{
		target = GameObject.FindWithTag("Player").transform;
	}
	
	void Update()
	{
		float distance = Vector3.Distance(myTransform.position, target.position);
		
		
		if (distance <= maxRange && distance >= minRange) 
		{	
			
			Debug.Log("enemies close");
			
			transform.LookAt (target);
			transform.Translate (Vector3.forward * Time.deltaTime);
		}
	}}
