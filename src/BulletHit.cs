/*
 * Keeps the player's score, writes it into a TextMesh and adds to a saved "Score" total, and on
 * Android shows a native exit dialog when Escape (the Back button) is released. Start builds the
 * dialog object through the Java bridge, and Update uses it later, so both steps sit behind the
 * same Android check. Update also sets the target score from the chosen level every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BulletHit : MonoBehaviour
{
	public int scoreUp;
	public TextMesh scoreCal;
	public enum LevelSelect {Level1,Level2,Level3,Level4,Level5};
	public LevelSelect levelSelect;
	private int targetscore;
	public GameObject dia_missionComplete;
	private AndroidJavaClass exitClass;
	private AndroidJavaObject exitClassObject;
	public GameObject spwnr;
	private GameObject[]Enemies;
	public bool isDestroy;
	public AudioClip audio_CompleteMission;
	public Camera Cam;
	RaycastHit hit;
	public AudioClip buttonClick;
	public GameObject button_level;
	public GameObject button_rest;
	public GameObject button_main;

	bool adsCheck1;
	bool adsCheck2;
	bool adsCheck3;
	bool adsCheck4;
	bool adsCheck5;

	void Start ()
	{
		// The Java objects exist only on Android, and the later ShowExitDialog call is guarded by
		// the same check.
		if (Application.platform==RuntimePlatform.Android)
		{
			exitClass=new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject=exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call("CreateExitDialog");
		}


		adsCheck1 = false;
		adsCheck2 = false;
		adsCheck3 = false;
		adsCheck4 = false;
		adsCheck5 = false;
	}

	void Update ()
	{
		Enemies=GameObject.FindGameObjectsWithTag("Enemy");
		// Each level raises the target by 500, from 1000 for Level1 to 3000 for Level5.
		switch(levelSelect)
		{
		case LevelSelect.Level1:
			targetscore=1000;
			break;
		case LevelSelect.Level2:
			targetscore=1500;
			break;
		case LevelSelect.Level3:
			targetscore=2000;
			break;
		case LevelSelect.Level4:
			targetscore=2500;
			break;
		case LevelSelect.Level5:
			targetscore=3000;
			break;
		}

		if(Input.GetKeyDown(KeyCode.Escape))
		{
		}
		
		if (Input.GetKeyUp (KeyCode.Escape)&& Application.platform==RuntimePlatform.Android)
		{

			exitClassObject.Call("ShowExitDialog");


		}
	}

	void OnGUI()
	{
		string text = scoreUp.ToString ();
	}

	public void ScoreIncrease(int a)
	{
		// The running score and the saved total both grow by a.
		scoreUp = scoreUp + a;
		scoreCal.text = scoreUp.ToString ();
		PlayerPrefs.SetInt("Score",a+PlayerPrefs.GetInt("Score"));
	}
}
