/*
 * Runs melee combat between the player and nearby enemies every frame. Update first copies the
 * targeted enemy's distance from distanceMeter into the static distance field, where
 * DetectEnemyNum.enemyTag is 1-based. It then moves each filled Enemies slot between its
 * charterscript2 behaviour and a LookAtTarget approach toward the player, and in level 4 slots 12
 * and 13 switch into an "attack" state instead. The punch and kick handlers and the named
 * coroutines enemyReact, enemyAction, playerReact and enemyDeath share static flags. enemyCanAct
 * controls when the enemy may strike, and enemyLifeCount counts hits until a count of 3 starts the
 * death sequence.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

// Attack Detector 
// Attack Reaction 

public class enemyDetector : MonoBehaviour
{
    public TextMesh eneCounter;
    public GameObject player;
	/// <summary>
	/// Slot N belongs to enemyTag N, so the code reads Enemies[enemyTag - 1]. Update reads indexes
	/// 0 to 10 every frame, and 11 and 12 in level 4, so the array must be sized in the Inspector
	/// to cover them. A destroyed entry tests false through Unity's object bool conversion, so its
	/// block is skipped.
	/// </summary>
	public GameObject[] Enemies = new GameObject[0];	
	public GameObject enemy;
	public GameObject emptyObj;	
	public GameObject particleCube;
	/// <summary>
	/// When this is false and the target is within 1.5, Update starts enemyAction. A player strike
	/// or a finished enemy strike sets it true. enemyReact and playerReact set it false again when
	/// they end.
	/// </summary>
	public static bool enemyCanAct;
	/// <summary>
	/// Set by a landed punch or kick and cleared at the end of enemyDeath. While it is true,
	/// stateChange and stateChange2 do not start their delayed attack.
	/// </summary>
	public static bool eneKilled;	
	public static bool isPoliceActivated;		
	public static bool isPoliceDead;	
	/// <summary>
	/// Allows one landed hit at a time: a landed hit clears it, and enemyReact restores it about
	/// 2.45 seconds later.
	/// </summary>
	public static bool canPunch = true;
	public static bool canPunch2= true;

    public static bool aniController = false;	
	
	/// <summary>
	/// Per-slot latch set when the enemy comes inside its approach radius (5, or 15 for slot 12).
	/// It lets the release branch past 6 (or 16) run once per exit instead of every frame. The
	/// one-unit gap also stops an enemy standing near the edge from switching scripts every frame.
	/// </summary>
	public static bool disCheck1;
	public static bool disCheck2;
	public static bool disCheck3;
	public static bool disCheck4;
	public static bool disCheck5;
	public static bool disCheck6;
	public static bool disCheck7;
	public static bool disCheck8;
	public static bool disCheck9;
	public static bool disCheck10;
	public static bool disCheck11;
	public static bool disCheck12;
	public static bool disCheck13;
	public static bool disCheck14;
	public static bool disCheck15;
	public static bool disCheck16;
	public static bool disCheck17;
	public static bool disCheck18;
	public static bool disCheck19;
	public static bool disCheck20;
	
	/// <summary>
	/// Per-slot latch. For the walking slots it turns the player toward the enemy only on the first
	/// frame inside 1.5, and it is cleared when the enemy steps back out. For slots 12 and 13 it
	/// stops the attack setup or the delayed coroutine from starting more than once.
	/// </summary>
	public static bool Check1;
	public static bool Check2;
	public static bool Check3;
	public static bool Check4;
	public static bool Check5;
	public static bool Check6;
	public static bool Check7;
	public static bool Check8;
	public static bool Check9;
	public static bool Check10;
	public static bool Check11;
	public static bool Check12;
	public static bool Check13;
	public static bool Check14;
	public static bool Check15;
	public static bool Check16;
	public static bool Check17;
	public static bool Check18;
	public static bool Check19;
	public static bool Check20;
	

		
	public GameObject chunks;
   public GameObject effect;
    
    /// <summary>
    /// Distance to the currently targeted enemy; 1.5 is melee reach throughout the class. When
    /// enemyTag is outside 1 to 20, Update leaves the previous value in place.
    /// </summary>
    public static float distance;
	/// <summary>
	/// Hits landed on the current target. Each enemyReact adds 1, or 3 in level 4. Update repaints
	/// a mesh at 1 and 2, starts the death sequence at 3 and then sets it back to 0. Outside level
	/// 4 it also drops to 0 whenever the target is out of reach.
	/// </summary>
	public static int enemyLifeCount = 0;	
	
	private AudioSource audio;
	/// <summary>
	/// Keeps Update from restarting enemyAction on every frame while the target is in reach. It is
	/// cleared wherever enemyAction is stopped, so the next attack can start.
	/// </summary>
	bool enemyActing;
	/// <summary>
	/// Applied to child meshes of the targeted enemy as a visible sign that a hit landed.
	/// </summary>
	public Material newMaterial;

	public AudioClip reactSound;
	public AudioClip punchSound;
	public AudioClip deathSound;

       
    void Start()
    {
		audio = GetComponent<AudioSource>();
		
		// Static fields keep their values after a scene reload, so each shared flag is reset here.
		// A flag left true from an earlier run would otherwise block punches or attacks at the
		// start.
		isPoliceDead = false;
		isPoliceActivated = false;
		canPunch = true;
		canPunch2 = false;
		eneKilled = false;
		enemyCanAct = false;
		enemyLifeCount = 0;
		aniController = false;
		
		disCheck1 = false;
		disCheck2 = false;
		disCheck3 = false;
		disCheck4 = false;
		disCheck5 = false;
		disCheck6 = false;
		disCheck7 = false;
		disCheck8 = false;
		disCheck9 = false;
		disCheck10 = false;
		disCheck11 = false;
		disCheck12 = false;
		disCheck13 = false;
		disCheck14 = false;
		disCheck15 = false;
		disCheck16 = false;
		disCheck17 = false;
		disCheck18 = false;
		disCheck19 = false;
		disCheck20 = false;
	
		Check1 = false;
		Check2 = false;
		Check3 = false;
		Check4 = false;
		Check5 = false;
		Check6 = false;
		Check7 = false;
		Check8 = false;
		Check9 = false;
		Check10 = false;
		Check11 = false;
		Check12 = false;
		Check13 = false;
		Check14 = false;
		Check15 = false;
		Check16 = false;
		Check17 = false;
		Check18 = false;
		Check19 = false;
		Check20 = false;
		
    	// Starts above both the 1.5 melee reach and the 5-unit approach radius, so no melee logic
    	// fires before Update reads a real distance.
    	distance = 20;
    }
   

    /// <summary>
    /// Picks the distance for the current target out of the twenty distanceMeter fields by matching
    /// enemyTag. Example: with enemyTag 3, distance becomes distanceMeter.distance3, and every
    /// later reach test in this frame compares against that value.
    /// </summary>
    void Update()
    {
    	// DEPENDENCY //
		if(DetectEnemyNum.enemyTag == 1){distance = distanceMeter.distance1;}	
		if(DetectEnemyNum.enemyTag == 2){distance = distanceMeter.distance2;}	
		if(DetectEnemyNum.enemyTag == 3){distance = distanceMeter.distance3;}	
		if(DetectEnemyNum.enemyTag == 4){distance = distanceMeter.distance4;}	
		if(DetectEnemyNum.enemyTag == 5){distance = distanceMeter.distance5;}	
		if(DetectEnemyNum.enemyTag == 6){distance = distanceMeter.distance6;}
		if(DetectEnemyNum.enemyTag == 7){distance = distanceMeter.distance7;}		
		if(DetectEnemyNum.enemyTag == 8){distance = distanceMeter.distance8;}	
		if(DetectEnemyNum.enemyTag == 9){distance = distanceMeter.distance9;}	
		if(DetectEnemyNum.enemyTag == 10){distance = distanceMeter.distance10;}				
		
		if(DetectEnemyNum.enemyTag == 11){distance = distanceMeter.distance11;}	
		if(DetectEnemyNum.enemyTag == 12){distance = distanceMeter.distance12;}	
		if(DetectEnemyNum.enemyTag == 13){distance = distanceMeter.distance13;}	
		if(DetectEnemyNum.enemyTag == 14){distance = distanceMeter.distance14;}	
		if(DetectEnemyNum.enemyTag == 15){distance = distanceMeter.distance15;}	
		if(DetectEnemyNum.enemyTag == 16){distance = distanceMeter.distance16;}	
		if(DetectEnemyNum.enemyTag == 17){distance = distanceMeter.distance17;}	
		if(DetectEnemyNum.enemyTag == 18){distance = distanceMeter.distance18;}	
		if(DetectEnemyNum.enemyTag == 19){distance = distanceMeter.distance19;}	
		if(DetectEnemyNum.enemyTag == 20){distance = distanceMeter.distance20;}	
		/// Enemy1 ///		
    	if(Enemies[0])
    	{
    		
    		// Inside 5 units the enemy's own charterscript2 is turned off and LookAtTarget is
    		// turned on. The switch back happens only past 6.
    		if(distanceMeter.distance1 <= 5)
    		{
    			disCheck1 = true;

		    	///-------changing AI action----------///
		    	Enemies[0].GetComponent<LookAtTarget>().enabled = true; 
    			Enemies[0].GetComponent<charterscript2>().enabled = false;		    		    	
		    	///------------------------------------///
    			
	    		if(distanceMeter.distance1 < 1.5f)
	    		{
	    			// Turns the player to face this enemy only on the first frame it comes within
	    			// 1.5, so the player is not held in place while this enemy stays close.
	    			if(!Check1)
	    			{
	    				Check1 = true;
	    				this.transform.LookAt(Enemies[0].transform.position);	
	    			}
	    			// Within 1.5 the enemy stands still; otherwise it walks toward the player.
	    			Enemies[0].GetComponent<Animation>().Stop("walk");	
	    		}
		    	else
		    	{
		    		Check1 = false;
		    		Enemies[0].GetComponent<Animation>().CrossFade("walk");
					// Moves at most 0.05 units per frame straight toward the player and never
					// beyond the player's position. At 60 frames per second that is 3 units per
					// second, because the step is not scaled by Time.deltaTime.
					Enemies[0].transform.position = Vector3.MoveTowards(Enemies[0].transform.position, player.transform.position, 0.05f);
		    	}
    		}
    		else if(distanceMeter.distance1 > 6 && disCheck1)
    		{
    			// Runs only if the enemy had entered the 5-unit radius. It hands movement back to
    			// charterscript2 and keeps the walk animation playing.
    			disCheck1 = false;
    			print("out of the range.....!");
		    	///-------changing AI action----------///
		    	Enemies[0].GetComponent<LookAtTarget>().enabled = false; 
    			Enemies[0].GetComponent<charterscript2>().enabled = true;		    		    	
		    	///------------------------------------///    			
			   	Enemies[0].GetComponent<Animation>().CrossFade("walk");
    		}
		}
    
  	
    	/// Enemy2 ///		
    	if(Enemies[1])
    	{
    		// Slots 2 to 11 follow the same rules as slot 1, each using its own distanceMeter
    		// field, disCheck and Check flag, and the same 5, 6 and 1.5 thresholds.
    		if(distanceMeter.distance2<= 5)
    		{
    			disCheck2 = true;
    			
		    	///-------changing AI action----------///
		    	Enemies[1].GetComponent<LookAtTarget>().enabled = true; 
    			Enemies[1].GetComponent<charterscript2>().enabled = false;		    		    	
		    	///------------------------------------///    			
    			
    			
    			
	    		if(distanceMeter.distance2 < 1.5f)
	    		{
	    			if(!Check2)
	    			{
	    				Check2 = true;
	    				this.transform.LookAt(Enemies[1].transform.position);    				
	    			}
	    			Enemies[1].GetComponent<Animation>().Stop("walk");	
	    		}
		    	else
		    	{
		    		Check2 = false;	
		    		   		
	    		    Enemies[1].GetComponent<Animation>().CrossFade("walk");
					
					Enemies[1].transform.position = Vector3.MoveTowards(Enemies[1].transform.position, player.transform.position, 0.05f);
		    	}
    		}
    		else if(distanceMeter.distance2 > 6 && disCheck2)
    		{
    			disCheck2 = false;
    			print("out of the range.....!");
		    	///-------changing AI action----------///
		    	Enemies[1].GetComponent<LookAtTarget>().enabled = false; 
    			Enemies[1].GetComponent<charterscript2>().enabled = true;		    		    	
		    	///------------------------------------///    			
			   	Enemies[1].GetComponent<Animation>().CrossFade("walk");
    		}
		}



    	/// Enemy3 ///		
    	if(Enemies[2])
    	{
    		if(distanceMeter.distance3<= 5)
    		{
    			disCheck3 = true;
    			
		    	///-------changing AI action----------///
		    	Enemies[2].GetComponent<LookAtTarget>().enabled = true; 
    			Enemies[2].GetComponent<charterscript2>().enabled = false;		    		    	
		    	///------------------------------------///    			
    			
    			
    			
	    		if(distanceMeter.distance3 < 1.5f)
	    		{
	    			if(!Check3)
	    			{
	    				Check3 = true;
	    				this.transform.LookAt(Enemies[2].transform.position);    				
	    			}
	    			Enemies[2].GetComponent<Animation>().Stop("walk");	
	    		}
		    	else
		    	{
		    		Check3 = false;	
		    		
	    		    Enemies[2].GetComponent<Animation>().CrossFade("walk");
					Enemies[2].transform.position = Vector3.MoveTowards(Enemies[2].transform.position, player.transform.position, 0.05f);
		    	}
    		}
    		else if(distanceMeter.distance3 > 6 && disCheck3)
    		{
    			disCheck3 = false;
    			print("out of the range.....!");
		    	///-------changing AI action----------///
		    	Enemies[2].GetComponent<LookAtTarget>().enabled = false; 
    			Enemies[2].GetComponent<charterscript2>().enabled = true;		    		    	
		    	///------------------------------------///
 			   	Enemies[2].GetComponent<Animation>().CrossFade("walk");
    		}
		}


    	/// Enemy4 ///		
    	if(Enemies[3])
    	{
    		if(distanceMeter.distance4<= 5)
    		{
    			disCheck4 = true;
    			
		    	///-------changing AI action----------///
		    	Enemies[3].GetComponent<LookAtTarget>().enabled = true; 
    			Enemies[3].GetComponent<charterscript2>().enabled = false;		    		    	
		    	///------------------------------------///    			
    			
    			
    			
	    		if(distanceMeter.distance4 < 1.5f)
	    		{
	    			if(!Check4)
	    			{
	    				Check4 = true;
	    				this.transform.LookAt(Enemies[3].transform.position);    				
	    			}
	    			Enemies[3].GetComponent<Animation>().Stop("walk");	
	    		}
		    	else
		    	{
		    		Check4 = false;	
		    		
		    		
	    		    Enemies[3].GetComponent<Animation>().CrossFade("walk");
					Enemies[3].transform.position = Vector3.MoveTowards(Enemies[3].transform.position, player.transform.position, 0.05f);
		    	}
    		}
    		else if(distanceMeter.distance4 > 6 && disCheck4)
    		{
    			disCheck4 = false;
    			print("out of the range.....!");
		    	///-------changing AI action----------///
		    	Enemies[3].GetComponent<LookAtTarget>().enabled = false; 
    			Enemies[3].GetComponent<charterscript2>().enabled = true;		    		    	
		    	///------------------------------------///
 			   	Enemies[3].GetComponent<Animation>().CrossFade("walk");
    		}
		}


    	/// Enemy5 ///		
    	if(Enemies[4])
    	{
    		if(distanceMeter.distance5<= 5)
    		{
    			disCheck5 = true;
    			
		    	///-------changing AI action----------///
		    	Enemies[4].GetComponent<LookAtTarget>().enabled = true; 
    			Enemies[4].GetComponent<charterscript2>().enabled = false;		    		    	
		    	///------------------------------------///    			
    			
    			
    			
	    		if(distanceMeter.distance5 < 1.5f)
	    		{
	    			if(!Check5)
	    			{
	    				Check5 = true;
	    				this.transform.LookAt(Enemies[4].transform.position);    				
	    			}
	    			Enemies[4].GetComponent<Animation>().Stop("walk");	
	    		}
		    	else
		    	{
		    		Check5 = false;	
		    		 		
	    		    Enemies[4].GetComponent<Animation>().CrossFade("walk");
					Enemies[4].transform.position = Vector3.MoveTowards(Enemies[4].transform.position, player.transform.position, 0.05f);
		    	}
    		}
    		else if(distanceMeter.distance5 > 6 && disCheck5)
    		{
    			disCheck5 = false;
    			print("out of the range.....!");
		    	///-------changing AI action----------///
		    	Enemies[4].GetComponent<LookAtTarget>().enabled = false; 
    			Enemies[4].GetComponent<charterscript2>().enabled = true;		    		    	
		    	///------------------------------------///  
 			   	Enemies[4].GetComponent<Animation>().CrossFade("walk");
    		}
		}


    	/// Enemy6 ///		
    	if(Enemies[5])
    	{
    		if(distanceMeter.distance6<= 5)
    		{
    			disCheck6 = true;
    			
		    	///-------changing AI action----------///
		    	Enemies[5].GetComponent<LookAtTarget>().enabled = true; 
    			Enemies[5].GetComponent<charterscript2>().enabled = false;		    		    	
		    	///------------------------------------///    			
    			
    			
    			
	    		if(distanceMeter.distance6 < 1.5f)
	    		{
	    			if(!Check6)
	    			{
	    				Check6 = true;
	    				this.transform.LookAt(Enemies[5].transform.position);    				
	    			}
	    			Enemies[5].GetComponent<Animation>().Stop("walk");	
	    		}
		    	else
		    	{
		    		Check6 = false;		
		    		   		
	    		    Enemies[5].GetComponent<Animation>().CrossFade("walk");
					Enemies[5].transform.position = Vector3.MoveTowards(Enemies[5].transform.position, player.transform.position, 0.05f);
		    	}
    		}
    		else if(distanceMeter.distance6 > 6 && disCheck6)
    		{
    			disCheck6 = false;
    			print("out of the range.....!");
		    	///-------changing AI action----------///
		    	Enemies[5].GetComponent<LookAtTarget>().enabled = false; 
    			Enemies[5].GetComponent<charterscript2>().enabled = true;		    		    	
		    	///------------------------------------/// 
 			   	Enemies[5].GetComponent<Animation>().CrossFade("walk");
    		}
		}
		





    	/// Enemy7 ///		
    	if(Enemies[6])
    	{
    		if(distanceMeter.distance7 <= 5)
    		{
    			disCheck7 = true;
    			
		    	///-------changing AI action----------///
		    	Enemies[6].GetComponent<LookAtTarget>().enabled = true; 
    			Enemies[6].GetComponent<charterscript2>().enabled = false;		    		    	
		    	///------------------------------------///    			
    			
    			
    			
	    		if(distanceMeter.distance7 < 1.5f)
	    		{
	    			if(!Check7)
	    			{
	    				Check7 = true;
	    				this.transform.LookAt(Enemies[6].transform.position);    				
	    			}
	    			Enemies[6].GetComponent<Animation>().Stop("walk");	
	    		}
		    	else
		    	{
		    		Check7 = false;	
		    		  		
	    		    Enemies[6].GetComponent<Animation>().CrossFade("walk");
					Enemies[6].transform.position = Vector3.MoveTowards(Enemies[6].transform.position, player.transform.position, 0.05f);
		    	}
    		}
    		else if(distanceMeter.distance7 > 6 && disCheck7)
    		{
    			disCheck7 = false;
    			print("out of the range.....!");
		    	///-------changing AI action----------///
		    	Enemies[6].GetComponent<LookAtTarget>().enabled = false; 
    			Enemies[6].GetComponent<charterscript2>().enabled = true;		    		    	
		    	///------------------------------------/// 
 			   	Enemies[6].GetComponent<Animation>().CrossFade("walk");
    		}
		}


    	/// Enemy8 ///		
    	if(Enemies[7])
    	{
    		if(distanceMeter.distance8 <= 5)
    		{
    			disCheck8 = true;
    			
		    	///-------changing AI action----------///
		    	Enemies[7].GetComponent<LookAtTarget>().enabled = true; 
    			Enemies[7].GetComponent<charterscript2>().enabled = false;		    		    	
		    	///------------------------------------///    			
    			
    			
    			
	    		if(distanceMeter.distance8 < 1.5f)
	    		{
	    			if(!Check8)
	    			{
	    				Check8 = true;
	    				this.transform.LookAt(Enemies[7].transform.position);    				
	    			}
	    			Enemies[7].GetComponent<Animation>().Stop("walk");	
	    		}
		    	else
		    	{
		    		Check8 = false;	 
		    		   		
	    		    Enemies[7].GetComponent<Animation>().CrossFade("walk");
					Enemies[7].transform.position = Vector3.MoveTowards(Enemies[7].transform.position, player.transform.position, 0.05f);
		    	}
    		}
    		else if(distanceMeter.distance8 > 6 && disCheck8)
    		{
    			disCheck8 = false;
    			print("out of the range.....!");
		    	///-------changing AI action----------///
		    	Enemies[7].GetComponent<LookAtTarget>().enabled = false; 
    			Enemies[7].GetComponent<charterscript2>().enabled = true;		    		    	
		    	///------------------------------------/// 
 			   	Enemies[7].GetComponent<Animation>().CrossFade("walk");
    		}
		}


    	/// Enemy9 ///		
    	if(Enemies[8])
    	{
    		if(distanceMeter.distance9 <= 5)
    		{
    			disCheck9 = true;
    			
		    	///-------changing AI action----------///
		    	Enemies[8].GetComponent<LookAtTarget>().enabled = true; 
    			Enemies[8].GetComponent<charterscript2>().enabled = false;		    		    	
		    	///------------------------------------///    			
    			
    			
    			
	    		if(distanceMeter.distance9 < 1.5f)
	    		{
	    			if(!Check9)
	    			{
	    				Check9 = true;
	    				this.transform.LookAt(Enemies[8].transform.position);    				
	    			}
	    			Enemies[8].GetComponent<Animation>().Stop("walk");	
	    		}
		    	else
		    	{
		    		Check9 = false;	
		    	
	    		    Enemies[8].GetComponent<Animation>().CrossFade("walk");
					Enemies[8].transform.position = Vector3.MoveTowards(Enemies[8].transform.position, player.transform.position, 0.05f);
		    	}
    		}
    		else if(distanceMeter.distance9 > 6 && disCheck9)
    		{
    			disCheck9 = false;
    			print("out of the range.....!");
		    	///-------changing AI action----------///
		    	Enemies[8].GetComponent<LookAtTarget>().enabled = false; 
    			Enemies[8].GetComponent<charterscript2>().enabled = true;		    		    	
		    	///------------------------------------/// 
 			   	Enemies[8].GetComponent<Animation>().CrossFade("walk");
    		}
		}


    	/// Enemy10 ///		
    	if(Enemies[9])
    	{
    		if(distanceMeter.distance10 <= 5)
    		{
    			disCheck10 = true;
    			
		    	///-------changing AI action----------///
		    	Enemies[9].GetComponent<LookAtTarget>().enabled = true; 
    			Enemies[9].GetComponent<charterscript2>().enabled = false;		    		    	
		    	///------------------------------------///    			
    			
    			
    			
	    		if(distanceMeter.distance10 < 1.5f)
	    		{
	    			if(!Check10)
	    			{
	    				Check10 = true;
	    				this.transform.LookAt(Enemies[9].transform.position);    				
	    			}
	    			Enemies[9].GetComponent<Animation>().Stop("walk");	
	    		}
		    	else
		    	{
		    		Check10 = false;		    		   		
	    		    Enemies[9].GetComponent<Animation>().CrossFade("walk");
					Enemies[9].transform.position = Vector3.MoveTowards(Enemies[9].transform.position, player.transform.position, 0.05f);
		    	}
    		}
    		else if(distanceMeter.distance10 > 6 && disCheck10)
    		{
    			disCheck10 = false;
    			print("out of the range.....!");
		    	///-------changing AI action----------///
		    	Enemies[9].GetComponent<LookAtTarget>().enabled = false; 
    			Enemies[9].GetComponent<charterscript2>().enabled = true;		    		    	
		    	///------------------------------------/// 
 			   	Enemies[9].GetComponent<Animation>().CrossFade("walk");
    		}
		}



		
    	/// Enemy11 ///		
    	if(Enemies[10])
    	{
    		if(distanceMeter.distance11 <= 5)
    		{
    			disCheck11 = true;
    			
		    	///-------changing AI action----------///
		    	Enemies[10].GetComponent<LookAtTarget>().enabled = true; 
    			Enemies[10].GetComponent<charterscript2>().enabled = false;		    		    	
		    	///------------------------------------///    			
    			
    			
    			
	    		if(distanceMeter.distance11 < 1.5f)
	    		{
	    			if(!Check11)
	    			{
	    				Check11 = true;
	    				this.transform.LookAt(Enemies[10].transform.position);    				
	    			}
	    			Enemies[10].GetComponent<Animation>().Stop("walk");	
	    		}
		    	else
		    	{
		    		Check11 = false;		    		  		
	    		    Enemies[10].GetComponent<Animation>().CrossFade("walk");
					Enemies[10].transform.position = Vector3.MoveTowards(Enemies[10].transform.position, player.transform.position, 0.05f);
		    	}
    		}
    		else if(distanceMeter.distance11 > 6 && disCheck11)
    		{
    			disCheck11 = false;
    			print("out of the range.....!");
		    	///-------changing AI action----------///
		    	Enemies[10].GetComponent<LookAtTarget>().enabled = false; 
    			Enemies[10].GetComponent<charterscript2>().enabled = true;		    		    	
		    	///------------------------------------/// 
 			   	Enemies[10].GetComponent<Animation>().CrossFade("walk");
    		}
		}

		
		//Level 4
		if(Application.loadedLevel == 4)
		{
	    	/// Enemy12 ///
	    	if(Enemies[11])
	    	{
	    		// Slot 12 is a ranged enemy with a wider 15-unit trigger radius and releases only
	    		// beyond 16. It does not walk toward the player.
	    		if(distanceMeter.distance12 <= 15)
	    		{
	    			// Reads the y component of the rotation quaternion, not an angle. For a pure
	    			// yaw, y equals sin(angle/2), so 0.7 means about 89 degrees of turn (sin 44.4
	    			// degrees ≈ 0.7). At or past that turn it attacks at once.
	    			if(Enemies[11].transform.rotation.y >= 0.7f)
	    			{
		    			disCheck12 = true;
		    			if(!Check12)
		    			{
		    				Check12 = true;
		    				
					    	///-------changing AI action----------///
					    	Enemies[11].GetComponent<LookAtTarget>().enabled = true; 
			    			Enemies[11].GetComponent<charterscript2>().enabled = false;		    		    	
			    			Enemies[11].GetComponent<gunparticles11>().enabled = true;						    		    	
					    	///------------------------------------///	    			
		    				Enemies[11].GetComponent<Animation>().CrossFade("attack");
		    				bar2.playerHealth2 = true;
		    						    				
	    					
		    			}
	    			}
	    			else
	    			{
	    				
		    				// Not yet turned far enough, so stateChange is started once. After 6
		    				// seconds it forces the same attack unless a hit is pending.
		    				if(!Check12)
		    				{
		    					Check12 = true;
	    						StartCoroutine("stateChange"); 	
	    					}
	    				
	    			}
	    		}
	    		else if(distanceMeter.distance12 > 16 && disCheck12)
	    		{
	    			disCheck12 = false;
	    			print("out of the range.....!");
			    	///-------changing AI action----------///
			    	Enemies[11].GetComponent<LookAtTarget>().enabled = false; 
	    			Enemies[11].GetComponent<charterscript2>().enabled = true;		    		    	
			    	///------------------------------------/// 
			    	Enemies[11].GetComponent<gunparticles11>().enabled = false;	
	 			   	Enemies[11].GetComponent<Animation>().CrossFade("walk");
	    		}
			}


	    	/// Enemy13 ///
	    	if(Enemies[12])
	    	{
	    		// Slot 13 works like slot 12, but with the 5 and 6 thresholds, gunparticles2, and
	    		// a 2-second stateChange2 delay.
	    		if(distanceMeter.distance13 <= 5)
	    		{
	    			if(Enemies[12].transform.rotation.y >= 0.7f)
	    			{
		    			disCheck13 = true;
		    			if(!Check13)
		    			{
		    				Check13 = true;
		    				
					    	///-------changing AI action----------///
					    	Enemies[12].GetComponent<LookAtTarget>().enabled = true; 
			    			Enemies[12].GetComponent<charterscript2>().enabled = false;		    		    	
			    			Enemies[12].GetComponent<gunparticles2>().enabled = true;						    		    	
					    	///------------------------------------///	    			
		    				Enemies[12].GetComponent<Animation>().CrossFade("attack");
		    				bar2.playerHealth2 = true;
		    						    				
	    					
		    			}
	    			}
	    			else
	    			{
	    				
		    				if(!Check13)
		    				{
		    					Check13 = true;
	    						StartCoroutine("stateChange2"); 	
	    					}
	    				
	    			}
	    		}
	    		else if(distanceMeter.distance13 > 6 && disCheck13)
	    		{
	    			disCheck13 = false;
	    			print("out of the range.....!");
			    	///-------changing AI action----------///
			    	Enemies[12].GetComponent<LookAtTarget>().enabled = false; 
	    			Enemies[12].GetComponent<charterscript2>().enabled = true;		    		    	
			    	///------------------------------------/// 
			    	Enemies[12].GetComponent<gunparticles2>().enabled = false;	
	 			   	Enemies[12].GetComponent<Animation>().CrossFade("walk");
	    		}
			}

		}


		// Outside level 4, losing reach cancels any pending enemy strike and player reaction and
		// drops the hit count. Example: after two hits, stepping back to 1.6 sets enemyLifeCount
		// to 0, so the next fight starts from zero hits.
		if(distance >= 1.5f && Application.loadedLevel != 4)
		{
			bar2.playerHealth = false;
			enemyCanAct = false;		
			enemyLifeCount = 0;	
			// StopCoroutine with a string stops only coroutines started with the same string
			// overload, which is why every coroutine here is started by name.
			StopCoroutine("enemyAction");
			StopCoroutine("playerReact");
			enemyActing = false;
			DetectEnemyNum.anicontroller = true;
		}
		
		// In reach with enemyCanAct false, one enemyAction is started, and enemyActing blocks a
		// restart on later frames. Once enemyCanAct turns true, the pending strike is stopped.
		if(enemyCanAct == false)
		{
			if(distance < 1.5f)
				{
					if(Application.loadedLevel != 4 && !enemyActing)
					{enemyActing = true; StartCoroutine("enemyAction");}
				}
		}
		else if(enemyCanAct == true)
		{
			StopCoroutine("enemyAction");                                  	
			enemyActing = false;
		}

		// Indexes by enemyTag - 1, so enemyTag must be at least 1. The Unity null test skips a
		// target that has already been destroyed.
		if(Enemies[DetectEnemyNum.enemyTag-1])
		{
			// The first hit repaints the first grandchild under the target's first child. The else
			// branch moves straight on to the second-hit handling.
			if(enemyLifeCount == 1)
			{
				
				if(Enemies[DetectEnemyNum.enemyTag-1].transform.GetChild(0).GetChild(0).gameObject)
				{Enemies[DetectEnemyNum.enemyTag-1].transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().material = newMaterial;}
				else
				{	
					enemyLifeCount = 2;					
				}
			}		
			// The second hit repaints the next grandchild. Because the checks run one after
			// another in the same frame, a count that jumps straight to 3 skips both repaints.
			if(enemyLifeCount == 2)
			{
				if(Enemies[DetectEnemyNum.enemyTag-1].transform.GetChild(0).GetChild(1).gameObject)
				{Enemies[DetectEnemyNum.enemyTag-1].transform.GetChild(0).GetChild(1).GetComponent<MeshRenderer>().material = newMaterial;}
				else
				{
					enemyLifeCount = 3;					
				}
			}		
				
			// The third hit, or a single hit in level 4 where enemyReact adds 3, hides the enemy's
			// first child and stops the fight coroutines before starting enemyDeath. Setting
			// enemyCanAct to true keeps Update from starting a new enemyAction while the enemy
			// dies.
			if(enemyLifeCount == 3)
			{
				PlayerDetector.distance = 5;
				enemyLifeCount = 0;
				StopCoroutine("enemyReact");

				enemyCanAct = true;
				
				Enemies[DetectEnemyNum.enemyTag-1].transform.GetChild(0).gameObject.SetActive(false);
				
				StopCoroutine("enemyReact");
				StopCoroutine("enemyAction");	
				StopCoroutine("playerReact");					
				StartCoroutine("enemyDeath");
			}	
		}
	}
    
    /// <summary>
    /// Every press cancels the enemy's pending strike and sets enemyCanAct true, so Update stops
    /// any strike and starts none on that frame. A press lands a hit only within 1.5 while canPunch
    /// is true. The hit is then counted 0.45 seconds later by enemyReact.
    /// </summary>
    public void btn_Punch()
    {	
    	StopCoroutine("enemyAction");
    	StopCoroutine("playerReact");
    	bar2.playerHealth = false;
    	print("Punch working....");
		audio.PlayOneShot(punchSound);
		aniController = true;
    	// When DetectEnemyNum.isCar is set, the player faces DetectEnemyNum.target and carCounter
    	// goes up on every press, whatever the distance.
    	if(DetectEnemyNum.isCar == true)
    	{this.transform.LookAt(DetectEnemyNum.target.transform.position);
    	DetectEnemyNum.carCounter += 1;}
		player.GetComponent<Animation>().CrossFade("punch");    	
    	enemyCanAct = true;
    	if(distance <= 1.5f && canPunch == true)
    	{
    		
    	// Clearing canPunch blocks further landed hits until enemyReact finishes. eneKilled also
    	// stops the level-4 delayed attacks from firing while this happens.
    	canPunch = false;
    	eneKilled = true;	
		this.transform.LookAt(DetectEnemyNum.target.transform.position);    	
		player.GetComponent<Animation>().CrossFade("punch");
		StartCoroutine("enemyReact");
    	}
    	print("Punch working....");
    }
    /// <summary>
    /// Same flow as btn_Punch but with the "kick" animation. A landed kick plays punchSound a
    /// second time.
    /// </summary>
    public void btn_Kick()
    {
		StopCoroutine("enemyAction");
		StopCoroutine("playerReact");
		bar2.playerHealth = false;
		aniController = true;
		audio.PlayOneShot(punchSound);
		if(DetectEnemyNum.isCar == true)
		{this.transform.LookAt(DetectEnemyNum.target.transform.position);
    	DetectEnemyNum.carCounter += 1;}
		player.GetComponent<Animation>().CrossFade("kick");
    	enemyCanAct = true;
    	if(distance <= 1.5f && canPunch == true)
    	{
    	canPunch = false;
    	eneKilled = true;	
		audio.PlayOneShot(punchSound);
		this.transform.LookAt(DetectEnemyNum.target.transform.position);
		player.GetComponent<Animation>().CrossFade("kick");
		StartCoroutine("enemyReact");
		print("distance = " + PlayerDetector.distance);
    	}    	
		print("Punch working....");		
	}


    /// <summary>
    /// Timeline of a landed hit: after 0.45 seconds the hit is counted and "react" plays. One
    /// second later the enemy goes back to "idle". After a further second the enemy may attack
    /// again and the player may land another hit, about 2.45 seconds in total.
    /// </summary>
    IEnumerator enemyReact()
    {
		yield return new WaitForSeconds(0.45f);
		
		audio.PlayOneShot(reactSound);
		Enemies[DetectEnemyNum.enemyTag-1].GetComponent<Animation>().CrossFade("react");
		// Level 4 adds 3 at once, so one landed hit reaches the death branch in Update.
		if(Application.loadedLevel == 4){enemyLifeCount+=3;}
		else
		{enemyLifeCount+=1;}

		yield return new WaitForSeconds(1f);

		Enemies[DetectEnemyNum.enemyTag-1].GetComponent<Animation>().CrossFade("idle");

		yield return new WaitForSeconds(1f);
		
		enemyCanAct = false;
		canPunch = true;
    }
    
	/// <summary>
	/// Enemy strike: bar2.playerHealth is set for a one-second wind-up and cleared when the punch
	/// lands. A player strike during the wind-up stops this coroutine through btn_Punch or btn_Kick
	/// before it reaches the punch.
	/// </summary>
	IEnumerator enemyAction()
	{


		bar2.playerHealth = true;		
		
		yield return new WaitForSeconds(1f);

		bar2.playerHealth = false;
		
		audio.PlayOneShot(punchSound);
		Enemies[DetectEnemyNum.enemyTag-1].GetComponent<Animation>().CrossFade("punch");
        yield return new WaitForSeconds(0.1f);
        // playerReact starts only if nothing set enemyCanAct during the last 0.1 seconds. Setting
        // it true afterwards makes Update clear enemyActing.
        if(enemyCanAct == false)
        {StartCoroutine("playerReact");}
        enemyCanAct = true;
	}

	/// <summary>
	/// Plays the player's react animation and sound, then keeps enemyCanAct true for about 2.2
	/// seconds in all. With the one-second wind-up and the 0.1-second wait in enemyAction, an enemy
	/// in reach attacks about every 3.3 seconds.
	/// </summary>
	IEnumerator playerReact()
	{
		yield return new WaitForSeconds(0.1f);       				
		player.GetComponent<Animation>().CrossFade("react");
        yield return new WaitForSeconds(0.1f);       				
		audio.PlayOneShot(reactSound);
		yield return new WaitForSeconds(2f);
		enemyCanAct = false;
	}

	/// <summary>
	/// Holds the target in a local variable before the first wait, because enemyTag is changed at
	/// the end and could change during the waits. Turning off the enemy's distanceMeter and
	/// BoxCollider straight away keeps it from being measured or hit while it dies.
	/// </summary>
	IEnumerator enemyDeath()
	{	
		GameObject dying = Enemies[DetectEnemyNum.enemyTag-1];
		dying.GetComponent<distanceMeter>().enabled = false;
		dying.GetComponent<BoxCollider>().enabled = false;
		yield return new WaitForSeconds(0.3f);
		audio.PlayOneShot(deathSound);
		dying.GetComponent<Animation>().CrossFade("death");
		
				yield return new WaitForSeconds(2f);
		// Destroyed 2.3 seconds after the death sequence starts: a 0.3-second wait, the death
		// animation, then 2 seconds more.
		Destroy(dying.gameObject);
		
				
		TimeController.enemyCounter += 1;
		bar2.playerHealth = false;
		// The target returns to slot 1. If slot 1 is already gone, the null test in Update skips
		// the hit-count logic until enemyTag changes.
		DetectEnemyNum.enemyTag = 1;
		DetectEnemyNum.anicontroller = true;
		distance = 5;
		eneKilled = false;
	}



	IEnumerator delay()
	{
    
        yield return new WaitForSeconds(3);       				

	}
	
	/// <summary>
	/// Fallback for slot 12 when it was not facing far enough to attack at once. After 6 seconds it
	/// starts the same attack setup, unless the slot is gone or a hit is pending.
	/// </summary>
	IEnumerator stateChange()
	{	
        yield return new WaitForSeconds(6);       				       	

    	if(Enemies[11] && eneKilled == false)
    	{
			///-------changing AI action----------///
			Enemies[11].GetComponent<LookAtTarget>().enabled = true; 
			Enemies[11].GetComponent<charterscript2>().enabled = false;		    		    	
			Enemies[11].GetComponent<gunparticles11>().enabled = true;						    		    	
			///------------------------------------///	    			
			Enemies[11].GetComponent<Animation>().CrossFade("attack");
			bar2.playerHealth2 = true;
		}
	}	
	/// <summary>
	/// Same fallback for slot 13, with a 2-second delay and gunparticles2.
	/// </summary>
	IEnumerator stateChange2()
	{	
        yield return new WaitForSeconds(2);       				       	

    	if(Enemies[12] && eneKilled == false)
    	{
			///-------changing AI action----------///
			Enemies[12].GetComponent<LookAtTarget>().enabled = true; 
			Enemies[12].GetComponent<charterscript2>().enabled = false;		    		    	
			Enemies[12].GetComponent<gunparticles2>().enabled = true;						    		    	
			///------------------------------------///	    			
			Enemies[12].GetComponent<Animation>().CrossFade("attack");
			bar2.playerHealth2 = true;
		}
	}	

	IEnumerator levelComplete()
	{
		// WaitForSeconds runs on scaled time, so this wait has to finish before timeScale is set
		// to 0. With time frozen first, it would never end.
		yield return new WaitForSeconds(2);
		Time.timeScale = 0;	
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		
	}


	public void btnReleased()
	{
	}
}
