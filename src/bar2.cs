/*
 * Shrinks a health bar by healthDecriment on each frame while playerHealth is set; playerHealth2
 * instead triggers a single 0.7 cut plus a death sequence. When the width reaches zero or less,
 * the level-failed dialog is shown and time is frozen, once until barstop is reset.
 */
using UnityEngine;
using System.Collections;

public class bar2 : MonoBehaviour {

    public static bool barstop = false;
    public static bool gamepaused;
    public static bool playerHealth;
    public static bool playerHealth2;
    public bool check;
    public GameObject player, joy,btn;
    public float healthDecriment;
    // Use this for initialization
    void Start () {
        playerHealth = false;
        playerHealth2 = false;
        check = false;
        gamepaused = false;
        charterstop.lifeBarChecker = false;
        barstop = false;
        CharterScript.lifeBarChecker = false;
        charterscript5.lifeBarChecker = false;

    }
	
	// Update is called once per frame
	void Update () {
        if (playerHealth)
        {
            transform.localScale += new Vector3(-healthDecriment, 0, 0);
        }
        if (playerHealth2)
        {
           
            // check keeps the 0.7 cut and the death coroutine to a single run.
            if (check == false)
            {
                check = true;
                transform.localScale += new Vector3(-0.7f, 0, 0);
                StartCoroutine("decreaselife");
               
            }
          
        }
        // barstop makes this fire once, since the width stays at or below zero afterwards.
        if (transform.localScale.x <=0f && !barstop)
        {
            playerHealth = false;
            barstop = true;
            StartCoroutine("lvlfailed");

        }
        
    }
    IEnumerator lvlfailed()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.FindWithTag("MainCamera").gameObject.GetComponent<GameDialogs>().Dia_Failed();
        Time.timeScale = 0f;
    }
    IEnumerator decreaselife()
    {
        btn.SetActive(false);
        
        player.GetComponent<RadarSystem>().enabled = false;
        yield return new WaitForSeconds(1f);
        joy.SetActive(false);
        player.GetComponent<Animation>().CrossFade("death");

        yield return new WaitForSeconds(2.5f);
        // The 0.7 cut and this 0.035 together remove 0.735, so any starting width up to that trips
        // the failure check in Update.
        transform.localScale += new Vector3(-0.035f, 0, 0);
    }
}
