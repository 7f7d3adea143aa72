/*
 * Runs the in-game dialogs and on-screen buttons for a level. Each frame, Update casts a ray from
 * Cam under a fresh mouse press and acts on the collider's name: resume, refill, restart, menu,
 * next, exit, play or home. Game code calls the public Dia_* methods to show a result or pause
 * panel; these mute audio, set TimeController.isGamePaused and hide controls through
 * DisableVehControls. btn_Sniper and btn_Chracter swap which objects Player and btn_Punch point
 * to, so later dialogs hide the controls of whichever mode is active. State is shared through
 * static flags on bar, playerhealth, TimeController and distanceMeter.
 */
using UnityEngine;

public class GameDialogs : MonoBehaviour
{
    int cash;
    public GameObject success;
    public GameObject failed;
    public GameObject refill;
    public GameObject tank_ins;
    public GameObject timesup;
    public GameObject gameover;
    public GameObject paused;
    public GameObject allBG;
    public GameObject Dia_exit;
    public GameObject btn_Punch;
    public GameObject Player;
    public GameObject character;
    public GameObject joyStick;
    public GameObject MD;
    public GameObject sniper;
    public GameObject Btn_Sniper;
    public GameObject Btn_character;
    public GameObject sniperPos;
    public GameObject health;
    public GameObject pause;
    public TextMesh timesuccess;
    public TextMesh timefail;
    public TextMesh tmcash;
    public GameObject btn_Paused;
    public static bool ads;
    public static bool restartcar;
    /// <summary>
    /// Limits the interstitial to one showing per scene load, because Start sets it back to true.
    /// </summary>
    public static bool adschkr = true;
    public Camera Cam;
    RaycastHit hit;
    /// <summary>
    /// Set to true when the refill button is tapped, and reset to false in Start.
    /// </summary>
    public static bool refillChecker;
    public GameObject loading;

    int[] timeToCompleteLevels = new int[] {
		0, 0, 0, 10, 160, 140, 120, 100, 120, 130, 145, 150, 165
	};

    // Use this for initialization
    void Start()
    {
        // Static values outlive a scene load, so they are reset here; the timescale is also reset
        // because a paused dialog may have left it at 0.
        adschkr = true;
        refillChecker = false;
        Time.timeScale = 1;
        btn_Paused = GameObject.Find("controllers/pause");
    }

