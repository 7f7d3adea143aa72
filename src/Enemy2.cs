/*
 * Drives an enemy that opens fire on the player while FPSInputController.check equals 1. It
 * freezes the enemy's rigidbody, turns off its CharterScript, plays the firing animation and sound
 * and faces the player. It also removes player health no more often than once every three seconds.
 * Every frame it also plays the enemy's own animation, picks a new random point after a countdown
 * and snaps the body down onto ground tagged "scene".
 */
using UnityEngine;
using System.Collections;

public class Enemy2 : MonoBehaviour {
	public Transform Myself;
	public string animationPlay;
	public AudioClip[] footstepSound;
	public Vector3 targetPosition;
	public int timethink;
	public Transform Target;
	public float farDist = 5.0f;
	RaycastHit hit;
	bool isHit;
	PlayerHealthScript playerHealth;
	public Transform fireSpark;
	public bool fireSparkCheck;
	public AudioClip enemyshootingSound;
	public AudioClip playerHitSound;
	int timeSpark;
	public bool isPlayerStationary;
	/// <summary>
	/// The point the enemy faces. Normally it takes the enemy's own height, so the enemy turns only
	/// around the vertical axis.
	/// </summary>
	Vector3 lookPoint;
	// Use this for initialization
	void Start () {
		isHit = false;
		Target = GameObject.FindGameObjectWithTag ("Player").transform;
		playerHealth = FindObjectOfType (typeof(PlayerHealthScript)) as PlayerHealthScript;
		Myself.GetComponent<Animation>().CrossFade (animationPlay, 0.3f);
	}
	
	// Update is called once per frame
	void Update () {
		lookPoint = new Vector3 (Target.position.x, Myself.transform.position.y, Target.position.z);
		if (FPSInputController.check == 1) {
				// While firing, it takes the player's height instead, so the enemy also tilts up
				// or down to aim.
				lookPoint = new Vector3 (Target.position.x, Target.transform.position.y, Target.position.z);
						transform.GetComponent<Animation>().Play("Fire_standing");
						Myself.GetComponent<Rigidbody>().isKinematic = true;
						Myself.GetComponent<CharterScript>().enabled= false;
						// The shot sound restarts only after the last clip ends, so it does not
						// restart every frame.
						if(!GetComponent<AudioSource>().isPlaying && GetComponent<Animation>().isPlaying)
						{
								GetComponent<AudioSource>().clip = enemyshootingSound;
								GetComponent<AudioSource>().Play();
								Debug.Log("Out Side");
								if(fireSpark)
								{
										fireSpark.gameObject.SetActive(true);
				 				}
						 
						}
						transform.LookAt (lookPoint);		
						// isHit stays true until Decrease ends, so one health loss happens per
						// three seconds of firing.
						if (isHit == false) {
								StartCoroutine ("Decrease");
								isHit = true;
				
						}		

		}
		Myself.GetComponent<Animation>().CrossFade (animationPlay, 0.3f);
		if (timethink <= 0) {
			
						// Picks a point inside a 400 by 400 square around the origin, then waits
						// 100 to 499 frames before choosing again, since the integer Random.Range
						// excludes its maximum.
						targetPosition = new Vector3 (Random.Range (-200, 200), 0.0f, Random.Range (-200, 200));											
						timethink = Random.Range (100, 500);	

		} else {
				
				timethink--;
		}
				
		

		if (Physics.Raycast (transform.position, -Vector3.up, out hit, 10.0f) && hit.collider.tag == "scene") {
						// The body stands 0.1 units above the ground hit.
						transform.position = hit.point + Vector3.up * 0.1f;
				}
	
		if (CalculateDistance (transform.position, Target.position) > farDist && FPSInputController.check != 1) {
		
				
				
		}
		if (CalculateDistance (transform.position, Target.position) < farDist && isHit == false) {
						
				
				
		}
		
		
	}
	public float CalculateDistance(Vector3 position,Vector3 target)
	{
				return Vector3.Distance (position, target);
	}
	/// <summary>
	/// Waits three seconds before taking health, then lets the next firing frame start another
	/// cycle.
	/// </summary>
	IEnumerator Decrease()
	{
			yield return new WaitForSeconds (3.0f);
			playerHealth.HealthReduce ();
			isHit = false;
	}
}
