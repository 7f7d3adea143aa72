/*
 * Casts a one-unit ray forward each frame from the object's position plus frontoffSets. When the
 * ray hits a collider tagged "Player", it sets enemyDetector.canPunch2. It then stops the parent's
 * CharacterController, turns on LookAtTarget and crossfades to "idle".
 */
using UnityEngine;

public class arrestPlayer : MonoBehaviour {
	
	RaycastHit hit;
    RaycastHit lefthit;
    RaycastHit ritehit;
    RaycastHit backhit;
    

    Ray ray;
    public Vector3 frontoffSets,leftoffSets,riteoffSets, backoffSets;
	
	void Start () {
        anicontroller = true;
	}
    public static bool anicontroller = true;
    public static bool enemyDetected;
    void Update()
    {
        //--------------------------------------- front raycast-------------------------------------------------
        Vector3 frontRaycastpos = transform.TransformDirection(Vector3.forward) * 1;
        Debug.DrawRay(transform.position + frontoffSets, frontRaycastpos, Color.red);
        if (Physics.Raycast(transform.position + frontoffSets, frontRaycastpos, out hit, 1))
        {
            if (hit.collider.tag == "Player")
            {
                print("its Player....");
                enemyDetector.canPunch2 = true;
                // anicontroller is static, so the first instance that sees the player switches it
                // off for every instance, until a Start call resets it.
                if (anicontroller == true)
                {
                    transform.GetComponentInParent<CharacterController>().enabled = false;
                    transform.GetComponentInParent<LookAtTarget>().enabled = true;
                    transform.GetComponentInParent<Animation>().CrossFade("idle");
                    anicontroller = false;
                }
            }
            
        }
       
    }
}
