/*
 * In shooting scenes this keeps up to ten enemies aimed at the player and moves each between a
 * walking mode and a halted, running mode by distance. Each frame every assigned enemy's
 * LookAtTarget is pointed at this transform, then distanceMeter.distance1 to distance10 are
 * compared against two thresholds, with a per-enemy flag recording the current mode. Trigger
 * contacts drive scripted moments: "indi" and "indi2" hide the player's mesh, rearrange which
 * enemies are active and play a timed talk exchange between ene1 and ene2, while "bcase" leads to
 * the success dialog.
 */
using UnityEngine;
using System.Collections;

public class playerControll : MonoBehaviour
{

    /// <summary>
    /// Slot N pairs with distanceMeter.distanceN and checkN; on release ene1 disables gunparticles
    /// and each later slot the variant numbered one lower, up to gunparticles9 on ene10.
    /// </summary>
    public GameObject ene1;
    public GameObject ene2;
    public GameObject ene3;
    public GameObject ene4;
    public GameObject ene5;
    public GameObject ene6;
    public GameObject ene7;
    public GameObject ene8;
    public GameObject ene9;
    public GameObject ene10;
    /// <summary>
    /// When false Update does nothing at all, while the trigger handlers below still run.
    /// </summary>
    public bool isShootingScene;

    /// <summary>
    /// checkN true means enemy N walks under charterscript2 and may be halted; false means it is
    /// halted under charterstop and waiting for release.
    /// </summary>
    bool check1=true, check2 = true, check3 = true, check4 = true, check5 = true, check6 = true, check7 = true, check8 = true, check9 = true, check10 = true, check11 = true, check12 = true, check13 = true, check14 = true, check15 = true;
    // Use this for initialization
    void Start()
    {



    }

