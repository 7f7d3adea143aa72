/*
 * Turns every frame to face the Player-tagged object. Once each Hit_Body.ene1 to ene5 flag is
 * true, it destroys the object tagged t1 to t5 after 0.02 s.
 */
using UnityEngine;
public class s : MonoBehaviour {
	private Transform Target;
	/// <summary>
	/// Each flag makes its matching tag search and Destroy happen at most once.
	/// </summary>
	private bool t1Removed,t2Removed,t3Removed,t4Removed,t5Removed;

	// Use this for initialization
	void Start () 
	{
		Target = GameObject.FindGameObjectWithTag ("Player").transform;
	}

	// Update is called once per frame
	void Update () 
	{

		transform.LookAt (Target);
		
		if(Hit_Body.ene1==true&&t1Removed==false)
		{
			Destroy(GameObject.FindGameObjectWithTag ("t1"), 0.02f);
			t1Removed =true;
		}
		if(Hit_Body.ene2==true&&t2Removed==false)
		{
			Destroy(GameObject.FindGameObjectWithTag ("t2"), 0.02f);
			t2Removed =true;
		}
		if(Hit_Body.ene3==true&&t3Removed==false)
		{
			Destroy(GameObject.FindGameObjectWithTag ("t3"), 0.02f);
			t3Removed =true;
		}if(Hit_Body.ene4==true&&t4Removed==false)
		{
			Destroy(GameObject.FindGameObjectWithTag ("t4"), 0.02f);
			t4Removed =true;
		}
		if(Hit_Body.ene5==true&&t5Removed==false)
		{
			Destroy(GameObject.FindGameObjectWithTag ("t5"), 0.02f);
			t5Removed =true;
		}
	}
}
