/*
 * Draws a buy button near the bottom of the screen that opens url when pressed.
 */
using UnityEngine;

public class buyFullEdition : MonoBehaviour {
	public Texture buyTex;
	public float[] resizes;
	public float[] dimensions;
	public GUISkin empty;

	public string url;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI () 
	{

		GUI.skin=empty;
		// Random.Range(0,10) gives 0 to 9, so the button is drawn on about 6 of every 10 GUI
		// passes.
		if (Random.Range (0, 10) > 5)
		{
			return;
		}

		// The button sits width/resizes[0] left of centre and resizes[1] pixels above the bottom.
		dimensions[0] = Screen.width/2-Screen.width/resizes[0] ;
		dimensions[1] = Screen.height-resizes[1];
		if (GUI.Button (new Rect (dimensions[0],dimensions[1],dimensions[2],dimensions[3]),buyTex))
		{
			Application.OpenURL (url);
		}	
		
	}
}
