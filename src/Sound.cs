using UnityEngine;

public class Sound : MonoBehaviour {
	public AudioListener AudioListener1;
	public AudioClip BackAudio;
	// Use this for initialization
	void Awake () {
		// Plays the attached AudioSource as soon as the object wakes.
		audio.Play();
	}
	
	// Update is called once per frame
	void Update () {}
}
