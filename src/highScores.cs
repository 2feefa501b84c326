/*
 * Score screen that shows the current and best score, posts the best score under a name to an
 * online leaderboard, and lists that leaderboard in a scroll view. Awake counts visits and shows
 * ads. Start stores any new best score and picks list or post mode. OnGUI either draws the post
 * form or fetches the board and draws its pipe-separated rows.
 */
using UnityEngine;
using System.Collections;

public class highScores : MonoBehaviour {
	
	private string PRIVATEURL= "http://dreamlo.com/lb/YOUR_DREAMLO_PRIVATE_CODE";
	
	private string PUBLICURL="http://dreamlo.com/lb/YOUR_DREAMLO_PUBLIC_CODE";
	
	private string highScoresString=string.Empty;
	
	public Vector2 scrollPosition = Vector2.zero;
	
	public string playerName="Enter Your Name";

	public GameObject PlayButton;
	public Texture PostScoreTexture;
	public GameObject Back;
	float cScore;
	float bScore;
	
	public GUISkin skin1;

	void Awake ()
	{
		Manager1.VideoCounter++;
		print ("videoCounter"+Manager1.VideoCounter);
		
		AdColony.OnVideoFinished = OnVideoFinished;
		AdColony.Configure ("1.0", "YOUR_ADCOLONY_APP_ID", new string[]{"YOUR_ADCOLONY_ZONE_ID"});
		
		
		// Every fifth visit tries an AdColony video, whose finish shows a Chartboost interstitial;
		// all other visits show the interstitial directly.
		if (Manager1.VideoCounter%5==0) 
		{
			if (AdColony.IsVideoAvailable ("YOUR_ADCOLONY_ZONE_ID"))
			{
				Debug.Log ("Play AdColony Video");
				AdColony.ShowVideoAd ("YOUR_ADCOLONY_ZONE_ID");
			}
		}
		
		else
		{
			Chartboost.showInterstitial ("default");
		}
		
				
		AdMob.createBanner ( AdMobBanner.SmartBanner, AdMobLocation.BottomLeft );
		
	
	}

	IEnumerator AddScoreWithPipe () 
	{		
		// Posts the rounded best score, not the current one, with the name URL-escaped; the reply
		// replaces the list text.
		WWW www= new WWW (PRIVATEURL+"/add-pipe/"+WWW.EscapeURL (playerName) +"/"+Mathf.RoundToInt (bScore));
		yield return www;
		highScoresString=www.text;
		
	}
	
	IEnumerator GetScores () 
	{
		WWW www= new WWW (PUBLICURL+"/pipe");
		yield return www;
		highScoresString=www.text;
	}
	
	
	/// <summary>
	/// Strips slashes and pipes, which would break the URL path and the pipe-separated rows.
	/// </summary>
	string Clean (string s) 
	{
		s=s.Replace ("/", string.Empty);
		s=s.Replace ("|", string.Empty);
		
		return s;
	}
	
	
	void PlayButtonClicked () {
		Application.LoadLevel (1);
	}
	
	public GUIText currentScore;
	public GUIText bestScore;
	
	void Start () 
	{
		// A positive highscore key opens straight in list mode and clears the score texts.
		if (PlayerPrefs.GetInt ("highscore")>0)
		{
			submitScore=true;
			currentScore.text=string.Empty;
			bestScore.text=string.Empty;
		}
		else
		{
			submitScore=false;
		}
		cScore=PlayerPrefs.GetFloat ("score");
		bScore= PlayerPrefs.GetFloat ("bestScore");
		// The new best is saved before display, so after a record the current and best values
		// match.
		if (cScore>bScore) 
		{
			PlayerPrefs.SetFloat ("bestScore",cScore);
		}
		
		bScore=PlayerPrefs.GetFloat ("bestScore");
		currentScore.text=" Score         : "+Mathf.RoundToInt (cScore);
		bestScore.text=" Best Score : "+Mathf.RoundToInt (bScore);
		
		playerName=SystemInfo.deviceName;		
	}
	

	void Update () 
	{
		if (Input.GetKey (KeyCode.Escape)) {Application.Quit ();}	
	}
	
	bool submitScore;
	
	void OnGUI () 
	{
		GUI.skin=skin1;

		if (submitScore)
		{
			currentScore.text=string.Empty;
			bestScore.text=string.Empty;
			GUI.Box( new Rect (Screen.width/4,Screen.height/5,Screen.width/2,Screen.height/1.8f),"HighScores");
			scrollPosition = GUI.BeginScrollView(new Rect(Screen.width/4,Screen.height/4,
			                                              Screen.width/2,Screen.height/2),scrollPosition, new Rect (0, 0, 0, Screen.height));
			int i=0;
			// A reply under 50 characters counts as not loaded, so the fetch restarts on every GUI
			// pass until a longer reply arrives.
			if (highScoresString.Length<50)
			{
				StartCoroutine ("GetScores");
				GUI.Label (new Rect (Screen.width/9,30*i, Screen.width/2, 30), "Getting Data....plz wait");
			} 	
			
			string[] scores=highScoresString.Split (new char[]{'\n'}, System.StringSplitOptions.RemoveEmptyEntries);
			foreach (string s  in scores)
			{
				// Each row shows its first field as the name and its second, if any, as the score,
				// 30 pixels per row.
				string[] info=s.Split (new char[]{'|'}, System.StringSplitOptions.RemoveEmptyEntries);
				GUI.Label (new Rect (Screen.width/9,30*i, Screen.width/2, 30),info[0]);
				GUI.Label (new Rect (Screen.width/3,30*i, Screen.width/2, 30),info.Length>1 ? info[1] : string.Empty);
				i++;
			}
			
			GUI.EndScrollView();
		}
		
		else 
		{
			
			GUI.backgroundColor=Color.blue;
			GUI.contentColor=Color.white;
	
			// The name field accepts at most 25 characters.
			playerName=GUI.TextField (new Rect (10, Screen.height -90, 200, 20),playerName, 25);
			if (GUI.Button (new Rect (10, Screen.height -40, 200,40), "Post Score   "+Mathf.RoundToInt (bScore)))
			{

				// The view switches to list mode at once, and the post's reply then fills the
				// list.
				submitScore=true;
				currentScore.text=string.Empty;
				bestScore.text=string.Empty;
				StartCoroutine (AddScoreWithPipe());
			}
			
			PlayButton.SetActive (true);
		}
		
	}
 void BackButtonClicked ()
	{
		Application.LoadLevel (0);
	}
	
	/* Advertisement stuff 
	 */
	
	
	void OnVideoFinished (bool ad_was_shown)
	{
		// A Chartboost interstitial follows every finished video, whether or not the ad was shown.
		Chartboost.showInterstitial ("default");
		Debug.Log ("On Video Finished");
	}
}
