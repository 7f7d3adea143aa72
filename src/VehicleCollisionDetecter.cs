/*
 * Handles collisions and triggers for the player's driven vehicle. A damaging hit hides one heart
 * icon, and losing the last heart starts the levelFailed sequence. Hitting a traffic car also
 * turns off that car's charterscript2 for three seconds. A pedestrian tagged "Enemy" is killed and
 * counted, and a "heli" hit also fails the level. Triggers hand control back to the on-foot player
 * at the car destination, open the garage shutter, or finish the level in the garage. Coroutines
 * are started by their name string, so renaming one of them breaks the matching StartCoroutine
 * call.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class VehicleCollisionDetecter : MonoBehaviour
{
    /// <summary>
    /// Heart icons, indexed by lifeCount - 1, so lifeCount must stay between 1 and
    /// playerLife.Length.
    /// </summary>
    public GameObject[] playerLife;
    public int lifeCount;
    public Material grayMaterial;
    /// <summary>
    /// Set after the last heart is lost, which blocks further damage until OnCollisionExit clears
    /// it.
    /// </summary>
    bool isCollided;
    int carNumber;
    AudioSource audio;
    public AudioClip deathSound;
    public GameObject carcamera, carControlls, gas, back, left, right, handBrake, cartitlecontrolbutton;
    public GameObject carCharacter;
    public GameObject joyStick;
    public GameObject player;
    public GameObject playerCube;
    public GameObject carDes;
    public GameObject garageShutter, playerHearts;
    public GameObject playerDes1, playerDes2;
    /// <summary>
    /// Indexed with a 1-based car number in addCharterScripttoTraficCar.
    /// </summary>
    public GameObject[] traficCars = new GameObject[0];
    public GameObject btn_Sniper, btn_character;
    public GameObject carArrow;
    /// <summary>
    /// Goes down by one on each damaging hit, starting from 150.
    /// </summary>
    int life = 150;
    bool check = true;
    public GameObject sniper;
    public GameObject btn_Car;

    void Start()
    {
        check = true;
        // Cached from this GameObject and used for the pedestrian death sound.
        audio = GetComponent<AudioSource>();
    }
    void Update()
    {

    }
    void OnCollisionExit(Collision col)
    {
        // Leaving any collider that is not ground re-arms damage.
        if (col.collider.tag != "ground")
        {
            print("its not....");
            isCollided = false;
        }
    }
    void OnCollisionEnter(Collision col)
    {
        // Example: with lifeCount 3, a hit hides playerLife[2] and lifeCount becomes 2. With
        // lifeCount 1, it hides playerLife[0], lifeCount stays 1 and the failure path runs.
        if (col.collider.tag != "ground" && col.collider.tag != "indi" && col.collider.tag != "Enemy" && col.collider.tag != "Done" && isCollided == false)
        {
            Handheld.Vibrate();
            // Turns on child 1 of the selected car once three or fewer hearts remain.
            if (lifeCount <= 3)
            {
                carPicker.selectedCar.transform.GetChild(1).gameObject.SetActive(true);
            }
            life--;
            playerLife[lifeCount - 1].SetActive(false);
            // lifeCount never drops below 1, so the index above stays valid, and the else branch
            // is the last-heart case.
            if (lifeCount > 1)
            {
                lifeCount--;
            }
            else
            {
                carPicker.selectedCar.GetComponent<AudioSource>().enabled = true;
                carPicker.selectedCar.transform.GetChild(2).gameObject.SetActive(true);
                // GameObject.Find only returns active objects, so "Paused" must be active here.
                GameObject.Find("Paused").GetComponent<BoxCollider>().enabled = false;
                btn_Car.SetActive(false);
                StartCoroutine("levelFailed");
                isCollided = true;
            }
        }

        // "car" is not excluded by the damage check above, so hitting a traffic car both costs a
        // heart and pauses that car.
        if (col.collider.tag == "car")
        {
            col.transform.GetComponentInParent<charterscript2>().enabled = false;
            carNumber = col.collider.GetComponentInParent<charterscript2>().tag;
            print("trafic car collided" + carNumber);
            // The coroutine waits three seconds before turning the car's script back on.
            StartCoroutine("addCharterScripttoTraficCar", carNumber);
        }
        else if (col.collider.tag == "Enemy")
        {
            // Retagging to "Done" makes later contacts with this pedestrian skip both the damage
            // check and this branch.
            col.collider.tag = "Done";
            print("pedestrian collided ==   " + col.collider.tag);
            col.transform.GetChild(0).gameObject.SetActive(false);
            col.collider.GetComponent<charterscript2>().enabled = false;
            col.collider.GetComponent<BoxCollider>().enabled = false;
            audio.PlayOneShot(deathSound);
            col.collider.GetComponent<Animation>().CrossFade("death");
            // Each kill increments two separate static counters.
            playerhealth.Enemycounter++;
            TimeController.enemyCounter++;
        }
        else if (col.collider.tag == "heli")
        {
            btn_Car.SetActive(false);
            carPicker.selectedCar.GetComponent<RadarSystem>().enabled = false;
            // Looks up these meshes by name, so each one must exist and be active in the scene.
            GameObject.Find("polySurface786").GetComponent<Renderer>().material = grayMaterial;
            GameObject.Find("polySurface342").GetComponent<heliBigFanRotate>().enabled = false;
            GameObject.Find("polySurface785").GetComponent<heliSmallFanRotate>().enabled = false;
            carPicker.selectedCar.transform.GetChild(2).gameObject.SetActive(true);
            StartCoroutine("levelFailed");
        }

        else if (col.collider.tag == "indi")
        {
            print("it is indiCator.......");
            // Hides the object named "PlayerIndicater" on contact.
            GameObject.Find("PlayerIndicater").SetActive(false);
        }
    }
    /// <summary>
    /// Sets check back to true after one second of scaled time.
    /// </summary>
    IEnumerator changeCheck()
    {
        yield return new WaitForSeconds(1);
        check = true;
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "carDes")
        {
            carArrow.SetActive(false);
            playerHearts.SetActive(false);
            GameObject.Find("carDestination").SetActive(false);
            // Making the body kinematic stops physics from moving the car once the player gets
            // out.
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            // The player is moved to playerCube before being activated, so it appears at that
            // spot.
            player.transform.position = playerCube.transform.position;
            joyStick.SetActive(true);
            carCharacter.SetActive(false);
            player.SetActive(true);
            GameObject.FindWithTag("MainCamera").GetComponent<Camera>().enabled = true;
            carControlls.SetActive(false);
            carcamera.SetActive(false);
            gas.GetComponent<Image>().enabled = false;
            back.GetComponent<Image>().enabled = false;
            handBrake.GetComponent<Image>().enabled = false;
            right.GetComponent<Image>().enabled = false;

            left.GetComponent<Image>().enabled = false;
        }
        else if (col.tag == "shutter")
        {
            print("shuter");
            // The trigger object is deactivated so the shutter animation plays only once.
            col.gameObject.SetActive(false);
            garageShutter.GetComponent<Animation>().Play();

        }
        else if (col.tag == "garageDes")
        {
            print("shuter");
            carDes.SetActive(false);
            carControlls.SetActive(false);
            gas.GetComponent<Image>().enabled = false;
            back.GetComponent<Image>().enabled = false;
            handBrake.GetComponent<Image>().enabled = false;
            right.GetComponent<Image>().enabled = false;

            left.GetComponent<Image>().enabled = false;
            // Freezes the car before levelComplete shows the success dialog.
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            StartCoroutine("levelComplete");
        }

    }

    IEnumerator levelFailed()
    {
        // After a short delay, the camera is switched and the main camera is sent "hit" with child
        // 0's transform.
        yield return new WaitForSeconds(0.02f);
        carcamera.SetActive(false);
        GameObject.FindWithTag("MainCamera").GetComponent<Camera>().enabled = true;
        GameObject.FindWithTag("MainCamera").SendMessageUpwards("hit", gameObject.transform.GetChild(0));
        GetComponent<Rigidbody>().isKinematic = true;
        carControlls.SetActive(false);
        gas.GetComponent<Image>().enabled = false;
        back.GetComponent<Image>().enabled = false;
        handBrake.GetComponent<Image>().enabled = false;
        right.GetComponent<Image>().enabled = false;

        left.GetComponent<Image>().enabled = false;
        cartitlecontrolbutton.SetActive(false);
        // WaitForSeconds uses scaled time, so the game is paused only after this wait; pausing
        // first would stall the coroutine.
        yield return new WaitForSeconds(10);
        Time.timeScale = 0;
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
        Debug.Log("Bhai g dobara start karo");
    }
    IEnumerator levelComplete()
    {
        // Waits one second before showing the success dialog.
        yield return new WaitForSeconds(1f);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
    }
    IEnumerator addCharterScripttoTraficCar(int carNumber)
    {
        // Uses carNumber as a 1-based index: car 1 maps to traficCars[0].
        yield return new WaitForSeconds(3);
        traficCars[carNumber - 1].GetComponent<charterscript2>().enabled = true;
    }

}
