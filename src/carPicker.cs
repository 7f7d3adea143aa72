/*
 * Swaps the player for a drivable car when the player's character controller touches an object
 * tagged car. The parked car's parent charterscript2 supplies an int tag from 1 to 5, which picks
 * one dummy/car pair. The drivable car takes the parked car's pose and the parked car is hidden.
 * The main camera gives way to carCam, the joystick to the driving buttons, and radar is enabled
 * on the car before this player object is deactivated.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class carPicker : MonoBehaviour {
	//Variables
	public GameObject dummyCar1;
	public GameObject dummyCar2;
	public GameObject dummyCar3;
	public GameObject dummyCar4;
	public GameObject dummyCar5;

	/// <summary>
	/// Drivable cars, each paired by number with dummyCarN; carN is moved onto its dummy's spot and
	/// activated when that dummy is hit.
	/// </summary>
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;

	public GameObject carCam;
	public GameObject carControlls;
	public GameObject gas;
	public GameObject back;
	public GameObject left;
	public GameObject right;
	public GameObject handBrake;
	public GameObject mainCam;
	public GameObject joyStick;

	public GameObject btn_Character;
	public GameObject btn_Punch;
	public GameObject btn_Sniper;
	public GameObject[] playerLife;
	/// <summary>
	/// Must hold at least two entries, since indexes 0 and 1 are both hidden when a car is entered.
	/// </summary>
	public GameObject[] playerHealth;
	/// <summary>
	/// Static, so the last entered car's number and object are one shared value, readable without a
	/// carPicker instance.
	/// </summary>
	public static int carTag;
	public static GameObject selectedCar;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Unity calls this when the CharacterController on this object hits a collider while moving.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if (hit.collider.tag == "car") {
			// These steps run for any car-tagged hit, even when the tag read below is not 1 to 5
			// and no car is swapped in.
			playerHealth[0].SetActive(false);
			playerHealth[1].SetActive(false);

			
			// Turns off the parked car's charterscript2; its tag field can still be read
			// afterwards, since disabling a component keeps its fields.
			if (hit.transform.GetComponentInParent<charterscript2>().enabled) {
				hit.transform.GetComponentInParent<charterscript2> ().enabled = false;
			}
			btn_Character.SetActive (true);
			btn_Punch.SetActive (false);

			// Selects the branch: a tag of 3, for example, moves car3 onto the hit transform,
			// hides dummyCar3 and enables car3's RadarSystem. Values outside 1 to 5 match no
			// branch and leave carTag at that value.
			carTag = hit.transform.GetComponentInParent<charterscript2>().tag;

			if (carTag == 1) {
				selectedCar = car1;
				// Copies the parked car's world position and rotation so the drivable car appears
				// exactly where the parked one stood.
				car1.transform.position = hit.transform.position;
				car1.transform.rotation = hit.transform.rotation;
				dummyCar1.SetActive (false);
				//Switch cameras
				mainCam.GetComponent<Camera>().enabled=false;
				carCam.SetActive (true);
				car1.SetActive (true);
				joyStick.SetActive (false);
				carControlls.SetActive (true);
				// The button Images are enabled on their own, apart from activating carControlls,
				// so they show even if the components were left off.
				gas.GetComponent<Image>().enabled = true;
				back.GetComponent<Image>().enabled=true;
				handBrake.GetComponent<Image>().enabled=true;
				right.GetComponent<Image>().enabled=true;
				left.GetComponent<Image>().enabled=true;
				
				// Deactivating the player stops its movement and collisions; the rest of this call
				// still runs, so the radar line after it executes.
				gameObject.SetActive (false);
				car1.GetComponent<RadarSystem>().enabled=true;
			}

			if (carTag == 2) {
				// Same steps as tag 1, using car2 and dummyCar2.
				selectedCar = car2;
				car2.transform.position = hit.transform.position;
				car2.transform.rotation = hit.transform.rotation;
				dummyCar2.SetActive (false);
				//Switch cameras
				mainCam.GetComponent<Camera>().enabled=false;
				carCam.SetActive (true);
				car2.SetActive (true);
				joyStick.SetActive (false);
				carControlls.SetActive (true);
				gas.GetComponent<Image>().enabled = true;
				back.GetComponent<Image>().enabled=true;
				handBrake.GetComponent<Image>().enabled=true;
				right.GetComponent<Image>().enabled=true;
				left.GetComponent<Image>().enabled=true;
				
				
				gameObject.SetActive (false);
				car2.GetComponent<RadarSystem>().enabled=true;
			}

			if (carTag== 3) {
				selectedCar = car3;
				car3.transform.position = hit.transform.position;
				car3.transform.rotation = hit.transform.rotation;
				dummyCar3.SetActive (false);
				//Switch cameras
				mainCam.GetComponent<Camera>().enabled=false;
				carCam.SetActive (true);
				car3.SetActive (true);
				joyStick.SetActive (false);
				carControlls.SetActive (true);
				gas.GetComponent<Image>().enabled = true;
				back.GetComponent<Image>().enabled=true;
				handBrake.GetComponent<Image>().enabled=true;
				right.GetComponent<Image>().enabled=true;
				left.GetComponent<Image>().enabled=true;
				
				
				gameObject.SetActive (false);
				car3.GetComponent<RadarSystem>().enabled=true;
			}

			if (carTag == 4) {
				selectedCar = car4;
				car4.transform.position = hit.transform.position;
				car4.transform.rotation = hit.transform.rotation;
				dummyCar4.SetActive (false);
				//Switch cameras
				mainCam.GetComponent<Camera>().enabled=false;
				carCam.SetActive (true);
				car4.SetActive (true);
				joyStick.SetActive (false);
				carControlls.SetActive (true);
				gas.GetComponent<Image>().enabled = true;
				back.GetComponent<Image>().enabled=true;
				handBrake.GetComponent<Image>().enabled=true;
				right.GetComponent<Image>().enabled=true;
				left.GetComponent<Image>().enabled=true;
				
				
				gameObject.SetActive (false);
				car4.GetComponent<RadarSystem>().enabled=true;
			}

			if (carTag == 5) {
				selectedCar = car5;
				car5.transform.position = hit.transform.position;
				car5.transform.rotation = hit.transform.rotation;
				dummyCar5.SetActive (false);
				//Switch cameras
				mainCam.GetComponent<Camera>().enabled=false;
				carCam.SetActive (true);
				car5.SetActive (true);
				joyStick.SetActive (false);
				carControlls.SetActive (true);
				gas.GetComponent<Image>().enabled = true;
				back.GetComponent<Image>().enabled=true;
				handBrake.GetComponent<Image>().enabled=true;
				right.GetComponent<Image>().enabled=true;
				left.GetComponent<Image>().enabled=true;
				
				
				gameObject.SetActive (false);
				car5.GetComponent<RadarSystem>().enabled=true;
			}
		// Logs the tag for every car hit, including values that matched no branch.
		print ("car tag = " + carTag);

		}// IF car tag ends here
	}//End function 
}
