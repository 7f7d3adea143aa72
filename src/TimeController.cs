using UnityEngine;

public class TimeController : MonoBehaviour {

	public static bool isGamePaused;
	public static bool isSniper;
	public static int enemyCounter;

	// Use this for initialization
	void Start () {
		// Statics keep their values across scene loads, so a new play starts from none.
		isGamePaused = false;
		isSniper = false;
		enemyCounter = 0;
	}
}
