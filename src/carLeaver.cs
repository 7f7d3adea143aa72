/*
 * Switches from driving to on-foot play. It first swaps the heart icons for the health display and
 * shows the punch button. For the car numbered by carPicker.carTag, 1 to 5, it places the player
 * at that car's playerCube. It sets the matching dummyCar at the car's x and z, at a height taken
 * from the player, and copies the car's rotation. It then hides the real car, enables the main
 * camera, stops the dummy's wheel scripts and hides the driving controls. Each branch repeats the
 * same steps with its own numbered objects and height offset.
 */
using UnityEngine;
using UnityEngine.UI;

public class carLeaver : MonoBehaviour
{
    /// <summary>
    /// Indexes are fixed, so playerLife needs at least five elements and playerHealth at least two.
    /// </summary>
    public GameObject[] playerLife, playerHealth;
    /// <summary>
    /// Each dummyCarN pairs with carN and playerCubeN by number.
    /// </summary>
    public GameObject dummyCar1, dummyCar2, dummyCar3, dummyCar4, dummyCar5;
    public GameObject car1, car2, car3, car4, car5;
    public GameObject carCam, carControlls, gas, back, left, right,handBrake;
    public GameObject mainCam;
    public GameObject joyStick;
    public GameObject player;
    public GameObject playerCube1, playerCube2, playerCube3, playerCube4, playerCube5;
    public GameObject btn_Character;
    public GameObject btn_Punch, btn_Sniper;
    
    

