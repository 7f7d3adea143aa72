/*
 * Each frame while enabled, measures this enemy's distance to the object tagged Player and writes
 * it into the static distanceN of its number, the tag of its PlayerDetector; enemyDetector and
 * playerControll read these. A distance not yet measured reads as 20, out of every range.
 */
using UnityEngine;

public class distanceMeter : MonoBehaviour {

	public static float distance1 = 20, distance2 = 20, distance3 = 20, distance4 = 20, distance5 = 20;
	public static float distance6 = 20, distance7 = 20, distance8 = 20, distance9 = 20, distance10 = 20;
	public static float distance11 = 20, distance12 = 20, distance13 = 20, distance14 = 20, distance15 = 20;
	public static float distance16 = 20, distance17 = 20, distance18 = 20, distance19 = 20, distance20 = 20;
	public static bool isSniper;

	// Update is called once per frame
	void Update () {
		GameObject player = GameObject.FindWithTag ("Player");
		if (!player)
			return;
		float d = Vector3.Distance (transform.position, player.transform.position);
		switch (GetComponent<PlayerDetector> ().tag) {
		case 1: distance1 = d; break;
		case 2: distance2 = d; break;
		case 3: distance3 = d; break;
		case 4: distance4 = d; break;
		case 5: distance5 = d; break;
		case 6: distance6 = d; break;
		case 7: distance7 = d; break;
		case 8: distance8 = d; break;
		case 9: distance9 = d; break;
		case 10: distance10 = d; break;
		case 11: distance11 = d; break;
		case 12: distance12 = d; break;
		case 13: distance13 = d; break;
		case 14: distance14 = d; break;
		case 15: distance15 = d; break;
		case 16: distance16 = d; break;
		case 17: distance17 = d; break;
		case 18: distance18 = d; break;
		case 19: distance19 = d; break;
		case 20: distance20 = d; break;
		}
	}
}
