/*
 * The sniper player's health. Each HealthReduce takes one point; when none is left the game is
 * over. Start clears the static flags, which keep their values across scene loads.
 */
using UnityEngine;

public class PlayerHealthScript : MonoBehaviour {

	public static bool isGamecomplete;
	public static bool isGameOver;
	public int health = 5;

	// Use this for initialization
	void Start () {
		isGamecomplete = false;
		isGameOver = false;
	}

	public void HealthReduce () {
		if (health > 0)
			health--;
		if (health <= 0)
			isGameOver = true;
	}
}
