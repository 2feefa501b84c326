using UnityEngine;

public class Manager1 : MonoBehaviour {

	/// <summary>
	/// These static fields are shared across scenes and reset to zero or false on each launch.
	/// </summary>
	public static int PlaneNumber = 0;
	public static int PlaneNumberDup = 0;
	public static int VideoCounter = 0;
	public static bool ShowVideoOnStartOnly = false;


	// Use this for initialization
	void Start () {
	
	}

	 
	
	// Update is called once per frame
	void Update () {
		
	}
}
