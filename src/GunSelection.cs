using UnityEngine;
using UnityEngine.SocialPlatforms;


public class GunSelection : MonoBehaviour {
		
	public TextMesh txTotalSocre; //total Score 
	public GameObject Locked; // Locked State
	public GameObject[] Guns; // list of Gun Prefabs
	int Currentindex; // current index at list
	bool IscurrentGunLocked; // used to keep track of locked state
	int Totalscore; // total score from Prefs
	int[] gunPoints;// list of points for each Gun
	int selectedGun; 
	public GameObject right; // right arrow button
	public GameObject left; // left arrow button
	RaycastHit hit;
	public GameObject Select; // Ok button to Select Gun
	public GameObject buyButton; // Buying if Gun is Locked
	public GameObject backButton; // back to previous scene
	AndroidJavaClass exitClass; // Exit Dialog Java
	AndroidJavaObject exitClassObject;// Exit Dialog Java
	public AudioClip buttonClick;
	
	// Use this for initialization
	void Start ()
	{
		if(Application.platform == RuntimePlatform.Android){
			
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity"); //Create an instance of Java Class
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");//getting Instance of Main Activity
			exitClassObject.Call ("CreateExitDialog");// creating Exit Dialog

		}


		// Setting up variables at Load
		Time.timeScale = 1;
		txTotalSocre.text = "Total Score = "+PlayerPrefs.GetInt ("Score");

		Totalscore = PlayerPrefs.GetInt ("Score");
		gunPoints = new int[]{0,2500};
		IscurrentGunLocked = false;
		Currentindex = 0;

		//Gun0 is default
		PlayerPrefs.SetInt("Gun"+selectedGun,1);

	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)&& Application.platform == RuntimePlatform.Android){

			exitClassObject.Call ("ShowExitDialog");
		}
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(0)){//Getting Mouse Down events

			if (Physics.Raycast(ray,out hit)){//Checking Ray Hit At click 
				GetComponent<AudioSource>().PlayOneShot(buttonClick);
				if(hit.collider.gameObject == left){//Left Button is Clicked
					PlayerPrefs.SetInt("Gun Pass",0);
					if(Currentindex>0){
						Guns[Currentindex].SetActive(false);//disabling current gun at list
						Currentindex--;//decrementing index
						Guns[Currentindex].SetActive(true);//displaying Gun at this index
						selectedGun = Currentindex;
					}
				}
			
			
				if(hit.collider.gameObject == right){//Right Button pressed
					PlayerPrefs.SetInt("Gun Pass",1);
					if(Currentindex<Guns.Length-1){
						Guns[Currentindex].SetActive(false);//Disabling current gun 
						Currentindex++;//incrementing the index
						Guns[Currentindex].SetActive(true);//displaying Gun at this index
						if(Currentindex>0){
							selectedGun = Currentindex;
						}//keeping the shown gun for buying and its Gun Prefs
					}
				}
				if(hit.collider.gameObject == Select){//if select is clicked then load next level
					Application.LoadLevel(Application.loadedLevel+1);


				}
				if(hit.collider.gameObject == buyButton){//pass index and check if buying is possible
					
					CheckLocked(selectedGun);//passing index to check locked state
					Debug.Log(selectedGun);
				}
				if(hit.collider.gameObject == backButton)
				{
					Application.LoadLevel(0);

				}
			}


		}
		if(PlayerPrefs.GetInt("Gun"+selectedGun)==1){//if Gun is Unlocked then hide the locked text else show it and set locked state as false
			Locked.SetActive(false);
			IscurrentGunLocked = false;
		}
		else {
			Locked.SetActive(true);
			IscurrentGunLocked = true;
		}

	}
	/// <summary>
	/// Checks if gun is locked or unlocked.
	/// </summary>
	/// <param name="current">current index of the list.</param>
	void CheckLocked(int current){
		if(Totalscore>gunPoints[current]&&current>0){//if gun is purchacable then enable it and hide locked text
			Debug.Log("here");
			IscurrentGunLocked = false;
			PlayerPrefs.SetInt("Gun"+selectedGun,1);
		}
		else{
			IscurrentGunLocked = true;
		}

	}

}
