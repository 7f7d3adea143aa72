/*
 * Builds a level grid from the saved unlock count and loads the tapped level by the name of its
 * collider's object. Start gives 'levels' a value of 1 when it is unset, then enables the
 * colliders and hides the lock icons of the first unlockedLevels entries. On Android, Start also
 * creates a native exit dialog through a Java class, and releasing Escape shows it.
 */
using UnityEngine;

public class Levels : MonoBehaviour
{
    public GameObject[] levels;
    public GameObject[] locked;
    private int unlockedLevels;
	public GameObject loading;
	public AudioClip buttonsound;
	private RaycastHit hit;
	private AndroidJavaClass exitClass;
    private AndroidJavaObject exitClassObject;
   	public GameObject buttonBack;
    // Use this for initialization
    void Start()
    {
    if (Application.platform == RuntimePlatform.Android)
       {
         exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
         exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
         exitClassObject.Call("CreateExitDialog");
       }
        if (PlayerPrefs.GetInt("levels", 0) == 0)
        {
            PlayerPrefs.SetInt("levels", 1);
        }
        unlockedLevels = PlayerPrefs.GetInt("levels");
        // levels and locked must each hold at least unlockedLevels entries, or the indexing
        // throws.
        for (int i = 0; i < unlockedLevels; i++)
        {
            levels[i].GetComponent<BoxCollider>().enabled = true;
            locked[i].SetActive(false);
            
        }
    }

    // Update is called once per frame
    void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
        {
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			if(hit.collider.gameObject == buttonBack)
			{
				Application.LoadLevel(Application.loadedLevel - 1);
			}
			else{
				loading.SetActive(true);
				// Any tapped collider other than buttonBack loads the scene named after its
				// object, so each level object's name must match a scene in the build.
				Application.LoadLevel(hit.collider.name);
				Debug.Log(hit.collider.name);
			}
		
		 }
        if(Input.GetKeyDown(KeyCode.Escape))
        {
        
        }
         if(Input.GetKeyUp(KeyCode.Escape))
         {
         // exitClassObject is set only on Android, so this check keeps the call off a null object
         // on other platforms.
         if (Application.platform == RuntimePlatform.Android)
         {
           
            exitClassObject.Call("ShowExitDialog");
         }
     }
    }
}
