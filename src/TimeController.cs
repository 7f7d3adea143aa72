using UnityEngine;

public class TimeController : MonoBehaviour {

	public static bool isGamePaused;
	public static bool isSniper;
	public static int enemyCounter;
}
