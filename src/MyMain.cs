/*
 * Keeps the screen awake and plays one AdColony video per session. Update plays a video once one
 * is available, and the static Manager1.ShowVideoOnStartOnly flag then stops both further plays
 * and re-configuring in Awake.
 */
using UnityEngine;

public class MyMain : MonoBehaviour {

	public static bool Videobool = false;

	// Use this for initialization
	void Awake () {
		// -1 is Unity's NeverSleep value, so the screen never dims.
		Screen.sleepTimeout = -1;
		print("Manager1.ShowVideoOnStartOnly"+Manager1.ShowVideoOnStartOnly);
		if(!Manager1.ShowVideoOnStartOnly)
		{
			Initialize();
		}
	}

	void OnVideoFinished (bool ad_was_shown)
	{
		Chartboost.showInterstitial("default");
		Debug.Log ("On Video Finished");
	}

	void Start () {
		Chartboost.showInterstitial("default");
	}

	public void waitForVideoAd(){


	}
	// Update is called once per frame
	void Update () {

		
		 if (AdColony.IsVideoAvailable("ADCOLONY_ZONE_ID") && !Manager1.ShowVideoOnStartOnly)
		{
		PlayAVideo("ADCOLONY_ZONE_ID");
		}

	}
	
	public void Initialize ()
	{
		AdColony.OnVideoFinished = OnVideoFinished;
		AdColony.Configure("1.0","ADCOLONY_APP_ID",new string[]{"ADCOLONY_ZONE_ID"});
	}
	
	public void PlayAVideo(string zoneID) 
	{
		if (AdColony.IsVideoAvailable(zoneID))
		{
			Debug.Log("Play AdColony Video");
			// The flag is set before showing, so the next Update does not request the video again.
			Manager1.ShowVideoOnStartOnly=true;
			AdColony.ShowVideoAd(zoneID);
		}
		else Debug.Log("Video Not Available");
	}

}
