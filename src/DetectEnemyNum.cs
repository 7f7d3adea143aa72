/*
 * Casts a ray 2 units ahead of this object and reacts to what it hits, keeping its results in
 * static fields that other scripts read. On an Enemy it stores the target, disables the enemy's
 * charterscript2 and changes its animation once. On a police object it plays a kick and starts, once
 * for that object, a timed escort step that moves it, retags it and sets the enemy ene5 walking.
 * Start resets every static, because statics keep their values across scene loads.
 */
using System.Collections;
using UnityEngine;

public class DetectEnemyNum : MonoBehaviour 
{

	RaycastHit hit;
	RaycastHit lefthit;
	RaycastHit ritehit;
	RaycastHit backhit;
	Ray ray;

	public Vector3 frontoffSets;
	public Vector3 leftoffSets;
	public Vector3 riteoffSets;
	public Vector3 backoffSets;
	static public int enemyTag;
	static public int enemyTag2;
	static public bool enemyDetected;
    /// <summary>
    /// Lets the enemy's animation change run only once, until this flag is set true again.
    /// </summary>
    static public bool anicontroller=true;

	public static bool isCarDestroyed;

	public static bool isCar;
	public static bool isEscaped;
	public static bool hasEscaped;

    public static int carCounter;

	public static GameObject target;
    GameObject police;


	void Start () 
	{
        enemyTag = 1;
        enemyTag2 = 1;
        anicontroller = true;
		carCounter = 0;
		isCarDestroyed = false;

		isCar = false;
		isEscaped = false;
		hasEscaped = false;
    }
	
	// Update is called once per frame
	void Update () 
	{
		
		Vector3 fwd = transform.TransformDirection (Vector3.forward * 2);
        Debug.DrawRay(transform.position + frontoffSets, fwd, Color.red);
        // The offset is added in world space, so it does not turn with the object. The direction
        // vector has length 2, and the 2 after hit caps the ray at 2 units.
        if (Physics.Raycast (transform.position + frontoffSets, fwd, out hit, 2))
        {
			


            if (hit.collider.tag == "Enemy")
            {
           
                target = hit.collider.gameObject;
				enemyTag=hit.collider.gameObject.GetComponent<PlayerDetector>().tag;
            

                hit.collider.gameObject.GetComponent<charterscript2>().enabled = false;

                if (anicontroller)
                {
                    enemyDetector.canPunch = true;

                   
                    // In scene index 10 the walk animation is stopped; in other scenes the enemy
                    // cross-fades to idle.
                    if (Application.loadedLevel==10)
                    {
                        hit.collider.gameObject.GetComponent<Animation>().Stop("walk");
                    }
                    else
                    {
                        hit.collider.gameObject.GetComponent<Animation>().CrossFade("idle");
                    }
                    anicontroller = false;
                }
            }
            else
            {
                bar2.playerHealth = false;
            }
            
            if(hit.collider.tag=="police" && police != hit.collider.gameObject)
            {
                enemyDetector.aniController = true;
                transform.GetComponentInParent<Animation>().CrossFade("kick");
                police = hit.collider.gameObject;
                StartCoroutine("delay");
                

            }
           
        }
		
	}

    IEnumerator delay()
    {
        yield return new WaitForSeconds(1f);
        // Slides the police object to a local z of 0.1821, using iTween's default timing.
        iTween.MoveTo(police, iTween.Hash("z", 0.1821f, "islocal", true));
        yield return new WaitForSeconds(1f);
        // The new tag means the ray no longer matches the police check, so no new kick or delay
        // starts on this object.
        police.tag = "done";

		hasEscaped = true;


        // SendMessageUpwards reaches SetTar2 handlers on the main camera and its parents.
        GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar2");
        GameObject.FindWithTag("MainCamera").GetComponent<LevelStart>().ene5.GetComponent<charterscript2>().enabled = true;
        GameObject.FindWithTag("MainCamera").GetComponent<LevelStart>().ene5.GetComponent<Animation>().CrossFade("walk");
    }
}