    // Update is called once per frame
    void Update()
    {
        // Cleared every frame, so a true value set by Btn_Restart is only visible until the next
        // Update.
        restartcar = false;
        Ray ray = Cam.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(ray, out hit))
            {
                // Each button check below is a separate if on the collider's name, so a collider
                // whose name matches no button is ignored.
                if (hit.collider.gameObject.name == "Button_refill")
                {
                    bar.gamepaused = false;
                    Time.timeScale = 1;
                    refillChecker = true;
                    print("refill");
                    if (GameObject.FindWithTag("chunks"))
                    {
                        // Only restarts the health bar when an object tagged "chunks" exists in
                        // the scene.
                        playerhealth.barstop = false;
                    }
                    TimeController.isGamePaused = false;
                }


                if (hit.collider.gameObject.name == "Button_resume")
                {
                    transform.GetComponent<TimeController>().enabled = true;
                    // Dia_Paused leaves timescale at 0 and volume at 0 whatever its argument, so
                    // the lines after it must restore both.
                    Dia_Paused(false);
                    if (GameObject.FindWithTag("chunks"))
                    {
                        playerhealth.barstop = false;
                    }
                    TimeController.isGamePaused = false;
                    Time.timeScale = 1;
                    AudioListener.volume = 1;
                }
                if (hit.collider.gameObject.name == "Button_restart")
                {
                    AudioListener.volume = 1;

                    Application.LoadLevel(Application.loadedLevel);
                }

                if (hit.collider.gameObject.name == "Button_main")
                {
                    AudioListener.volume = 1;
                    Application.LoadLevel(0);
                }

                if (hit.collider.gameObject.name == "Button_next")
                {
                    AudioListener.volume = 1;
                    // The loading overlay is activated before the load call so it shows while the
                    // next scene loads.
                    loading.SetActive(true);
                    Application.LoadLevel(Application.loadedLevel + 1);
                }


                if (hit.collider.gameObject.name == "Button_Exit")
                {
                    AudioListener.volume = 1;
                    // WaitForSeconds in Delay runs on scaled time, so with a timescale of 0 the
                    // quit would never happen.
                    Time.timeScale = 1;
                    print("ssssssssss");
                    Dia_exit.SetActive(false);
                    StartCoroutine("Delay");
                }

                if (hit.collider.gameObject.name == "play")
                {
                    Player.SetActive(true);
                    health.SetActive(true);
                    pause.SetActive(true);
                    AudioListener.volume = 1;
                    MD.SetActive(false);
                    // Starts the level timer by enabling TimeController on the object tagged
                    // MainCamera, not on this object.
                    GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
                    joyStick.SetActive(true);
                    btn_Punch.SetActive(true);

                }
                if (hit.collider.gameObject.name == "home")
                {
                    AudioListener.volume = 1;
                    Application.LoadLevel(0);
                }
            }
        }
    }

    /// <summary>
    /// Waits half a second after the exit dialog is hidden, then quits the application.
    /// </summary>
    System.Collections.IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.5f);
        Application.Quit();
    }

    /// <summary>
    /// Hides the pause button if one was found in Start.
    /// </summary>
    public void ShowAdd()
    {
        if (adschkr)
        {
            AdMob.showInterstitial();
            adschkr = false;
        }
        if (btn_Paused)
        {
            btn_Paused.SetActive(false);
        }
    }

    /// <summary>
    /// Awards 100 to myCash on every call and saves the level index minus one as progress. For
    /// example, finishing scene 5 raises "levels" to 4 only if the stored value is lower, so
    /// replaying an earlier level never lowers progress.
    /// </summary>
    public void Dia_Success()
    {
        AudioListener.volume = 0;

        TimeController.isGamePaused = true;

        PlayerPrefs.SetInt("myCash", PlayerPrefs.GetInt("myCash") + 100);

        success.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
        ShowAdd();

        if (PlayerPrefs.GetInt("levels") < (Application.loadedLevel - 1))
        {
            PlayerPrefs.SetInt("levels", Application.loadedLevel - 1);
        }
        int level = PlayerPrefs.GetInt("levels");
        print("LevelOpen..... = " + level);
    }
    public void Dia_Failed()
    {
        AudioListener.volume = 0;

        TimeController.isGamePaused = true;
        failed.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
        ShowAdd();
    }
    /// <summary>
    /// Called with true to pause and with false on resume. It always sets timescale and volume to
    /// 0, so callers that resume restore them afterwards.
    /// </summary>
    public void Dia_Paused(bool isPaused)
    {
        AudioListener.volume = 0;
        bar.gamepaused = isPaused;
        Time.timeScale = 0;
        paused.SetActive(isPaused);
        allBG.SetActive(isPaused);
        DisableVehControls(!isPaused);
    }
    public void Dia_GameOver()
    {
        AudioListener.volume = 0;
        TimeController.isGamePaused = true;
        gameover.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
        ShowAdd();
    }
    public void Dia_TimesUp()
    {
        AudioListener.volume = 0;
        TimeController.isGamePaused = true;
        timesup.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
        ShowAdd();
    }
    /// <summary>
    /// Passing false hides the player, the punch button and, outside sniper mode, the joystick, and
    /// sets playerhealth.barstop to true. Passing true reverses this.
    /// </summary>
    public void DisableVehControls(bool enable)
    {
        Player.SetActive(enable);
        if (!TimeController.isSniper)
        {
            joyStick.SetActive(enable);
        }
        btn_Punch.SetActive(enable);
        playerhealth.barstop = !enable;
    }
    public void Btn_Main()
    {
        Application.LoadLevel(0);
    }
    public void Btn_Restart()
    {
        // Raised before the reload, and cleared by the next Update of this component.
        restartcar = true;
        Application.LoadLevel(Application.loadedLevel);
        loading.SetActive(true);
    }
    public void Btn_Next()
    {
        // Always loads scene 2 rather than the next scene index.
        Application.LoadLevel(2);
        print("Application");
    }
    public void Btn_Resume()
    {
        Dia_Paused(false);
        TimeController.isGamePaused = false;
        Time.timeScale = 1;
        AudioListener.volume = 1;
    }

    public void btn_Sniper()
    {
        TimeController.isSniper = true;
        distanceMeter.isSniper = true;
        Btn_Sniper.SetActive(false);
        Btn_character.SetActive(true);
        // Places the sniper at the pose of sniperPos before showing it.
        sniper.transform.position = sniperPos.transform.position;
        sniper.transform.rotation = sniperPos.transform.rotation;
        character.SetActive(false);
        joyStick.SetActive(false);
        sniper.SetActive(true);
        // Later calls to DisableVehControls then toggle the sniper and the character button
        // instead of the character and the punch button.
        Player = sniper;
        btn_Punch = Btn_character;
    }
    public void btn_Chracter()
    {
        TimeController.isSniper = false;
        distanceMeter.isSniper = false;
        Btn_Sniper.SetActive(true);
        Btn_character.SetActive(false);
        sniper.SetActive(false);
        character.SetActive(true);
        joyStick.SetActive(true);
        // Restores the character mode, so DisableVehControls again acts on the character and on
        // Btn_Sniper.
        Player = character;
        btn_Punch = Btn_Sniper;
    }
}
