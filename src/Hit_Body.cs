/*
 * Applies body-hit damage to the root Status, then picks enemy blocks by collider tag or by the
 * static head flags that Hit_Head sets. A matching block plays a react animation and raises a
 * per-enemy flag. OnHit only raises the flags ene1 to ene10; Update turns each raised flag into
 * one increment of the matching static counter and then clears it. Static fields are shared by
 * every instance and keep their values across scene loads. A hit on ene6 or ene8 in scenes 15 to
 * 17 starts lvlfailed, which shows the failure dialog and pauses time.
 */
using UnityEngine;
using System.Collections;

public class Hit_Body : AS_BulletHiter 
{
     void Start ()
     {
        // Start restores volume and time scale and clears all static flags and counters. This
        // matters because statics keep their values from a previous scene, and lvlfailed leaves
        // timeScale at 0.
        AudioListener.volume = 1;
         levels = Application.loadedLevel;
         Time.timeScale = 1;
         ene1 = false;
         ene2 = false;
         ene3 = false;
         ene4 = false;
         ene5 = false;
         ene6 = false;
         ene7 = false;
         ene8 = false;
         ene9 = false;
         ene10 = false;
         levelfour = false;
         enemycount1 = 0;
         enemycount2 = 0;
         enemycount3 = 0;
         enemycount4 = 0;
         enemycount5 = 0;
         enemycount6 = 0;
         enemycount7 = 0;
         enemycount8 = 0;
         enemycount9 = 0;
         enemycount10 = 0;
     }

  public override void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
		// Damage goes to the Status on RootObject, not on the hit collider. The push is the
		// bullet's forward direction scaled by HitForce, and Random.Range(0, 2) with int bounds
		// gives 0 or 1 because the upper bound is excluded.
		if(RootObject.GetComponent<Status>())
		RootObject.GetComponent<Status>().ApplyDamage(bullet.Damage, bullet.transform.forward * bullet.HitForce, Random.Range(0, 2));
		          
		AddAudio(hit.point);
		
