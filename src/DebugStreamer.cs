using UnityEngine;

/// <summary>
/// Shows on screen the last debugging message that a script wrote.
/// </summary>
public class DebugStreamer : MonoBehaviour {
	public static string message = "";

	void OnGUI () {
		GUI.Label(new Rect(10, 10, Screen.width, 30), message);
	}
}
