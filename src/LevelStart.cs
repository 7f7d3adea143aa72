/*
 * Plays a short scripted intro for the current level, reveals gameplay after a set delay, and in
 * one scene decides win or fail once an escape is flagged. Start clears the static escape flag,
 * starts the intro chosen by level, and at the same time starts levelStart. After levelStartTime,
 * levelStart swaps fake for original, sends SetTar up from the main camera, activates Md and
 * disables TimeController. Update acts only in scene index 9 after an escape: if
 * TimeController.enemyCounter is at least 3 it starts levelComplete, otherwise it starts
 * catchPrisoner once, and that coroutine ends in levelfail. Both end coroutines stop time and open
 * a GameDialogs dialog.
 */
using UnityEngine;
using System.Collections;

public class LevelStart : MonoBehaviour
{
    public GameObject Md;										
    /// <summary>
    /// The intros use only ene1 and ene2, catchPrisoner uses ene1 and ene5, and levelStart uses
    /// ene12; the other slots are not read here.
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
    public GameObject ene11;
    public GameObject ene12;
    /// <summary>
    /// When levelStartTime elapses, fake is hidden and original is shown.
    /// </summary>
    public GameObject original;
    public GameObject fake;
	public AudioClip reactSound;
	public AudioClip punchSound;
	public AudioClip deathSound;
	/// <summary>
	/// Seconds before levelStart reveals gameplay. The intros run alongside it and nothing waits
	/// for them, so an intro longer than this keeps animating after Md is active.
	/// </summary>
	public float levelStartTime;
	AudioSource audio;
	
	/// <summary>
	/// Makes sure catchPrisoner starts only once, because Update still sees hasEscaped as true on
	/// every later frame.
	/// </summary>
	bool check;
	
	/// <summary>
	/// Picks the intro coroutine. Values outside 1 to 8 start no intro, only levelStart.
	/// </summary>
	public int level;

    // Use this for initialization
    void Start()
    {
        // hasEscaped is static, so it keeps its value across scene loads; clearing it here stops
        // an escape from an earlier play from triggering the end checks.
        DetectEnemyNum.hasEscaped = false;
		audio = GetComponent<AudioSource>();
		check = false;
		
		// Coroutines are started by their string names, so renaming a method breaks the match
		// without a compile error.
		if(level==1){
			StartCoroutine("level1Video");
		}
		
		if(level==2){
			StartCoroutine("level2Video");
		}
		
		if(level==3){
			StartCoroutine("level3Video");
		}
		
		if(level==4){
			StartCoroutine("level4Video");
		}
		
		if(level==5){
			StartCoroutine("level5Video");
		}
		
		if(level==6){
			StartCoroutine("level6Video");
		}
		
		if(level==7){
			StartCoroutine("level7Video");
		}
		
		if(level==8){
			StartCoroutine("level8Video");
		}

		StartCoroutine("levelStart");
    }

    // Update is called once per frame
    void Update()
    {
        if (Application.loadedLevel == 9 && DetectEnemyNum.hasEscaped)
        {
            // Three or more on the counter counts as success; bar2.playerHealth is set false
            // before the 7-second wait in levelComplete.
            if (TimeController.enemyCounter >= 3)
            {
                bar2.playerHealth = false;
               	StartCoroutine("levelComplete");
            }
			else if(!check){
			
				// Set before the coroutine starts, so Update skips this branch on the next frame.
				check = true;

					StartCoroutine("catchPrisoner");
				}
		}
    }
    
		IEnumerator levelStart(){
		
		yield return new WaitForSeconds(levelStartTime);	
		
		fake.SetActive(false);
		
		// Level 1 also hides ene12 at the moment gameplay starts.
		if(level==1){
			ene12.SetActive(false);
			}
		
		original.SetActive(true);
		// SendMessageUpwards calls SetTar on the components of the camera object and of its
		// ancestors.
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
		Md.SetActive(true);
		GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = false;
		
	}
	
		/// <summary>
		/// Levels 1, 3 and 6 have no scripted fight; their intros only wait 0.1 s.
		/// </summary>
		IEnumerator level1Video(){
		yield return new WaitForSeconds(0.1f);		
	}
	