    // Update is called once per frame
    void Update()
    {




        if (isShootingScene)
        {


            // Unity objects that are unassigned or destroyed compare as false, so missing enemies
            // are skipped; the target is reassigned every frame rather than once.
            if (ene1)
            {
                ene1.GetComponent<LookAtTarget>().target = transform;
            }
            if (ene2)
            {
                ene2.GetComponent<LookAtTarget>().target = transform;
            }
            if (ene3)
            {
                ene3.GetComponent<LookAtTarget>().target = transform;
            }
            if (ene4)
            {
                ene4.GetComponent<LookAtTarget>().target = transform;
            }
            if (ene5)
            {
                ene5.GetComponent<LookAtTarget>().target = transform;
            }
            if (ene6)
            {
                ene6.GetComponent<LookAtTarget>().target = transform;
            }
            if (ene7)
            {
                ene7.GetComponent<LookAtTarget>().target = transform;
            }
            if (ene8)
            {
                ene8.GetComponent<LookAtTarget>().target = transform;
            }
            if (ene9)
            {
                ene9.GetComponent<LookAtTarget>().target = transform;
            }
            if (ene10)
            {
                ene10.GetComponent<LookAtTarget>().target = transform;
            }
           





            // Halting happens at a distance of 10 or less and release at 15 or more, so the band
            // between holds the current mode: an enemy halted at 9 stays halted at 12 and only
            // walks again at 15, and one walking at 12 keeps walking. Without that gap, a distance
            // wavering around one value would switch modes every frame.
            if (distanceMeter.distance1 <= 10 && check1)
            {

                // Clearing the flag first confines this block to one run per approach instead of
                // restarting the crossfade every frame.
                check1 = false;
                // Within this class charterscript2 and charterstop are toggled as a pair, so after
                // either transition exactly one of them is enabled on the enemy.
                ene1.GetComponent<charterscript2>().enabled = false;
                ene1.GetComponent<charterstop>().enabled = true;
                ene1.GetComponent<Animation>().CrossFade("run");
            }
            if (distanceMeter.distance2 <= 10 && check2)
            {

                check2 = false;
                ene2.GetComponent<charterscript2>().enabled = false;
                ene2.GetComponent<charterstop>().enabled = true;
                ene2.GetComponent<Animation>().CrossFade("run");
            }
            if (distanceMeter.distance3 <= 10 && check3)
            {

                check3 = false;
                ene3.GetComponent<charterscript2>().enabled = false;
                ene3.GetComponent<charterstop>().enabled = true;
                ene3.GetComponent<Animation>().CrossFade("run");
            }
            if (distanceMeter.distance4 <= 10 && check4)
            {
                check4 = false;
                ene4.GetComponent<charterscript2>().enabled = false;
                ene4.GetComponent<charterstop>().enabled = true;
                ene4.GetComponent<Animation>().CrossFade("run");
            }
            if (distanceMeter.distance5 <= 10 && check5)
            {
                check5 = false;
                ene5.GetComponent<charterscript2>().enabled = false;
                ene5.GetComponent<charterstop>().enabled = true;
                ene5.GetComponent<Animation>().CrossFade("run");
            }
            if (distanceMeter.distance6 <= 10 && check6)
            {
                check6 = false;
                ene6.GetComponent<charterscript2>().enabled = false;
                ene6.GetComponent<charterstop>().enabled = true;
                ene6.GetComponent<Animation>().CrossFade("run");
            }
            if (distanceMeter.distance7 <= 10 && check7)
            {
                check7 = false;
                ene7.GetComponent<charterscript2>().enabled = false;
                ene7.GetComponent<charterstop>().enabled = true;
                ene7.GetComponent<Animation>().CrossFade("run");
            }
            if (distanceMeter.distance8 <= 10 && check8)
            {
                check8 = false;
                ene8.GetComponent<charterscript2>().enabled = false;
                ene8.GetComponent<charterstop>().enabled = true;
                ene8.GetComponent<Animation>().CrossFade("run");
            }
            if (distanceMeter.distance9 <= 10 && check9)
            {
                check9 = false;
                ene9.GetComponent<charterscript2>().enabled = false;
                ene9.GetComponent<charterstop>().enabled = true;
                ene9.GetComponent<Animation>().CrossFade("run");
            }
            if (distanceMeter.distance10 <= 10 && check10)
            {
                check10 = false;
                ene10.GetComponent<charterscript2>().enabled = false;
                ene10.GetComponent<charterstop>().enabled = true;
                ene10.GetComponent<Animation>().CrossFade("run");
            }







            // A distance cannot be both 10 or less and 15 or more, so at most one of the two
            // transitions fires per enemy per frame.
            if (distanceMeter.distance1 >= 15 && !check1)
            {


                // Restoring the flag re-arms the halt check for the next approach.
                check1 = true;
                ene1.GetComponent<charterscript2>().enabled = true;
                ene1.GetComponent<charterstop>().enabled = false;
                // Release switches off the enemy's firing component and its AudioSource; the halt
                // branch above does not turn them back on.
                ene1.gameObject.GetComponent<gunparticles>().enabled = false;
                ene1.gameObject.GetComponent<AudioSource>().enabled = false;
                ene1.GetComponent<Animation>().CrossFade("walk");
            }
            if (distanceMeter.distance2 >= 15 && !check2)
            {


                check2 = true;
                ene2.GetComponent<charterscript2>().enabled = true;
                ene2.GetComponent<charterstop>().enabled = false;
                ene2.gameObject.GetComponent<gunparticles1>().enabled = false;
                ene2.gameObject.GetComponent<AudioSource>().enabled = false;
                ene2.GetComponent<Animation>().CrossFade("walk");
            }
            if (distanceMeter.distance3 >= 15 && !check3)
            {


                check3 = true;
                ene3.GetComponent<charterscript2>().enabled = true;
                ene3.GetComponent<charterstop>().enabled = false;
                ene3.gameObject.GetComponent<gunparticles2>().enabled = false;
                ene3.gameObject.GetComponent<AudioSource>().enabled = false;
                ene3.GetComponent<Animation>().CrossFade("walk");
            }
            if (distanceMeter.distance4 >= 15 && !check4)
            {
                check4 = true;
                ene4.GetComponent<charterscript2>().enabled = true;
                ene4.GetComponent<charterstop>().enabled = false;
                ene4.gameObject.GetComponent<gunparticles3>().enabled = false;
                ene4.gameObject.GetComponent<AudioSource>().enabled = false;
                ene4.GetComponent<Animation>().CrossFade("walk");
            }
            if (distanceMeter.distance5 >= 15 && !check5)
            {
                check5 = true;
                ene5.GetComponent<charterscript2>().enabled = true;
                ene5.GetComponent<charterstop>().enabled = false;
                ene5.gameObject.GetComponent<gunparticles4>().enabled = false;
                ene5.gameObject.GetComponent<AudioSource>().enabled = false;
                ene5.GetComponent<Animation>().CrossFade("walk");
            }
            if (distanceMeter.distance6 >= 15 && !check6)
            {
                check6 = true;
                ene6.GetComponent<charterscript2>().enabled = true;
                ene6.GetComponent<charterstop>().enabled = false;
                ene6.gameObject.GetComponent<gunparticles5>().enabled = false;
                ene6.gameObject.GetComponent<AudioSource>().enabled = false;
                ene6.GetComponent<Animation>().CrossFade("walk");
            }
            if (distanceMeter.distance7 >= 15 && !check7)
            {
                check7 = true;
                ene7.GetComponent<charterscript2>().enabled = true;
                ene7.GetComponent<charterstop>().enabled = false;
                ene7.gameObject.GetComponent<gunparticles6>().enabled = false;
                ene7.gameObject.GetComponent<AudioSource>().enabled = false;
                ene7.GetComponent<Animation>().CrossFade("walk");
            }
            if (distanceMeter.distance8 >= 15 && !check8)
            {
                check8 = true;
                ene8.GetComponent<charterscript2>().enabled = true;
                ene8.GetComponent<charterstop>().enabled = false;
                ene8.gameObject.GetComponent<gunparticles7>().enabled = false;
                ene8.gameObject.GetComponent<AudioSource>().enabled = false;
                ene8.GetComponent<Animation>().CrossFade("walk");
            }
            if (distanceMeter.distance9 >= 15 && !check9)
            {
                check9 = true;
                ene9.GetComponent<charterscript2>().enabled = true;
                ene9.GetComponent<charterstop>().enabled = false;
                ene9.gameObject.GetComponent<gunparticles8>().enabled = false;
                ene9.gameObject.GetComponent<AudioSource>().enabled = false;
                ene9.GetComponent<Animation>().CrossFade("walk");
            }
            if (distanceMeter.distance10 >= 15 && !check10)
            {
                check10 = true;
                ene10.GetComponent<charterscript2>().enabled = true;
                ene10.GetComponent<charterstop>().enabled = false;
                ene10.gameObject.GetComponent<gunparticles9>().enabled = false;
                ene10.gameObject.GetComponent<AudioSource>().enabled = false;
                ene10.GetComponent<Animation>().CrossFade("walk");
            }

        }

    }
    void OnTriggerExit(Collider col)
    {
        if (col.tag == "dd")
        {

        }

    }
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "indi")
        {
            // Deactivating the trigger object stops it firing again, so each scripted scene starts
            // once.
            col.gameObject.SetActive(false);
            // RadarSystem on the player is turned off for the scene, and nothing in this class
            // turns it back on.
            GetComponent<RadarSystem>().enabled = false;
            // ene1 and ene7 are shown and ene3 to ene6 hidden; ene2, which the talk coroutine also
            // animates, and ene8 to ene10 keep their current state.
            ene1.SetActive(true);
            ene7.SetActive(true);
            ene3.SetActive(false);
            ene4.SetActive(false);
            ene5.SetActive(false);
            ene6.SetActive(false);
            // GetChild(1) is the second child, so the player needs at least two children with a
            // SkinnedMeshRenderer on the second; disabling the renderer hides that mesh while the
            // object keeps running.
            transform.GetChild(1).GetComponent<SkinnedMeshRenderer>().enabled = false; 
            // With default options SendMessageUpwards calls SetTar2 on the camera object and its
            // parents and logs an error if none of them has that method.
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
            StartCoroutine("level1Video2");
        }
        // Same setup as "indi"; the only difference is that level2Video is played.
        if (col.tag == "indi2")
        {
            col.gameObject.SetActive(false);

            GetComponent<RadarSystem>().enabled = false;
            ene1.SetActive(true);
            ene7.SetActive(true);
            ene3.SetActive(false);
            ene4.SetActive(false);
            ene5.SetActive(false);
            ene6.SetActive(false);
            transform.GetChild(1).GetComponent<SkinnedMeshRenderer>().enabled = false;
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
            StartCoroutine("level2Video");
            
        }
        // The touched object is hidden so it cannot fire twice before the success dialog appears.
        if (col.tag == "bcase")
        {col.gameObject.SetActive(false);
            StartCoroutine("levelComplete");
        }








    }
    void OnControllerColliderHit(ControllerColliderHit hit)
    {

        if (hit.collider.tag == "dd")
        {

        }

    }
    /// <summary>
    /// ene1 and ene2 take turns, ene1 with "sittalk" and ene2 with "sittalking", each going back to
    /// "idle" followed by a 0.2 second gap. The waits add to 0.3 + 7 + 0.2 + 5 + 0.2 + 7 + 0.2 + 8
    /// + 0.2 + 6 + 0.2 + 8 = 42.3 seconds of scaled time, so setting Time.timeScale to 0 pauses the
    /// sequence.
    /// </summary>
    IEnumerator level1Video2()
    {
        yield return new WaitForSeconds(.3f);
        ene1.GetComponent<Animation>().CrossFade("sittalk");
        yield return  new WaitForSeconds(7);
        ene1.GetComponent<Animation>().CrossFade("idle");
        yield return new WaitForSeconds(.2f);
        ene2.GetComponent<Animation>().CrossFade("sittalking");
        yield return new WaitForSeconds(5);
        ene2.GetComponent<Animation>().CrossFade("idle");
        yield return new WaitForSeconds(.2f);
        ene1.GetComponent<Animation>().CrossFade("sittalk");
        yield return new WaitForSeconds(7f);
        ene1.GetComponent<Animation>().CrossFade("idle");
        yield return new WaitForSeconds(.2f);
        ene2.GetComponent<Animation>().CrossFade("sittalking");
        yield return new WaitForSeconds(8f);
        ene2.GetComponent<Animation>().CrossFade("idle");
        yield return new WaitForSeconds(.2f);
        ene1.GetComponent<Animation>().CrossFade("sittalk");
        yield return new WaitForSeconds(6f);
        ene1.GetComponent<Animation>().CrossFade("idle");
        yield return new WaitForSeconds(.2f);
        ene2.GetComponent<Animation>().CrossFade("sittalking");
        yield return new WaitForSeconds(8f);
        ene2.GetComponent<Animation>().CrossFade("idle");
    }

    /// <summary>
    /// Same turn order as level1Video2, but ene2's first turn lasts 7 seconds instead of 5 and
    /// ene1's last turn 6.5 instead of 6, for 44.8 seconds in total.
    /// </summary>
    IEnumerator level2Video()
    {
        yield return new WaitForSeconds(.3f);
        ene1.GetComponent<Animation>().CrossFade("sittalk");
        yield return new WaitForSeconds(7);
        ene1.GetComponent<Animation>().CrossFade("idle");
        yield return new WaitForSeconds(.2f);
        ene2.GetComponent<Animation>().CrossFade("sittalking");
        yield return new WaitForSeconds(7f);
        ene2.GetComponent<Animation>().CrossFade("idle");
        yield return new WaitForSeconds(.2f);
        ene1.GetComponent<Animation>().CrossFade("sittalk");
        yield return new WaitForSeconds(7f);
        ene1.GetComponent<Animation>().CrossFade("idle");
        yield return new WaitForSeconds(.2f);
        ene2.GetComponent<Animation>().CrossFade("sittalking");
        yield return new WaitForSeconds(8f);
        ene2.GetComponent<Animation>().CrossFade("idle");
        yield return new WaitForSeconds(.2f);
        ene1.GetComponent<Animation>().CrossFade("sittalk");
        yield return new WaitForSeconds(6.5f);
        ene1.GetComponent<Animation>().CrossFade("idle");
        yield return new WaitForSeconds(.2f);
        ene2.GetComponent<Animation>().CrossFade("sittalking");
        yield return new WaitForSeconds(8f);
        ene2.GetComponent<Animation>().CrossFade("idle");

    }

    /// <summary>
    /// The one-second wait uses scaled time, so the dialog is delayed for as long as Time.timeScale
    /// is 0.
    /// </summary>
    IEnumerator levelComplete()
    {
        yield return new WaitForSeconds(1);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
    }
   

}
