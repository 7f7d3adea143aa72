/*
 * Drives a level picker that reads the saved unlock count, shows lock overlays on the levels past
 * it, and handles taps by raycasting from the main camera. Start gives the 'levels' key a value of
 * 1 on first run, then LevelLockDisplay activates Locks from that index onward. Update sends a tap
 * on a picture to CheckLevelLocked, which either loads a scene or opens the locked dialog. While
 * the dialog is up, IsShowLevelLockDialogue blocks picture and back taps until the dialog's first
 * child is tapped.
 */
using UnityEngine;

public class LevelSelectionSceneScript : MonoBehaviour
{

	public AudioClip sound_touch;
	
	private RaycastHit hit;
	
	public GameObject[] LevelPictures;
	
	public GameObject levelLockedDialogue;
	
	public GameObject[] Locks;
	
	private int unlockedLevels;
	
	private int totalLevels = 20;
	
	private int selectedLevel;
	
	public GameObject Backbutton;

	public GameObject loading;

	private bool IsShowLevelLockDialogue;
	// Use this for initialization
	void Start () {
	
		// A stored 0 means the key was never written, so the first level counts as unlocked by
		// default.
		if(PlayerPrefs.GetInt("levels", 0) == 0)
		{
			PlayerPrefs.SetInt("levels", 1);			
		}
		unlockedLevels = PlayerPrefs.GetInt("levels");
		LevelLockDisplay(unlockedLevels);
	}
	
	// Update is called once per frame
	void Update () {
		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
		{
			for(int i =0; i< LevelPictures.Length; i++)
			{
				if( (hit.collider.gameObject == LevelPictures[i].gameObject) && IsShowLevelLockDialogue == false)
				{
					CheckLevelLocked(i);
				}
			}
			
			if(hit.collider.gameObject == levelLockedDialogue.transform.GetChild(0).gameObject)
			{
				Debug.Log("dissappear");
				GetComponent<AudioSource>().PlayOneShot(sound_touch);
				IsShowLevelLockDialogue = false;
				levelLockedDialogue.transform.GetChild(0).gameObject.SetActive(false);
				levelLockedDialogue.SetActive(false);
			}
			if(hit.collider.gameObject == Backbutton && IsShowLevelLockDialogue == false)
			{
				GetComponent<AudioSource>().PlayOneShot(sound_touch);
				Application.LoadLevel(Application.loadedLevel - 1);
			
			}
			
		}
				
	}
  
	public void sound_click(){
		GetComponent<AudioSource>().PlayOneShot(sound_touch);
		
	}
	
	
	
	 public void CheckLevelLocked(int picture)
	{
		
		GetComponent<AudioSource>().PlayOneShot(sound_touch);
		
	  // Picture indexes are zero-based, so with unlockedLevels at 3, pictures 0 to 2 pass. Picture
	  // n loads scene n+3: picture 0 is scene 3.
	  if(picture < unlockedLevels)
	  { 
		  PlayerPrefs.Save();
		loading.SetActive(true);
				Application.LoadLevel(picture+3);
	  }
		else
		{
			levelLockedDialogue.SetActive(true);
			IsShowLevelLockDialogue = true;
			levelLockedDialogue.transform.GetChild(0).gameObject.SetActive(true) ;
		}
	}
	
	
	public void LevelLockDisplay(int unlocked)
	{
	// Entries below unlocked are left as they were; with unlocked 1, only Locks[0] is not activated.
	for (int i = unlocked; i < Locks.Length; i++)
	     {
		   Locks[i].SetActive(true);
		   
			
		  }
	}
}