		/// <summary>
		/// ene2 hits ene1 three times (punch, kick, punch). Each hit is followed 0.3 s later by
		/// ene1's react, and ene1 dies at the end. The waits add up to 3.5 s.
		/// </summary>
		IEnumerator level2Video(){
		yield return new WaitForSeconds(0.5f);
		audio.PlayOneShot(punchSound);
		ene2.GetComponent<Animation>().CrossFade("punch");
		yield return new WaitForSeconds(0.3f);
		audio.PlayOneShot(reactSound);
		ene1.GetComponent<Animation>().CrossFade("react");
		yield return new WaitForSeconds(0.5f);
		ene1.GetComponent<Animation>().CrossFade("idle");
		ene2.GetComponent<Animation>().CrossFade("idle");
		yield return new WaitForSeconds(0.5f);
		audio.PlayOneShot(punchSound);
		ene2.GetComponent<Animation>().CrossFade("kick");
		yield return new WaitForSeconds(0.3f);
		audio.PlayOneShot(reactSound);
		ene1.GetComponent<Animation>().CrossFade("react");
		yield return new WaitForSeconds(0.5f);
		ene1.GetComponent<Animation>().CrossFade("idle");
		ene2.GetComponent<Animation>().CrossFade("idle");
		yield return new WaitForSeconds(0.5f);
		audio.PlayOneShot(punchSound);
		ene2.GetComponent<Animation>().CrossFade("punch");
		yield return new WaitForSeconds(0.3f);
		audio.PlayOneShot(reactSound);
		ene1.GetComponent<Animation>().CrossFade("react");
		yield return new WaitForSeconds(0.1f);
		audio.PlayOneShot(deathSound);
		ene1.GetComponent<Animation>().CrossFade("death");
	}
	
		IEnumerator level3Video(){
		yield return new WaitForSeconds(0.1f);		
	}
	
		/// <summary>
		/// ene1 reacts twice. At the second react, ene2's gunparticles4 is turned off and ene2 goes
		/// idle. ene1 dies at 1.2 s.
		/// </summary>
		IEnumerator level4Video(){
		yield return new WaitForSeconds(0.1f);
		audio.PlayOneShot(reactSound);
		ene1.GetComponent<Animation>().CrossFade("react");
		yield return new WaitForSeconds(0.5f);
		ene1.GetComponent<Animation>().CrossFade("idle");
		yield return new WaitForSeconds(0.5f);
		audio.PlayOneShot(reactSound);
		ene1.GetComponent<Animation>().CrossFade("react");
		ene2.GetComponent<gunparticles4>().enabled = false;
		ene2.GetComponent<Animation>().CrossFade("idle");
		yield return new WaitForSeconds(0.1f);
		audio.PlayOneShot(deathSound);
		ene1.GetComponent<Animation>().CrossFade("death");
	}
	
		/// <summary>
		/// ene1 and ene2 trade four hits, with the attacker alternating and no death. The waits add
		/// up to 4.7 s.
		/// </summary>
		IEnumerator level5Video(){
		yield return new WaitForSeconds(0.5f);
		audio.PlayOneShot(punchSound);
		ene2.GetComponent<Animation>().CrossFade("punch");
		yield return new WaitForSeconds(0.3f);
		audio.PlayOneShot(reactSound);
		ene1.GetComponent<Animation>().CrossFade("react");
		yield return new WaitForSeconds(0.5f);
		ene1.GetComponent<Animation>().CrossFade("idle");
		ene2.GetComponent<Animation>().CrossFade("idle");
		yield return new WaitForSeconds(0.5f);
		audio.PlayOneShot(punchSound);
		ene1.GetComponent<Animation>().CrossFade("punch");
		yield return new WaitForSeconds(0.3f);
		audio.PlayOneShot(reactSound);
		ene2.GetComponent<Animation>().CrossFade("react");
		yield return new WaitForSeconds(0.5f);
		ene1.GetComponent<Animation>().CrossFade("idle");
		ene2.GetComponent<Animation>().CrossFade("idle");
		yield return new WaitForSeconds(0.5f);
		audio.PlayOneShot(punchSound);
		ene2.GetComponent<Animation>().CrossFade("kick");
		yield return new WaitForSeconds(0.3f);
		audio.PlayOneShot(reactSound);
		ene1.GetComponent<Animation>().CrossFade("react");
		yield return new WaitForSeconds(0.5f);
		ene1.GetComponent<Animation>().CrossFade("idle");
		ene2.GetComponent<Animation>().CrossFade("idle");
		yield return new WaitForSeconds(0.5f);
		audio.PlayOneShot(punchSound);
		ene1.GetComponent<Animation>().CrossFade("kick");
		yield return new WaitForSeconds(0.3f);
		audio.PlayOneShot(reactSound);
		ene2.GetComponent<Animation>().CrossFade("react");
	}
	
		IEnumerator level6Video(){
		yield return new WaitForSeconds(0.1f);		
	}
	
