/*
 * Handles taps on the pause menu of a gameplay camera. It needs a Camera and an AudioSource on the
 * same object. Clicks are ignored once PlayerHealthScript reports the game complete or over. The
 * pause button toggles the pause panel and its three buttons, the timescale, the audio volume,
 * player movement and the static isGamePaused flag. The resume, restart, main and levels buttons
 * undo the pause or load another scene.
 */
using UnityEngine;

public class GamePlayButtons : MonoBehaviour {

	RaycastHit hit;
	public GameObject pauseButton;
	public AudioClip buttonClick;
	private Camera Cam;
	public GameObject dia_pause;
	public GameObject dia_missionfailed;
	public GameObject dia_missioncomp;
	public GameObject button_res;
	public GameObject button_rest;
	public GameObject button_main;
	public GameObject button_levels;
	public static bool isGamePaused;
	// Use this for initialization
	void Start () {
		Cam = GetComponent<Camera> ();
		isGamePaused = false;
	}
	
	// Update is called once per frame
	void Update () {
		Ray ray = Cam.ScreenPointToRay(Input.mousePosition);

		// Taps are only read while PlayerHealthScript reports neither game complete nor game over.
		if (!(PlayerHealthScript.isGamecomplete || PlayerHealthScript.isGameOver)) {

			if (Input.GetMouseButtonDown(0)){

				if (Physics.Raycast(ray,out hit)){
					// The click sound plays for any hit collider, not only for buttons.
					GetComponent<AudioSource>().PlayOneShot(buttonClick);
				
					
					if(hit.collider.gameObject == pauseButton){

						// Turns off the weapon zoom before pausing or resuming, using GunHanddle
						// on the object tagged Player.
						GameObject.FindWithTag("Player").gameObject.GetComponent<GunHanddle>().Zoom(false);

						if(dia_pause.activeInHierarchy){
							dia_pause.SetActive(false);
							button_main.SetActive(false);
							button_res.SetActive(false);
							button_rest.SetActive(false);
							Time.timeScale=1;
							AudioListener.volume = 1f;
							isGamePaused = false;
							print("paused not started");

							GameObject.FindWithTag("Player").gameObject.GetComponent<FPSInputController>().enabled = true;
						}
						
						else if(!dia_pause.activeSelf){
							dia_pause.SetActive(true);
							button_main.SetActive(true);
							button_res.SetActive(true);
							button_rest.SetActive(true);
							// Turns off player movement while paused. Resuming turns it back on.
							GameObject.FindWithTag("Player").gameObject.GetComponent<FPSInputController>().enabled = false;
							
							Time.timeScale=0;
							isGamePaused = true;
							AudioListener.volume = 0f;
							print("paused started");
							
						}
					}
					if(hit.collider.gameObject == button_res){
						GameObject.FindWithTag("Player").gameObject.GetComponent<FPSInputController>().enabled = true;
						Time.timeScale=1;
						AudioListener.volume = 1f;
						isGamePaused = false;
						dia_pause.SetActive(false);
						button_main.SetActive(false);
						button_res.SetActive(false);
						button_rest.SetActive(false);
					}
					if(hit.collider.gameObject == button_rest)
					{
						// Timescale and volume keep their values across a scene load, so they are
						// restored before leaving a paused game.
						Time.timeScale=1;
						AudioListener.volume = 1f;
						Application.LoadLevel(Application.loadedLevel);

					}
					if(hit.collider.gameObject == button_main){
						Time.timeScale=1;
						AudioListener.volume = 1f;
						Application.LoadLevel(0);
						
					}
					// Matches any collider tagged "levels" and always loads scene 2.
					if(hit.collider.gameObject.tag == "levels"){
						Application.LoadLevel(2);
					}

				}
				
			}
		}
		
	}
}
