using UnityEngine;
public class s : MonoBehaviour {
	private Transform Target;
	private bool b,b2,b3,b4,b5;

	// Use this for initialization
	void Start () 
	{
		Target = GameObject.FindGameObjectWithTag ("Player").transform;
	}

	// Update is called once per frame
	void Update () 
	{

		transform.LookAt (Target);
		
		if(Hit_Body.ene1==true&&b==false)
		{
			Destroy(GameObject.FindGameObjectWithTag ("t1"), 0.02f);
			b =true;
		}
		if(Hit_Body.ene2==true&&b2==false)
		{
			Destroy(GameObject.FindGameObjectWithTag ("t2"), 0.02f);
			b2 =true;
		}
		if(Hit_Body.ene3==true&&b3==false)
		{
			Destroy(GameObject.FindGameObjectWithTag ("t3"), 0.02f);
			b3 =true;
		}if(Hit_Body.ene4==true&&b4==false)
		{
			Destroy(GameObject.FindGameObjectWithTag ("t4"), 0.02f);
			b4 =true;
		}
		if(Hit_Body.ene5==true&&b5==false)
		{
			Destroy(GameObject.FindGameObjectWithTag ("t5"), 0.02f);
			b5 =true;
		}
	}
}