		/// <summary>
		/// This is the same sequence as level 2 and ends with ene1's death at 3.5 s.
		/// </summary>
		IEnumerator level7Video(){
		yield return new WaitForSeconds(0.5f);
		audio.PlayOneShot(punchSound);
		ene2.GetComponent<Animation>().CrossFade("punch");
		yield return new WaitForSeconds(0.3f);
		audio.PlayOneShot(reactSound);
		ene1.GetComponent<Animation>().CrossFade("react");
		yield return new WaitForSeconds(0.5f);
		ene1.GetComponent<Animation>().CrossFade("idle");
		ene2.GetComponent<Animation>().CrossFade("idle");
		yield return new WaitForSeconds(0.5f);
		audio.PlayOneShot(punchSound);
		ene2.GetComponent<Animation>().CrossFade("kick");
		yield return new WaitForSeconds(0.3f);
		audio.PlayOneShot(reactSound);
		ene1.GetComponent<Animation>().CrossFade("react");
		yield return new WaitForSeconds(0.5f);
		ene1.GetComponent<Animation>().CrossFade("idle");
		ene2.GetComponent<Animation>().CrossFade("idle");
		yield return new WaitForSeconds(0.5f);
		audio.PlayOneShot(punchSound);
		ene2.GetComponent<Animation>().CrossFade("punch");
		yield return new WaitForSeconds(0.3f);
		audio.PlayOneShot(reactSound);
		ene1.GetComponent<Animation>().CrossFade("react");
		yield return new WaitForSeconds(0.1f);
		audio.PlayOneShot(deathSound);
		ene1.GetComponent<Animation>().CrossFade("death");
	}

		/// <summary>
		/// This is the same exchange as level 5, four alternating hits and no death, lasting 4.7 s.
		/// </summary>
		IEnumerator level8Video(){
		yield return new WaitForSeconds(0.5f);
		audio.PlayOneShot(punchSound);
		ene2.GetComponent<Animation>().CrossFade("punch");
		yield return new WaitForSeconds(0.3f);
		audio.PlayOneShot(reactSound);
		ene1.GetComponent<Animation>().CrossFade("react");
		yield return new WaitForSeconds(0.5f);
		ene1.GetComponent<Animation>().CrossFade("idle");
		ene2.GetComponent<Animation>().CrossFade("idle");
		yield return new WaitForSeconds(0.5f);
		audio.PlayOneShot(punchSound);
		ene1.GetComponent<Animation>().CrossFade("punch");
		yield return new WaitForSeconds(0.3f);
		audio.PlayOneShot(reactSound);
		ene2.GetComponent<Animation>().CrossFade("react");
		yield return new WaitForSeconds(0.5f);
		ene1.GetComponent<Animation>().CrossFade("idle");
		ene2.GetComponent<Animation>().CrossFade("idle");
		yield return new WaitForSeconds(0.5f);
		audio.PlayOneShot(punchSound);
		ene2.GetComponent<Animation>().CrossFade("kick");
		yield return new WaitForSeconds(0.3f);
		audio.PlayOneShot(reactSound);
		ene1.GetComponent<Animation>().CrossFade("react");
		yield return new WaitForSeconds(0.5f);
		ene1.GetComponent<Animation>().CrossFade("idle");
		ene2.GetComponent<Animation>().CrossFade("idle");
		yield return new WaitForSeconds(0.5f);
		audio.PlayOneShot(punchSound);
		ene1.GetComponent<Animation>().CrossFade("kick");
		yield return new WaitForSeconds(0.3f);
		audio.PlayOneShot(reactSound);
		ene2.GetComponent<Animation>().CrossFade("react");
	}
	
	/// <summary>
	/// ene1 is activated and runs with charterscript2 for 5 s. Then charterscript2 is turned off on
	/// ene1 and ene5 and both go idle. ene1 punches ene5, which reacts and dies. levelfail starts
	/// about 6.2 s in and waits 3 s more.
	/// </summary>
	IEnumerator catchPrisoner(){
		
		ene1.SetActive(true);
	
		// The zero wait still yields, so charterscript2 is enabled after ene1's activation and not
		// in the same step.
		yield return new WaitForSeconds(0.0f);
		
		 ene1.GetComponent<charterscript2>().enabled = true;	

		yield return new WaitForSeconds(5f);

		 ene1.GetComponent<charterscript2>().enabled = false;	

		yield return new WaitForSeconds(0.4f);

		ene5.GetComponent<charterscript2>().enabled = false;

		ene1.GetComponent<Animation>().CrossFade("idle");
		ene5.GetComponent<Animation>().CrossFade("idle");
		
	
		yield return new WaitForSeconds(0.4f);
		audio.PlayOneShot(punchSound);
		ene1.GetComponent<Animation>().CrossFade("punch");
		
		yield return new WaitForSeconds(0.3f);
		audio.PlayOneShot(reactSound);
		ene5.GetComponent<Animation>().CrossFade("react");
		
		yield return new WaitForSeconds(0.1f);
		audio.PlayOneShot(deathSound);
		ene5.GetComponent<Animation>().CrossFade("death");
		
		StartCoroutine("levelfail");
	 }
	
	IEnumerator levelComplete()
    {
        // Setting timeScale to 0 after the wait stops scaled time, so any WaitForSeconds still
        // pending in a running intro never completes.
        yield return new WaitForSeconds(7f);
        Time.timeScale = 0;
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
    }
    
    IEnumerator levelfail()
    {
        // A failure shows its dialog after 3 s, compared with 7 s for success.
        yield return new WaitForSeconds(3f);
        Time.timeScale = 0;
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
    }
}
