/*
 * Shows a Chartboost interstitial on Awake, then on each left mouse press raycasts up to 500 units
 * from the main camera through the cursor and acts on the hit collider's name. Each branch resets
 * Time.timeScale to 1. Play unpauses and removes this object, restart and home load mainMenu, and
 * next and refresh load the following or the current level. Names are matched with Contains, so
 * one name can trigger several branches.
 */
using UnityEngine;

public class pauseControl : MonoBehaviour {
	
	public RaycastHit hit;

	// Use this for initialization
	void Awake () {
		
		
		Chartboost.showInterstitial("default");
	}



	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Mouse0)){
			
			control(Input.mousePosition);
		}
	}
	
	void control(Vector3 position){
	
		Ray ray = Camera.main.ScreenPointToRay(position);
		
		
		if(Physics.Raycast(ray,out hit,500)){
		
			if(hit.collider.name.Contains("play")){
				playerControl.isPause = false;
				
				Time.timeScale = 1;
				Destroy(this.gameObject);
			}
			
			
			
			if(hit.collider.name.Contains("restart")){
			
				Time.timeScale = 1;
				Application.LoadLevel("mainMenu");
				Destroy(gameObject);
				
			}
			
			
			
			if (hit.collider.name.Contains("home")){
				
				Time.timeScale = 1;
				
				Application.LoadLevel("mainMenu");
				
			}
			
			
			
			
			if(hit.collider.name.Contains("next")){
				
				Time.timeScale = 1f;
				
				nextLevel();
				
				
			}
			
			if(hit.collider.name.Contains("refresh")){
				
				Time.timeScale = 1f;
				DebugStreamer.message = "refresh is clicked";
				
				
				Application.LoadLevel(Application.loadedLevelName);
				
			}
		}
		
	}
	
	void nextLevel(){
		
	  	string levelPrefix = "level0";
		
		// Scenes level01 to level07 move to the next number, e.g. level03 loads level04; setting i
		// to 33 ends the loop.
		for(int i = 1; i <8;i++){
			
			if(Application.loadedLevelName.Contains(levelPrefix+i)){
		
				Application.LoadLevel(levelPrefix+(i+1));
				i = 33;
				
			}
				
		}
		
	}
	
}