    void Start()
    {

    }
    void Update()
    {
        
    }
    public void btn_Transformar()
    {
        // These UI changes run before carTag is checked, so they happen for any carTag value.
        playerHealth[0].SetActive(true);
        playerHealth[1].SetActive(true);
        btn_Punch.SetActive(true);
        playerLife[0].SetActive(false);
        playerLife[1].SetActive(false);
        playerLife[2].SetActive(false);
        playerLife[3].SetActive(false);
        playerLife[4].SetActive(false);
        btn_Character.SetActive(false);
        print("button preesed...");

        // The branches are separate ifs, but carTag holds one value, so at most one branch runs.
        if (carPicker.carTag == 1)
        {
            // The player is moved first, because the dummy's height is read from the player's new
            // position.
            player.transform.position = playerCube1.transform.position;
            // Example: with car1 at (10, 2, 5) and the player moved to y 0.5, dummyCar1 lands at
            // (10, 0.5, 5).
            dummyCar1.transform.position = new Vector3(car1.transform.position.x, player.transform.position.y, car1.transform.position.z);
            dummyCar1.transform.rotation = car1.transform.rotation;
            // Hiding the real car leaves only the dummy visible at that spot.
            car1.SetActive(false);


            mainCam.GetComponent<Camera>().enabled = true;
            // With default options, SendMessageUpwards logs an error if nothing on the camera or
            // its parents has SetTar.
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");

            carCam.SetActive(false);
            // Children 1 through 4 must each carry tyrerotate; otherwise GetComponent returns null
            // and this line throws.
            dummyCar1.transform.GetChild(1).GetComponent<tyrerotate>().enabled = false;
            dummyCar1.transform.GetChild(2).GetComponent<tyrerotate>().enabled = false;
            dummyCar1.transform.GetChild(3).GetComponent<tyrerotate>().enabled = false;
            dummyCar1.transform.GetChild(4).GetComponent<tyrerotate>().enabled = false;

            dummyCar1.SetActive(true);
            joyStick.SetActive(true);
            carControlls.SetActive(false);
            // The button Images are turned off, not their GameObjects, in addition to hiding
            // carControlls.
            gas.GetComponent<Image>().enabled = false;
            back.GetComponent<Image>().enabled = false;
            handBrake.GetComponent<Image>().enabled = false;
            right.GetComponent<Image>().enabled = false;

            left.GetComponent<Image>().enabled = false;
            // The player is activated last, once the camera and controls are set for on-foot play.
            player.SetActive(true);



        }
        if (carPicker.carTag == 2)
        {
            // Same steps as car 1, with no height offset.
            player.transform.position = playerCube2.transform.position;
            dummyCar2.transform.position = new Vector3(car2.transform.position.x, player.transform.position.y, car2.transform.position.z);
            dummyCar2.transform.rotation = car2.transform.rotation;
            car2.SetActive(false);

            mainCam.GetComponent<Camera>().enabled = true;
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");

            carCam.SetActive(false);
            dummyCar2.transform.GetChild(1).GetComponent<tyrerotate>().enabled = false;
            dummyCar2.transform.GetChild(2).GetComponent<tyrerotate>().enabled = false;
            dummyCar2.transform.GetChild(3).GetComponent<tyrerotate>().enabled = false;
            dummyCar2.transform.GetChild(4).GetComponent<tyrerotate>().enabled = false;

            dummyCar2.SetActive(true);
            joyStick.SetActive(true);
            carControlls.SetActive(false);
            gas.GetComponent<Image>().enabled = false;
            back.GetComponent<Image>().enabled = false;
            handBrake.GetComponent<Image>().enabled = false;
            right.GetComponent<Image>().enabled = false;

            left.GetComponent<Image>().enabled = false;
            player.SetActive(true);



        }
        if (carPicker.carTag == 3)
        {
            player.transform.position = playerCube3.transform.position;
            // Raised by 0.6: a player at y 1.0 puts dummyCar3 at y 1.6.
            dummyCar3.transform.position = new Vector3(car3.transform.position.x, player.transform.position.y + 0.6f, car3.transform.position.z);
            dummyCar3.transform.rotation = car3.transform.rotation;
            car3.SetActive(false);

            mainCam.GetComponent<Camera>().enabled = true;
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");

            carCam.SetActive(false);
            dummyCar3.transform.GetChild(1).GetComponent<tyrerotate>().enabled = false;
            dummyCar3.transform.GetChild(2).GetComponent<tyrerotate>().enabled = false;
            dummyCar3.transform.GetChild(3).GetComponent<tyrerotate>().enabled = false;
            dummyCar3.transform.GetChild(4).GetComponent<tyrerotate>().enabled = false;

            dummyCar3.SetActive(true);
            joyStick.SetActive(true);
            carControlls.SetActive(false);
            gas.GetComponent<Image>().enabled = false;
            back.GetComponent<Image>().enabled = false;
            handBrake.GetComponent<Image>().enabled = false;
            right.GetComponent<Image>().enabled = false;

            left.GetComponent<Image>().enabled = false;
            player.SetActive(true);
        }
        if (carPicker.carTag == 4)
        {
            player.transform.position = playerCube4.transform.position;
            // Raised by 0.797: a player at y 1.0 puts dummyCar4 at y 1.797.
            dummyCar4.transform.position = new Vector3(car4.transform.position.x, player.transform.position.y + 0.797f, car4.transform.position.z);
            dummyCar4.transform.rotation = car4.transform.rotation;
            car4.SetActive(false);


            mainCam.GetComponent<Camera>().enabled = true;
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");

            carCam.SetActive(false);
            dummyCar4.transform.GetChild(1).GetComponent<tyrerotate>().enabled = false;
            dummyCar4.transform.GetChild(2).GetComponent<tyrerotate>().enabled = false;
            dummyCar4.transform.GetChild(3).GetComponent<tyrerotate>().enabled = false;
            dummyCar4.transform.GetChild(4).GetComponent<tyrerotate>().enabled = false;

            dummyCar4.SetActive(true);
            joyStick.SetActive(true);
            carControlls.SetActive(false);
            gas.GetComponent<Image>().enabled = false;
            back.GetComponent<Image>().enabled = false;
            handBrake.GetComponent<Image>().enabled = false;
            right.GetComponent<Image>().enabled = false;

            left.GetComponent<Image>().enabled = false;
            player.SetActive(true);

        }
        if (carPicker.carTag == 5)
        {
            player.transform.position = playerCube5.transform.position;
            // Lowered by 0.183: a player at y 1.0 puts dummyCar5 at y 0.817.
            dummyCar5.transform.position = new Vector3(car5.transform.position.x, player.transform.position.y - 0.183f, car5.transform.position.z);
            dummyCar5.transform.rotation = car5.transform.rotation;
            car5.SetActive(false);


            mainCam.GetComponent<Camera>().enabled = true;
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");

            carCam.SetActive(false);
            dummyCar5.transform.GetChild(1).GetComponent<tyrerotate>().enabled = false;
            dummyCar5.transform.GetChild(2).GetComponent<tyrerotate>().enabled = false;
            dummyCar5.transform.GetChild(3).GetComponent<tyrerotate>().enabled = false;
            dummyCar5.transform.GetChild(4).GetComponent<tyrerotate>().enabled = false;

            dummyCar5.SetActive(true);
            joyStick.SetActive(true);
            carControlls.SetActive(false);
            gas.GetComponent<Image>().enabled = false;
            back.GetComponent<Image>().enabled = false;
            handBrake.GetComponent<Image>().enabled = false;
            right.GetComponent<Image>().enabled = false;

            left.GetComponent<Image>().enabled = false;
            // Like the other branches, this ends with the player active and the joystick shown.
            player.SetActive(true);
        }


    }

}
