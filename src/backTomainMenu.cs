/*
 * Draws a textured back button, plays this object's audio when pressed and loads levelName one
 * second later.
 */
using UnityEngine;

public class backTomainMenu : MonoBehaviour {
	public GUISkin skin;
	public float[] resize;
	public Texture back;
	public string levelName;
	
	
	void Start () {}

	void Update () {
	}
	
	void OnGUI () {
		
		GUI.skin=skin;
		
		// resize[0] and resize[1] divide the screen size to set the offset from the right and
		// bottom edges; resize[2] and resize[3] are width and height.
		if (GUI.Button (new Rect (Screen.width - (Screen.width/resize[0]),Screen.height - (Screen.height/resize[1]),resize[2],resize[3]), back))
		{
			audio.Play ();
			Invoke ("loadLevel", 1);
		}
	}
	void loadLevel () {Application.LoadLevel (levelName);}
}
