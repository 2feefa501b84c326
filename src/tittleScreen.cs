using UnityEngine;

public class tittleScreen : MonoBehaviour {
	public int levelId = 1;
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("levelScore", 10000);
		// Stretches the GUI texture over the whole screen, measured in pixels.
		guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		// Loads the level after 9 seconds if no click came first.
		Invoke("loadLevel", 9);
	}

	void loadLevel()
	{
		Application.LoadLevel(levelId);
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Mouse0)) {
			Application.LoadLevel (levelId);
		}
	}
}
