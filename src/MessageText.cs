/*
 * Shows a mission line one word at a time on a TextMesh, with a typewriter sound per word, then
 * hides it; each word replaces the previous one rather than adding to it.
 */
using UnityEngine;
using System.Collections;

public class MessageText : MonoBehaviour {
	
	public TextMesh TM;
    private string[] Message;
    private int counter;
	public AudioClip typeWriterSound;
	
	private string mission2 = "Criminal is Breaking Out his Gang Members";
    
	private void Start ()
    {
	    Message = new string[]{"Criminal","is","Breaking","Out","his","Gang","Members "};
        StartCoroutine("WriteText");
	
	}
	
	// Update is called once per frame
	private void Update () {
	}
	
	/// <summary>
	/// Each run waits 0.1 s, shows Message[counter] and starts a new copy of itself. With seven
	/// words, the last appears at about 0.7 s, and the eighth run waits 2 s more before hiding TM's
	/// object at about 2.8 s.
	/// </summary>
	IEnumerator WriteText(){
			
	yield return new WaitForSeconds(0.1f);
		
	if(counter < Message.Length)
		{
			TM.text = Message[counter];
			counter++;
			GetComponent<AudioSource>().PlayOneShot(typeWriterSound);
		     Debug.Log("writing text");	
			StartCoroutine("WriteText");
		}
	else{
		
        yield return new WaitForSeconds(2f);
       
		StopCoroutine("WriteText");
		TM.gameObject.SetActive(false);
	    }
	}
}
