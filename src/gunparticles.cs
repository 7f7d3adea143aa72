/*
 * Spawns copies of the chunks prefab at the pose of the position object, about once a second, from
 * several near-identical MonoBehaviour classes. In each class, Update spawns a copy when the
 * static check flag is true, clears the flag, and starts particleStart3 by name; that coroutine
 * sets the flag back after one second. Because check and playerlife are static, every instance of
 * one class shares them, while different classes each keep their own pair. Some classes also carry
 * particleStart2 for a single delayed spawn and particleStart for a long series of spawns.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// gunparticles3 through gunparticles9 repeat the same fields and four methods; only the class
/// name, and so the set of statics, differs.
/// </summary>
public class gunparticles3 : MonoBehaviour {

	/// <summary>
	/// Prefab that is copied on each spawn.
	/// </summary>
	public GameObject chunks;
	public GameObject clone;
	/// <summary>
	/// Only this object's transform position and rotation are read, as the pose for every spawned
	/// copy.
	/// </summary>
	public GameObject position;
	/// <summary>
	/// Static like check, so one value per class; Start sets it to false.
	/// </summary>
	public static bool playerlife;
	/// <summary>
	/// Static gate for spawning: true means the next Update of any instance of this class may
	/// spawn.
	/// </summary>
	public static bool check = true;


	// Use this for initialization
	void Start () {
		// Every instance's Start sets the statics again, so they begin in a known state when a
		// scene loads, even though statics outlive the scene.
		check = true;
		playerlife = false; 
	}
	
	// Update is called once per frame
	void Update () {

		// With several instances of this class, the first one to run Update in a frame spawns and
		// clears the shared flag, so the others skip; the result is one spawn per class per cycle,
		// not one per instance.
		if(check == true)
		{
			// clone holds only the newest copy; earlier copies are no longer referenced from this
			// field.
			clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
			// The flag is cleared at once so the following frames skip spawning until the
			// coroutine sets it again.
			check = false;
			// Passing the name as a string makes Unity look up particleStart3 on this component.
			StartCoroutine ("particleStart3");
		}
		
	}
	
	/// <summary>
	/// Sets the spawn gate again after one second of scaled time. If Time.timeScale is 0 the wait
	/// does not end, so spawning pauses. Example: spawns happen near t = 0, 1 and 2 s, each a frame
	/// or so after the previous wait ends.
	/// </summary>
	IEnumerator particleStart3(){
		
		yield return new WaitForSeconds (1f);
		check = true;
	}

	/// <summary>
	/// Spawns a single copy 0.1 seconds after it starts, separate from the check gate.
	/// </summary>
	IEnumerator particleStart2(){
		
		yield return new WaitForSeconds (0.1f);
		clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
	}

	/// <summary>
	/// The loop runs for i = 0 through 100 inclusive, giving 101 spawns 0.5 s apart; the first
	/// comes at 0.5 s and the last at about 50.5 s.
	/// </summary>
	IEnumerator particleStart(){
		
		for(int i=0;i<=100;i++)
		{
			yield return new WaitForSeconds (0.5f);
			// Writes a line to the Unity console before each spawn.
			print ("fireeeeeee");
			clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
		}
	}
}
/// <summary>
/// Same behaviour as gunparticles3, with its own static check and playerlife.
/// </summary>
public class gunparticles4 : MonoBehaviour {
	
	public GameObject chunks;
	public GameObject clone;
	public GameObject position;
	public static bool playerlife;
	public static bool check = true;
	
	
	// Use this for initialization
	void Start () {
		check = true;
		playerlife = false; 
	}
	
	// Update is called once per frame
	void Update () {
		
		if(check == true)
		{
			clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
			check = false;
			StartCoroutine ("particleStart3");
		}
		
	}
	
	IEnumerator particleStart3(){
		
		yield return new WaitForSeconds (1f);
		check = true;
	}
	
	IEnumerator particleStart2(){
		
		yield return new WaitForSeconds (0.1f);
		clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
	}
	
	IEnumerator particleStart(){
		
		for(int i=0;i<=100;i++)
		{
			yield return new WaitForSeconds (0.5f);
			print ("fireeeeeee");
			clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
		}
	}
}

/// <summary>
/// Same behaviour as gunparticles3, with its own statics.
/// </summary>
public class gunparticles5 : MonoBehaviour {
	
	public GameObject chunks;
	public GameObject clone;
	public GameObject position;
	public static bool playerlife;
	public static bool check = true;
	
	
	// Use this for initialization
	void Start () {
		check = true;
		playerlife = false; 
	}
	
	// Update is called once per frame
	void Update () {
		
		if(check == true)
		{
			clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
			check = false;
			StartCoroutine ("particleStart3");
		}
		
	}
	
	IEnumerator particleStart3(){
		
		yield return new WaitForSeconds (1f);
		check = true;
	}
	
	IEnumerator particleStart2(){
		
		yield return new WaitForSeconds (0.1f);
		clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
	}
	
	IEnumerator particleStart(){
		
		for(int i=0;i<=100;i++)
		{
			yield return new WaitForSeconds (0.5f);
			print ("fireeeeeee");
			clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
		}
	}
}
/// <summary>
/// Same behaviour as gunparticles3, with its own statics.
/// </summary>
public class gunparticles6 : MonoBehaviour {
	
	public GameObject chunks;
	public GameObject clone;
	public GameObject position;
	public static bool playerlife;
	public static bool check = true;
	
	
	// Use this for initialization
	void Start () {
		check = true;
		playerlife = false; 
	}
	
	// Update is called once per frame
	void Update () {
		
		if(check == true)
		{
			clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
			check = false;
			StartCoroutine ("particleStart3");
		}
		
	}
	
	IEnumerator particleStart3(){
		
		yield return new WaitForSeconds (1f);
		check = true;
	}
	
	IEnumerator particleStart2(){
		
		yield return new WaitForSeconds (0.1f);
		clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
	}
	
	IEnumerator particleStart(){
		
		for(int i=0;i<=100;i++)
		{
			yield return new WaitForSeconds (0.5f);
			print ("fireeeeeee");
			clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
		}
	}
}

/// <summary>
/// Same behaviour as gunparticles3, with its own statics.
/// </summary>
public class gunparticles7 : MonoBehaviour {
	
	public GameObject chunks;
	public GameObject clone;
	public GameObject position;
	public static bool playerlife;
	public static bool check = true;
	
	
	// Use this for initialization
	void Start () {
		check = true;
		playerlife = false; 
	}
	
	// Update is called once per frame
	void Update () {
		
		if(check == true)
		{
			clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
			check = false;
			StartCoroutine ("particleStart3");
		}

	}
	
	IEnumerator particleStart3(){
		
		yield return new WaitForSeconds (1f);
		check = true;
	}
	
	IEnumerator particleStart2(){
		
		yield return new WaitForSeconds (0.1f);
		clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
	}
	
	IEnumerator particleStart(){
		
		for(int i=0;i<=100;i++)
		{
			yield return new WaitForSeconds (0.5f);
			print ("fireeeeeee");
			clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
		}
	}
}

/// <summary>
/// Same behaviour as gunparticles3, with its own statics.
/// </summary>
public class gunparticles8 : MonoBehaviour {
	
	public GameObject chunks;
	public GameObject clone;
	public GameObject position;
	public static bool playerlife;
	public static bool check = true;
	
	
	// Use this for initialization
	void Start () {
		check = true;
		playerlife = false; 
	}
	
	// Update is called once per frame
	void Update () {
		
		if(check == true)
		{
			clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
			check = false;
			StartCoroutine ("particleStart3");
		}
		
	}
	
	IEnumerator particleStart3(){
		
		yield return new WaitForSeconds (1f);
		check = true;
	}
	
	IEnumerator particleStart2(){
		
		yield return new WaitForSeconds (0.1f);
		clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
	}
	
	IEnumerator particleStart(){
		
		for(int i=0;i<=100;i++)
		{
			yield return new WaitForSeconds (0.5f);
			print ("fireeeeeee");
			clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
		}
	}
}

/// <summary>
/// Same behaviour as gunparticles3, with its own statics.
/// </summary>
public class gunparticles9 : MonoBehaviour {
	
	public GameObject chunks;
	public GameObject clone;
	public GameObject position;
	public static bool playerlife;
	public static bool check = true;
	
	
	// Use this for initialization
	void Start () {
		check = true;
		playerlife = false; 
	}
	
	// Update is called once per frame
	void Update () {
		
		if(check == true)
		{
			clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
			check = false;
			StartCoroutine ("particleStart3");
		}
	}
	
	IEnumerator particleStart3(){
		
		yield return new WaitForSeconds (1f);
		check = true;
	}
	
	IEnumerator particleStart2(){
		
		yield return new WaitForSeconds (0.1f);
		clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
	}
	
	IEnumerator particleStart(){
		
		for(int i=0;i<=100;i++)
		{
			yield return new WaitForSeconds (0.5f);
			print ("fireeeeeee");
			clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
		}
	}
}

/// <summary>
/// Keeps only the timed loop: spawn, clear check, and set it again after one second.
/// </summary>
public class gunparticles : MonoBehaviour {

	public GameObject chunks;
	public GameObject clone;
	public GameObject position;
	public static bool playerlife;
	public static bool check = true;


	// Use this for initialization
	void Start () {
		check = true;
		playerlife = false; 
	}
	
	// Update is called once per frame
	void Update () {

		if(check == true)
		{
			clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
			check = false;
			// particleStart3 is the only coroutine this class has, so the string lookup resolves
			// to it.
			StartCoroutine ("particleStart3");
		}
		
	}
	
	IEnumerator particleStart3(){
		
		yield return new WaitForSeconds (1f);
		check = true;
	}
}

/// <summary>
/// Same timed loop as gunparticles, with its own statics.
/// </summary>
public class gunparticles1 : MonoBehaviour {

	public GameObject chunks;
	public GameObject clone;
	public GameObject position;
	public static bool playerlife;
	public static bool check = true;


	// Use this for initialization
	void Start () {
		check = true;
		playerlife = false; 
	}
	
	// Update is called once per frame
	void Update () {

		if(check == true)
		{
			clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
			check = false;
			StartCoroutine ("particleStart3");
		}
		
	}
	
	IEnumerator particleStart3(){
		
		yield return new WaitForSeconds (1f);
		check = true;
	}
}

/// <summary>
/// Same timed loop as gunparticles, with its own statics.
/// </summary>
public class gunparticles2 : MonoBehaviour {

	public GameObject chunks;
	public GameObject clone;
	public GameObject position;
	public static bool playerlife;
	public static bool check = true;


	// Use this for initialization
	void Start () {
		check = true;
		playerlife = false; 
	}
	
	// Update is called once per frame
	void Update () {

		if(check == true)
		{
			clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
			check = false;
			StartCoroutine ("particleStart3");
		}
		
	}
	
	IEnumerator particleStart3(){
		
		yield return new WaitForSeconds (1f);
		check = true;
	}
}

/// <summary>
/// Same timed loop as gunparticles, with its own statics.
/// </summary>
public class gunparticles11 : MonoBehaviour {

	public GameObject chunks;
	public GameObject clone;
	public GameObject position;
	public static bool playerlife;
	public static bool check = true;


	// Use this for initialization
	void Start () {
		check = true;
		playerlife = false; 
	}
	
	// Update is called once per frame
	void Update () {

		if(check == true)
		{
			clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
			check = false;
			StartCoroutine ("particleStart3");
		}
		
	}
	
	IEnumerator particleStart3(){
		
		yield return new WaitForSeconds (1f);
		check = true;
	}
}
