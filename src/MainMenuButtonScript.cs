/*
 * Runs the main menu. On start it restores normal time, starts Heyzap and shows an interstitial,
 * and on Android it creates the native exit dialog. Pressing Escape shows an AdMob interstitial,
 * and releasing it shows the exit dialog. Taps are raycast from this object's camera against three
 * sprite buttons. A tapped button turns gray and ChangeButtonState sets it back to white 0.2 s
 * later. Play loads the scene two indices ahead after 0.5 s, and the other buttons call AdNetwork
 * helpers right away.
 */
using UnityEngine;
using System.Collections;

public class MainMenuButtonScript : MonoBehaviour 
{
	RaycastHit hit;
	public AudioClip buttonClick;
	
	public GameObject playButton;
	public GameObject moreButton;
	public GameObject exitButton;
	
	AndroidJavaClass exitClass;
    AndroidJavaObject exitClassObject;
	
	Camera cam;
	
	 void Start()
	{
		// Update builds its ray from cam, so this script must sit on an object that has a Camera.
		cam = transform.GetComponent<Camera>();
		
		// timeScale is global and lasts across scene loads, and LevelStart sets it to 0 before its
		// end dialogs, so it is reset here.
		Time.timeScale = 1.0f;	
	
		AdNetworkID_Android.LoadAdNetworks();
        HeyzapAds.start(AdNetworkID_Android.HEYZAP_PUBLISHER_ID, 0);
        HZInterstitialAd.fetch("default");
		HZInterstitialAd.show( "default" );
		
		if (Application.platform == RuntimePlatform.Android)
       {
         exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
         exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
         exitClassObject.Call("CreateExitDialog");
        }
    }

	 void Update ()
	 {	
	   if(Input.GetKeyDown(KeyCode.Escape))
	   {
		   AdMob.showInterstitial();
	   }
	   if(Input.GetKeyUp(KeyCode.Escape))
	   {
        if (Application.platform == RuntimePlatform.Android)
        {
           // exitClassObject exists only when Start ran on Android, which this check matches.
           exitClassObject.Call("ShowExitDialog");
        }
       }
	   
	   Ray ray = cam.ScreenPointToRay(Input.mousePosition);
	   
	   if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
	   {
		   if(hit.collider.gameObject == playButton)
		   {			
			   playButton.GetComponent<SpriteRenderer>().color = Color.gray;
			 	StartCoroutine(ChangeButtonState(playButton));
		   		StartCoroutine(PlayDelay());
		   }
		 
		   if(hit.collider.gameObject == moreButton)
		   {		   
				 moreButton.GetComponent<SpriteRenderer>().color = Color.gray;
				 StartCoroutine(ChangeButtonState(moreButton));
				 
				AdNetwork.moreAppsLink();
		   }
       
		   if(hit.collider.gameObject == exitButton)
		   {
			   exitButton.GetComponent<SpriteRenderer>().color = Color.gray;
			   StartCoroutine(ChangeButtonState(exitButton));
			   AdNetwork.SendFeedbackMail();
	       }
    	}
	  }
    
    IEnumerator PlayDelay()
    {
        yield return new WaitForSeconds(0.5f);
        // Skips one scene: from the menu at index n, this loads n+2.
        Application.LoadLevel(Application.loadedLevel+2);
    }

    IEnumerator ChangeButtonState(GameObject button)
    {
        yield return new WaitForSeconds(0.2f);
        button.GetComponent<SpriteRenderer>().color = Color.white;

    }
}
