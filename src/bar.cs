/*
 * Drains a life bar while any object tagged "chunks" exists: on each such frame the x scale drops
 * by an amount chosen by scene index and a blood overlay starts flashing, and once the width goes
 * below zero barstop is set and the bar deactivates itself. Frames without that tag hide the
 * overlay and re-arm its flashing. healthbtn refills the bar once draining has begun, and Start
 * clears static flags shared with other scripts.
 */
using UnityEngine;
using System.Collections;

public class bar : MonoBehaviour {
    

    public GameObject btnhealth;
    /// <summary>
    /// Becomes true on the first draining frame and Update never clears it, so healthbtn keeps
    /// working after the fire ends; only Start resets it.
    /// </summary>
    public static bool healtbtnchecker;

    public GameObject bloodscreen;
    public static bool bloodchecker;

    public static bool gamepaused;

 
    public static bool onblood;
    


	public static bool barstop=false;

	// Use this for initialization
	void Start () {
        // Static values persist between scene loads, so every flag, including the lifeBarChecker
        // flags of three other scripts, is cleared when the bar starts.
        gamepaused = false;
		charterstop.lifeBarChecker = false;
        onblood = false;
		barstop = false;
        bloodchecker = false;
        healtbtnchecker = false;

        CharterScript.lifeBarChecker = false;
        charterscript5.lifeBarChecker = false;
        
    
            
    }
	
	// Update is called once per frame
	void Update () {
        if (GameObject.FindWithTag("chunks") == true)
        {
            print("Fire On");
        }
        else
        {
            print("Fire Off");
        }

        if (charterstop.lifeBarChecker)
        {
            // Starts a fresh attack coroutine on every frame the flag is set; each one only waits
            // 0.4 seconds and then ends.
            StartCoroutine("attack");
        }
        print("Player Life  " + gunparticles.playerlife);

        if (GameObject.FindWithTag("chunks") == true)
        {





            // Per-frame drain is 0.003 at scene indexes 3 to 6, 8, 9 and 11 to 18 and 0.002 at 7
            // and 10; other indexes never drain. Because it is per frame rather than per second, a
            // bar of width 0.73191 goes below zero after 244 frames at 0.003 and after 366 frames
            // at 0.002.
            if (Application.loadedLevel == 3)
            {
                transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 4)
            {
                transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 5)
            {
                transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 6)
            {
                transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 7)
            {
                transform.localScale += new Vector3(-0.002f, 0, 0);
            }
            if (Application.loadedLevel == 8)
            {
                transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 9)
            {
                transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 10)
            {
                transform.localScale += new Vector3(-0.002f, 0, 0);
            }
            if (Application.loadedLevel == 11)
            {
                transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 12)
            {
                transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 13)
            {
                transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 14)
            {
                transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 15)
            {
                transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 16)
            {
                transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 17)
            {
                transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 18)
            {
                transform.localScale += new Vector3(-0.003f, 0, 0);
            }




                if (bloodchecker == false)
            {

                StartCoroutine("c_bloodscreen");






                bloodchecker = true;
            }

        


		healtbtnchecker = true;
		  // The strict test means a width of exactly zero keeps the bar active; deactivating the
		  // object also halts its Update and its running coroutines.
		  if(transform.localScale.x<0f)
		     {
			print ("ok");
			barstop=true;
                 gameObject.SetActive(false);
			}
          

        }
        else
        {
            bloodscreen.SetActive(false);
            StopCoroutine("c_bloodscreen");

            bloodchecker = false;
        }
    	
	
   

    }








    void healthbtn()
	{
		print ("btnpress");
		if(healtbtnchecker==true)
		{

           
            transform.localScale =new Vector3(0.73191f,1,0.005145343f);
            btnhealth.SetActive(false);
        }



    }

    /// <summary>
    /// Loops 151 times, x running from 0 to 150, and each pass takes 0.4 seconds of scaled time, so
    /// a full run flashes for about 60 seconds.
    /// </summary>
    IEnumerator c_bloodscreen()
    {
        int x = 0;
        while(x<= 150)
        {
            bloodscreen.SetActive(true);
            yield return new WaitForSeconds(0.2f);
            bloodscreen.SetActive(false);
            yield return new WaitForSeconds(0.2f);
            print("blood screen");
            x++;
        }
    }
    IEnumerator attack()
    {
        yield return new WaitForSeconds(0.4f);

    }
}
