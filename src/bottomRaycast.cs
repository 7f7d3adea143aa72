/*
 * Casts a 1.5-unit ray downward each frame from the object's position plus frontoffSets. Over a
 * "crash" collider it calls Dead, which spawns Effect and destroys heli. Over a "heliPad" collider
 * it switches to sniper mode: it aligns heli with directioncube, sets TimeController.isSniper,
 * shows the sniper UI and sniper, and hides both joysticks.
 */
using UnityEngine;
using System.Collections;

public class bottomRaycast : MonoBehaviour {
	

	RaycastHit hit;
    RaycastHit lefthit;
    RaycastHit ritehit;
    RaycastHit backhit;
	Ray ray;
    public Vector3 frontoffSets, leftoffSets, riteoffSets, backoffSets;
    public GameObject Effect,heli,sniper,joy1,joy2;
    public GameObject heliUI, btn_heli, btn_sniper;
    public GameObject helicube, heliDes,helides2;
    public GameObject sniperUI, directioncube;
	
	void Start () {
		
	}
	
    void Update()
    {
        //--------------------------------------- bottom raycast-------------------------------------------------
        Vector3 frontRaycastpos = transform.TransformDirection(Vector3.down) * 1.5f;
        Debug.DrawRay(transform.position + frontoffSets, frontRaycastpos, Color.red);
        if (Physics.Raycast(transform.position + frontoffSets, frontRaycastpos, out hit, 1.5f))
        {

            if (hit.collider.tag == "crash")
            {
                Dead();
            }
            else if (hit.collider.tag == "heliPad")
            {

                // The ray keeps hitting the pad every frame, so retagging it makes this branch run
                // only once.
                hit.collider.tag = "done";
                heli.transform.rotation = directioncube.transform.rotation;

                TimeController.isSniper = true;

                print("it is heliPad......");
                sniperUI.SetActive(true);

                joy1.SetActive(false);
                joy2.SetActive(false);
                btn_heli.SetActive(true);
                btn_heli.SetActive(false);
                sniper.SetActive(true);
            }
        }

    }
    IEnumerator Dai_Fail()
    {
        print("it is called......");

        // The wait comes before pausing, because WaitForSeconds would not finish with timeScale at
        // 0.
        yield return new WaitForSeconds(1);
        Time.timeScale = 0;



        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
    }
    void Dead()
    {
        // Uses Unity's object-to-bool check, so the explosion is spawned only when both Effect and
        // heli are set.
        if (Effect && heli)
        {
            // instantiate
            GameObject explosion = (GameObject)Instantiate(Effect, heli.transform.position, heli.transform.rotation);

            // give a little push for the physic based explosion effect
            if (heli.GetComponent<Rigidbody>() && explosion.GetComponent<Rigidbody>())
            {
                // The debris keeps heli's velocity. Random.Range(100, 2000) with ints gives a
                // scale from 100 to 1999 for the random torque.
                explosion.GetComponent<Rigidbody>().velocity = heli.GetComponent<Rigidbody>().velocity;
                explosion.GetComponent<Rigidbody>().AddTorque(Random.rotation.eulerAngles * Random.Range(100, 2000));
            }
        }

        // destroy old object
        Destroy(heli.gameObject);

    }
}
