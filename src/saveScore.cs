/*
 * Saves the rounded missileMove.score under the level's name and adds 11 to levelScore.
 */
using UnityEngine;

public class saveScore : MonoBehaviour {
	void Start () {
		PlayerPrefs.SetInt (Application.loadedLevelName,Mathf.RoundToInt(missileMove.score));
		PlayerPrefs.SetInt ("levelScore",PlayerPrefs.GetInt ("levelScore")+11);

	}
	
	void Update () {
		
	}
}
