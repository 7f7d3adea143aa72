/*
 * Types mission lines letter by letter into a TextMesh, playing a clip at each step, then shows
 * the success dialog. Start runs only when the loaded scene index is 3 or 4. It types d1 and
 * starts dialoge2, and each stage waits, clears the text, types the next string and starts the
 * following stage, ending with levelComplete.
 */
using UnityEngine;
using System.Collections;

public class dialoge1 : MonoBehaviour {

	public AudioClip clip;
	public string d1;
	public string d2;
	public string d3;
	public string d4;
	public string d5;
	public string d6;

	/// <summary>
	/// Seconds each stage waits after its line starts typing; t1 follows d1, and a value shorter
	/// than the typing time cuts the line short.
	/// </summary>
	public float t1;
	public float t2;
	public float t3;
	public float t4;
	public float t5;
	/// <summary>
	/// Index of the next letter to append; StartMissionMessage(float, string) and the dialogeN
	/// stages reset it to 0.
	/// </summary>
	int l;

	private string mission1=string.Empty;
	private string mission2="Criminal is Breaking Out his Gang Members";
	public TextMesh missionTextMesh;
	public AudioSource audioSource;
	public bool isMissionTyping;

	// Use this for initialization
	void Start () {
		if (Application.loadedLevel == 3 || Application.loadedLevel == 4) {
			mission1 = d1;
			StartMissionMessage (0.1f, mission1);
			StartCoroutine ("dialoge2");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void StartMissionMessage(float showtime,string str){
		// Cancels any typing still running and the last line's pending hide, and starts the new
		// line empty from its first letter; each stage starts its successor only after this call,
		// or that successor would be cancelled too.
		CancelInvoke ("DeActiveUIlable");
		StopAllCoroutines ();
		l = 0;
		missionTextMesh.text = string.Empty;
		missionTextMesh.gameObject.SetActive(true);
		isMissionTyping = false;  
		StartCoroutine (MissionCorutine (showtime,str));
	}

	public void StartMissionMessage(){
		missionTextMesh.gameObject.SetActive(true);
		isMissionTyping = false;  
		StartCoroutine (MissionCorutine2 (mission2));
	}

	/// <summary>
	/// Each run waits t, plays the clip, appends one letter and starts a fresh copy; once
	/// isMissionTyping is set, the next copy does nothing. For "Go" with t 0.1, G appears at 0.1 s,
	/// o at 0.2 s, and the flag is set at 0.3 s.
	/// </summary>
	IEnumerator MissionCorutine(float t,string str) {
		if (!isMissionTyping) {
			yield return new WaitForSeconds (t);
			audioSource.GetComponent<AudioSource> ().PlayOneShot (clip);
			missionOne (str);
			StartCoroutine (MissionCorutine (t,str));
		}
	}
	
	IEnumerator MissionCorutine2(string str) {
		if (!isMissionTyping) {
			yield return new WaitForSeconds (0.1f);
			audioSource.GetComponent<AudioSource> ().PlayOneShot (clip);
			missionTwo (str);
			StartCoroutine (MissionCorutine2 (str));
		}
	}

	public void missionOne(string st){
		if (l < st.Length) {
			missionTextMesh.text = missionTextMesh.text + mission1 [l];
			l++;
		} else {
			isMissionTyping=true;
			Invoke("DeActiveUIlable",2f);   
		}
	}

	public void missionTwo(string st){
		if (l < st.Length) {
			missionTextMesh.text = missionTextMesh.text + mission2 [l];
			l++;
		} else {
			isMissionTyping=true;
			Invoke("DeActiveUIlable",5f);   
		}
	}

	void DeActiveUIlable(){
		missionTextMesh.gameObject.SetActive(false);
	}
	IEnumerator dialoge2(){
		yield return new WaitForSeconds(t1);
		// l goes back to 0 and the text is emptied while the line is hidden; a line still typing
		// goes on through the gap, so StartMissionMessage clears both again for the next line.
		l = 0;
		missionTextMesh.gameObject.SetActive(false);
		missionTextMesh.text=string.Empty;
		yield return new WaitForSeconds(0.5f);
		mission1 = d2;
		StartMissionMessage (0.1f, mission1);
		StartCoroutine ("dialoge3");
	}

	IEnumerator dialoge3(){
		yield return new WaitForSeconds(t2);
		l = 0;
		missionTextMesh.gameObject.SetActive(false);
		missionTextMesh.text=string.Empty;
		yield return new WaitForSeconds(0.5f);
		mission1 = d3;
		StartMissionMessage (0.1f, mission1);
		StartCoroutine ("dialoge4"); 
	}

	IEnumerator dialoge4(){
		yield return new WaitForSeconds(t3);
		l = 0;
		missionTextMesh.gameObject.SetActive(false);
		missionTextMesh.text=string.Empty;
		yield return new WaitForSeconds(0.5f);
		mission1 = d4;
		StartMissionMessage (0.1f, mission1);
		StartCoroutine ("dialoge5"); 
	}

	IEnumerator dialoge5(){
		yield return new WaitForSeconds(t4);
		l = 0;
		missionTextMesh.gameObject.SetActive(false);
		missionTextMesh.text=string.Empty;
		yield return new WaitForSeconds(0.5f);
		mission1 = d5;
		StartMissionMessage (0.1f, mission1);
		StartCoroutine ("dialoge6"); 
	}

	IEnumerator dialoge6(){
		yield return new WaitForSeconds(t5);
		l = 0;
		missionTextMesh.gameObject.SetActive(false);
		missionTextMesh.text=string.Empty;
		yield return new WaitForSeconds(0.5f);
		mission1 = d6;
		StartMissionMessage (0.1f, mission1);
		StartCoroutine ("levelComplete"); 
	}

	IEnumerator levelComplete(){
		// Waits 9.5 seconds from when d6 starts typing, then hides the text's parent and asks
		// GameDialogs on the object tagged MainCamera to show success.
		yield return new WaitForSeconds(9.5f);
		missionTextMesh.transform.parent.gameObject.SetActive(false);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}

}