		base.OnHit(hit, bullet);
        Debug.Log("hit name is = " + hit.collider.name);
        // Each of the ten blocks runs when the collider's tag matches or when the matching static
        // head flag is still set, which lasts from a head hit until the next Update, whatever
        // collider was hit then. The blocks are independent ifs, so one hit can run several of them.
        if (hit.collider.gameObject.tag == "ene1"|| Hit_Head.head1)
        {
            hitEnemy = hit.collider.gameObject;
            // The react animation and startAni only run while hp is above 1. The hit collider must
            // carry Status and Animation components, and it is stored in hitEnemy for startAni.
            if (hit.collider.gameObject.GetComponent<Status>().hp > 1)
            {
                hit.collider.gameObject.GetComponent<Animation>().Play("react");
                // StartCoroutine with a string looks up startAni by name, so renaming that method
                // breaks this call without any compile error.
                StartCoroutine("startAni");
            }
			ene1=true;
            Debug.Log("hit ene1");
        }
        if (hit.collider.gameObject.tag == "ene2" || Hit_Head.head2)
        {
            hitEnemy = hit.collider.gameObject;
            if (hit.collider.gameObject.GetComponent<Status>().hp > 1)
            {
                hit.collider.gameObject.GetComponent<Animation>().Play("react");
                StartCoroutine("startAni");
            }
			ene2=true;
            Debug.Log("hit ene2");
        }
        if (hit.collider.gameObject.tag == "ene3" || Hit_Head.head3)
        {
            hitEnemy = hit.collider.gameObject;
            if (hit.collider.gameObject.GetComponent<Status>().hp > 1)
            {
                hit.collider.gameObject.GetComponent<Animation>().Play("react");
                StartCoroutine("startAni");
            }
			ene3=true;
            Debug.Log("hit ene3");
        }
        if (hit.collider.gameObject.tag == "ene4" || Hit_Head.head4)
        {
            hitEnemy = hit.collider.gameObject;
            if (hit.collider.gameObject.GetComponent<Status>().hp > 1)
            {
                hit.collider.gameObject.GetComponent<Animation>().Play("react");
                StartCoroutine("startAni");
            }
			ene4=true;
            Debug.Log("hit ene4");
        }
        if (hit.collider.gameObject.tag == "ene5" || Hit_Head.head5)
        {
            hitEnemy = hit.collider.gameObject;
            if (hit.collider.gameObject.GetComponent<Status>().hp > 1)
            {
                hit.collider.gameObject.GetComponent<Animation>().Play("react");
                StartCoroutine("startAni");
            }
			ene5=true;
            Debug.Log("hit ene5");
        }
        if (hit.collider.gameObject.tag == "ene6" || Hit_Head.head6)
        {
            hitEnemy = hit.collider.gameObject;
            if (hit.collider.gameObject.GetComponent<Status>().hp > 1)
            {
                hit.collider.gameObject.GetComponent<Animation>().Play("react");
                StartCoroutine("startAni");
            }
            ene6 = true;
            Debug.Log("hit ene6");
			// In scene build indexes 15, 16 and 17, a hit on ene6 or ene8 starts the failure
			// sequence.
			if(Application.loadedLevel == 15 || Application.loadedLevel == 16 || Application.loadedLevel == 17)
			{
                StartCoroutine("lvlfailed");
			}
        }
        if (hit.collider.gameObject.tag == "ene7" || Hit_Head.head7)
        {
            hitEnemy = hit.collider.gameObject;
            if (hit.collider.gameObject.GetComponent<Status>().hp > 1)
            {
                hit.collider.gameObject.GetComponent<Animation>().Play("react");
                StartCoroutine("startAni");
            }
			ene7=true;
            Debug.Log("hit ene7");
        }
        if (hit.collider.gameObject.tag == "ene8" || Hit_Head.head8)
        {
            hitEnemy = hit.collider.gameObject;
            if (hit.collider.gameObject.GetComponent<Status>().hp > 1)
            {
                hit.collider.gameObject.GetComponent<Animation>().Play("react");
                StartCoroutine("startAni");
            }
            ene8 = true;
            Debug.Log("hit ene8");
			if(Application.loadedLevel == 15 || Application.loadedLevel == 16 || Application.loadedLevel == 17)
			{
                StartCoroutine("lvlfailed");
			}
        }
        if (hit.collider.gameObject.tag == "ene9" || Hit_Head.head9)
        {
            hitEnemy = hit.collider.gameObject;
            if (hit.collider.gameObject.GetComponent<Status>().hp > 1)
            {
                hit.collider.gameObject.GetComponent<Animation>().Play("react");
                StartCoroutine("startAni");
            }
			ene9=true;
            Debug.Log("hit ene9");
        }
        if (hit.collider.gameObject.tag == "ene10" || Hit_Head.head10)
        {
            hitEnemy = hit.collider.gameObject;
            if (hit.collider.gameObject.GetComponent<Status>().hp > 1)
            {
                hit.collider.gameObject.GetComponent<Animation>().Play("react");
                StartCoroutine("startAni");
            }
			ene10=true;
            Debug.Log("hit ene10");
        }
		// A jeeptarget hit spawns explosionObj at the hit transform's position and plays blast
		// through this object's AudioSource, which must exist.
		if(hit.collider.gameObject.tag=="jeeptarget")
		{
			Instantiate(explosionObj,hit.transform.position,Quaternion.identity);
			levelfour=true;
			GetComponent<AudioSource>().PlayOneShot(blast);
		}
		// A health hit hides healtbox and shows healthboxbtn; both must be assigned in the
		// inspector.
		if(hit.collider.gameObject.tag=="health")
		{	
			print ("health");
			healtbox.SetActive(false);
			healthboxbtn.SetActive(true);
		}

    }
        private IEnumerator gamecomplete()
        {
            // Waits 1.5 seconds of scaled time and does nothing else.
            yield return new WaitForSeconds(1.5f);
        }


        //anim
        private IEnumerator startAni() {
        // After 0.7 seconds of scaled time, switches hitEnemy to walk if its charterscript2 is
        // enabled, otherwise to attack. Because hitEnemy is one shared field, a second hit within
        // that delay makes both coroutines act on the later target.
        yield return new WaitForSeconds(0.7f);
        if (hitEnemy.GetComponent<charterscript2>().enabled)
        {
            hitEnemy.GetComponent<Animation>().Play("walk");
        }
        else {
            hitEnemy.GetComponent<Animation>().Play("attack");
        }
    }
		// Update is called once per frame
		void Update ()
		{
        //hitcount

            if (Hit_Head.head1) 
            {
                // A set head flag raises the matching ene flag once and is then cleared, so the
                // matching counter below grows by one for each head hit.
                ene1 = true;
                Hit_Head.head1 = false;
                Debug.Log("hit ene1");
    
            }
            if (Hit_Head.head2)
            {
                ene2 = true;
                Hit_Head.head2 = false;
                Debug.Log("hit ene2");
                
            }
            if (Hit_Head.head3)
            {
                ene3 = true;
                Hit_Head.head3 = false;
                Debug.Log("hit ene3");
                
            }
            if (Hit_Head.head4)
            {
                ene4 = true;
                Hit_Head.head4 = false;
                Debug.Log("hit ene4");

            }
            if (Hit_Head.head5)
            {
                ene5 = true;
                Hit_Head.head5 = false;
                Debug.Log("hit ene5");

            }
            if (Hit_Head.head6)
            {
                ene6 = true;
                Hit_Head.head6 = false;
                Debug.Log("hit ene6");
                
                if (Application.loadedLevel == 15 || Application.loadedLevel == 16 || Application.loadedLevel == 17)
                {
                    StartCoroutine("lvlfailed");
                }
            }
            if (Hit_Head.head7)
            {
                ene7 = true;
                Hit_Head.head7 = false;
                Debug.Log("hit ene7");
                
            }
            if (Hit_Head.head8)
            {
                ene8 = true;
                Hit_Head.head8 = false;
                Debug.Log("hit ene8");

                if (Application.loadedLevel == 15 || Application.loadedLevel == 16 || Application.loadedLevel == 17)
                {
                    StartCoroutine("lvlfailed");
                }
            }
            if (Hit_Head.head9)
            {
                ene9 = true;
                Hit_Head.head9 = false;
                Debug.Log("hit ene9");
                
            }
            if (Hit_Head.head10)
            {
                ene10 = true;
                Hit_Head.head10 = false;
                Debug.Log("hit ene10");

            }

		
            // Each raised flag adds exactly one to its counter and is then cleared. For example,
            // two OnHit calls for ene3 in the same frame set ene3 twice but add only 1 to
            // enemycount3.
            if (ene1)
            {
				enemycount1++;
                ene1 = false;
            }
            if (ene2)
            {
				enemycount2++;
                ene2 = false;
            }
            if (ene3)
            {
				enemycount3++;
                ene3 = false;
            }
            if (ene4)
            {
				enemycount4++;
                ene4 = false;
            }
            if (ene5)
            {
				enemycount5++;
                ene5 = false;
            }
            if (ene6)
            {
				enemycount6++;
                ene6 = false;
            }
            if (ene7)
            {
				enemycount7++;
                ene7 = false;
            }
            if (ene8)
            {
				enemycount8++;
                ene8 = false;
            }
            if (ene9)
            {
				enemycount9++;
                ene9 = false;
            }
            
            if (ene10)
            {
				enemycount10++;
                ene10 = false;
            }

            if (Application.loadedLevel == 15 || Application.loadedLevel == 16 || Application.loadedLevel == 17)
            {
                if (ene6 || ene8)
                {
                    StartCoroutine("lvlfailed");
                }
            }

            

		}
        //fail
        private IEnumerator lvlfailed()
        {
            
            // WaitForSeconds uses scaled time, so during slow motion this 2-second wait lasts
            // longer in real time. Afterwards, the GameDialogs component on maincamera shows the
            // failure dialog, text is shown, and timeScale 0 pauses scaled time until Start sets
            // it back to 1.
            yield return new WaitForSeconds(2f);
            maincamera.gameObject.GetComponent<GameDialogs>().Dia_Failed();
            text.SetActive(true);
            Time.timeScale = 0;
        }
        /// <summary>
        /// Per-enemy hit flags, raised by OnHit and Update and cleared by Update once counted.
        /// </summary>
        public static bool ene1 = false;
        public static bool ene2 = false;
        public static bool ene3 = false;
        public static bool ene4 = false;
        public static bool ene5 = false;
        public static bool ene6 = false;
        public static bool ene7 = false;
        public static bool ene8 = false;
        public static bool ene9 = false;

        public static bool ene10 = false;


        public GameObject explosionObj;
		
		private int levels;
		private bool levelfour;
		
		public AudioClip blast;
		
		/// <summary>
		/// Per-enemy hit totals shared by all instances. Only Start resets them.
		/// </summary>
		public static int enemycount1;
		public static int enemycount2;
		public static int enemycount3;
		public static int enemycount4;
		public static int enemycount5;
		public static int enemycount6;
		public static int enemycount7;
		public static int enemycount8;
		public static int enemycount9;
		public static int enemycount10;
		public GameObject maincamera;
        /// <summary>
        /// The last enemy collider hit, read by startAni after its delay.
        /// </summary>
        private GameObject hitEnemy;
        public GameObject text;
        public GameObject healtbox, healthboxbtn;
}
