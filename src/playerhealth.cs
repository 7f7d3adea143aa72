/*
 * Tracks ammo and kills for a level, shows them on TextMesh labels, and ends the level through
 * GameDialogs on the main camera. Start resets the static counters, including the Hit_Body
 * per-enemy counts, and sets CharterScript.speed for levels 3 and 4. Update then checks every
 * frame for an empty magazine, the bar stop flag, or a per-level kill target. Depending on which
 * it finds, it starts lvlfailed or lvlcomplete, and both of these freeze time.
 */
using UnityEngine;
using System.Collections;

public class playerhealth : MonoBehaviour {
	public static int Enemycounter;
	public static float timehealth = 0;
	public static bool barstop;
	public TextMesh tm_enemy;
	public TextMesh bulletfinish;
	public GameObject bloodscreen;
	public GameObject maincamera;
	public GameObject BreifCaseInfo;
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	public GameObject enemy5;
	public GameObject enemy6;
	public GameObject enemy7;
	public GameObject enemy8;
	public GameObject enemy9;
	public GameObject enemy10;
	public static int bulletcounter;
	public static bool checking;
	public static bool complete;
	public TextMesh bullet;

	/// <summary>
	/// Static ammo count shown on the bullet label every frame; Start seeds it from
	/// BulletMagnizine.
	/// </summary>
	public static int Magzine;
	public int BulletMagnizine;
	// Use this for initialization
	void Start () 
	{
		complete = false;
		checking = false;
		Magzine = BulletMagnizine;
		bulletcounter = 0;
		timehealth = 0;
		Enemycounter =0;
		barstop = false;
		Hit_Body.enemycount1 = 0;
		Hit_Body.enemycount2 = 0;
		Hit_Body.enemycount3 = 0;
		Hit_Body.enemycount4 = 0;
		Hit_Body.enemycount5 = 0;
		Hit_Body.enemycount6 = 0;
		Hit_Body.enemycount7 = 0;
		Hit_Body.enemycount8 = 0;
		Hit_Body.enemycount9 = 0;
		Hit_Body.enemycount10 = 0;
		
		if(Application.loadedLevel==3)
		{
			CharterScript.speed =2f;
		}
		
		if(Application.loadedLevel==4)
		{
			CharterScript.speed =10f;
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		// checking makes this branch run once. The clamp makes a negative count show as 0.
		if(Magzine<=0 && checking == false)
		{
			Magzine=0;
			bullet.text="0";
			bulletfinish.text ="You have used all the Bullets.";
			StartCoroutine("lvlfailed");
			checking = true;
		}
		bullet.text =Magzine.ToString();

		tm_enemy.text = Enemycounter.ToString();
		timehealth = timehealth + CharterScript.timeSpawn;
		if(bar.barstop==true)
		{
			StartCoroutine("lvlfailed");
		}
		
		// Kill targets: level 6 needs 4, level 7 needs 5 and only reveals BreifCaseInfo, level 9
		// needs 5, and level 11 needs 6. The label is pinned to the target so extra kills are not
		// shown.
		if(Application.loadedLevel==6)
		{
			if(Enemycounter>=4)
			{
				complete =true;
				tm_enemy.text = "4";
				StartCoroutine("lvlcomplete");
				
			}
		}
		
		if(Application.loadedLevel==7)
		{
			if(Enemycounter>=5)
			{
				complete =true;
				tm_enemy.text = "5";
				BreifCaseInfo.SetActive(true);
			}
		}
		
		
		if(Application.loadedLevel==9)
		{
			
			if(Enemycounter>=5)
			{
				complete =true;
				tm_enemy.text = "5";
				StartCoroutine("lvlcomplete");
			}
		}
		

		if(Application.loadedLevel==11)
		{
			
			if(Enemycounter>=6)
			{
				complete =true;
				tm_enemy.text = "6";
				StartCoroutine("lvlcomplete");
			}
		}
	}
	
	
	/// <summary>
	/// Hides the blood screen, waits 0.2 s while time still runs, then shows the failure dialog and
	/// sets timeScale to 0.
	/// </summary>
	IEnumerator lvlfailed()  
	{
		bloodscreen.SetActive(false);
		yield return new WaitForSeconds (0.2f);
		maincamera.gameObject.GetComponent<GameDialogs>().Dia_Failed();
		Time.timeScale =0;
		barstop = true; 
		

	}

	IEnumerator lvlcomplete()  
	{
		
		// The wait uses scaled time, so it completes only if time has not already been frozen.
		yield return new WaitForSeconds (2f);
		bullet.gameObject.SetActive(false);
		bloodscreen.SetActive(false);
		print ("complete");
		maincamera.gameObject.GetComponent<GameDialogs>().Dia_Success();
		Time.timeScale =0;
		barstop = true; 
		
	}
}
