/*
 * Counts down a duration in scaled time once started; timeLeft stops at 0.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

	public float timeLeft;
	bool running;

	public void SetTimeDuration (int seconds) {
		timeLeft = seconds;
	}

	// Use this for initialization
	public void Start () {
		running = true;
	}

	// Update is called once per frame
	void Update () {
		if (running && timeLeft > 0f) {
			timeLeft -= Time.deltaTime;
			if (timeLeft < 0f)
				timeLeft = 0f;
		}
	}
}
