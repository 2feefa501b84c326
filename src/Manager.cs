/*
 * Writes 1 to the LocalNotificationController preference whenever that key is missing, then prints
 * its value in Awake and Start.
 */
using UnityEngine;

public class Manager : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		if(!PlayerPrefs.HasKey("LocalNotificationController"))
		PlayerPrefs.SetInt("LocalNotificationController",1);
		print("valdetix1"+PlayerPrefs.GetInt("LocalNotificationController"));
	}
	
	 void Start () {
		print("valdetix2"+PlayerPrefs.GetInt("LocalNotificationController"));
	}
	void Update () {
		
	}
}
