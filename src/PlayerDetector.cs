/*
 * Gives an enemy its number (tag), which distanceMeter writes under and DetectEnemyNum reads.
 */
using UnityEngine;

public class PlayerDetector : MonoBehaviour {

	public int tag;
	public static float distance;
}
