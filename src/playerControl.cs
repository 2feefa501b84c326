/*
 * Runs the player ship every frame. Update publishes its position, starts the loss sequence once
 * health reaches zero, keeps the ship inside a box set from the screen size, fires missiles and
 * adds a sine bob. Collisions lower health unless the shield is up. Pickups restore health or
 * start timed shield and power states, which Invoke later ends through shieldOff and powerOff.
 * OnGUI draws the life icons, the pause overlay and the game-over screen. Pausing sets
 * Time.timeScale to zero and the static isPause flag, and Resume and MainMenu restore time.
 */
using UnityEngine;

public class playerControl : MonoBehaviour
{
	public float speedUpDown;
	public float limit;
	public float limitx;
	public Vector3 initialPosition;
	public Transform gunPos;
	public GameObject missile;
	public float missDestroyTime;
	public float missileDelayTime;
	public Joystick joy;
	public GameObject effect;
	public GameObject effect2;
	float rotateCounter = 0.1f;
	public Renderer[] rs;
	public Texture pauseTexture;

	void shieldOff()
	{
		isShield = false;
		foreach (Transform container in shieldContainer)
			container.gameObject.active = false;
	}

	void powerOff()
	{
		isPower = false;
	}

	void Start()
	{
		// Screen pixels are used directly as world-unit bounds, so a 1300x750 screen gives limitx
		// 200 and limit 100.
		limitx = Screen.width / 6.5f;
		limit = Screen.height / 7.5f;
		
		print ("Width" + Screen.width / 2);
		initialPosition = transform.position;
		isShield = false;
		
		isPause = false;
		
		// shieldOff also deactivates every shield container, so the shield visuals start hidden.
		shieldOff();
	}

	public int health = 5;
	
	public static bool isPause = false;

	private bool isShield;
	public AudioClip pickUpSound;
	public AudioClip shootSound;
	public AudioClip tripleShootSound;
	public Transform[] shieldContainer;

	public GameObject ResumeButton;
	public GameObject MainMenuButton;
	
	
	Vector3 shieldPosition;

	private bool isLost;
	private bool justOnce;
	public GameObject lossObject;

	private bool isPower;

	public static Vector3 playerPosition;

	void loadHighScoresScene()
	{
		// Stores the score, and -1 under "highscore", before the high scores scene loads.
		PlayerPrefs.SetFloat("score", missileMove.score);
		PlayerPrefs.SetInt("highscore", -1);
		
		Application.LoadLevel("highScores");
	}

	void gameLoss()
	{

		isLost = true;
		
		// Hiding the renderers and moving the ship far up takes it out of view, and isLost makes
		// OnGUI draw only the game-over screen.
		foreach(Renderer rend in rs)
			rend.enabled = false;
		
		transform.position = new Vector3(0,2000,0);
		
	}

	void OnCollisionEnter(Collision inc)
	{
		 if(inc.gameObject.tag.Contains("nemy") || inc.gameObject.name == "enemyMissile" && !justOnce)
		{
			Destroy(inc.gameObject);
			if(!isShield)
			{
				// The hit effect is parented to the ship so it follows the ship's movement.
				health--;
				
				GameObject hitEffect = Instantiate(effect,transform.position,transform.rotation) as GameObject ;
				hitEffect.transform.parent = transform;
				print("hhhhhhhhhiiiiiiiiitttttttttttt");
			}
			// Clamping at zero keeps the life-icon loop and the loss check in Update working with
			// a non-negative count.
			if(health <= 0)
			{
				
				
				health = 0;
			}
		}
		else if(inc.collider.name.Contains("healthPickUp"))
		{
			// Health is capped at 5, its starting value.
			if(health < 5)
				health++;
			
			Destroy(inc.gameObject);
			audio.PlayOneShot(pickUpSound);
		}
		else if(inc.collider.name.Contains("shieldPickUp"))
		{
			audio.PlayOneShot(pickUpSound);
			foreach(Transform container in shieldContainer)
				container.gameObject.active = true;
			
			// Cancelling before invoking restarts the 15-second timer, so an earlier pickup's
			// timer cannot end a later shield early.
			CancelInvoke("shieldOff");
			Invoke("shieldOff",15.0f);
			isShield = true;
			Destroy(inc.gameObject);
		}
		else if(inc.collider.name.Contains("powerPickUp"))
		{
			audio.PlayOneShot(pickUpSound);
			isPower = true;
			// The same restart applies here, giving a fresh 10 seconds of triple shots.
			CancelInvoke("powerOff");
			Invoke("powerOff",10.0f);
			Destroy(inc.gameObject);
		}
	}

	float swingCounter;
	float missTime;
	void Update()
	{
		playerPosition = this.transform.position;
		// justOnce makes the loss sequence run once, and it also stops both firing paths.
		if(health <= 0 && !justOnce)
		{
		Invoke("gameLoss",3.0f);
			Invoke("loadHighScoresScene",2.5f);
			justOnce = true;
			StartCoroutine("gameLoss");
			Destroy(this.gameObject,3.0f);
			// Zero scale and a removed collider make the ship vanish and stop further collisions
			// until the delayed destroy.
			transform.localScale = Vector3.zero;
			Destroy(this.collider);
			
		}
		
		
		Vector3 pos = transform.position;
		
		// Each axis is corrected separately from the position read at the start of the frame.
		// Input, including the Escape pause, is read only on frames when x needed no clamping.
		if(pos.y < -limit)
		{
			transform.position = new Vector3(pos.x,-limit,initialPosition.z);
	}
		else if(pos.y > limit)
		{
			transform.position = new Vector3(pos.x,limit,initialPosition.z);
		}
		
		if(pos.x < -limitx)
		{
			transform.position = new Vector3(-limitx,pos.y,initialPosition.z);
		}
		else if(pos.x > limitx)
		{
			transform.position = new Vector3(limitx,pos.y,initialPosition.z);
		}
		else
		{
			takeInputs();
		}
		
		shootMissiles();
		
		if(Input.touchCount > 0)
		{
			foreach(Touch touch in Input.touches)
			{
				// Only touches on the right half of the screen fire. They share missTime with the
				// keyboard, so missileDelayTime applies across both.
				if(touch.position.x > Screen.width / 2 && !justOnce && Time.timeSinceLevelLoad - missTime > missileDelayTime)
				{
					missTime = Time.timeSinceLevelLoad;
					
					GameObject newMissile = Instantiate (missile, gunPos.position, gunPos.rotation) as GameObject ;
					Physics.IgnoreCollision(newMissile.collider,collider);
					Destroy(newMissile,missDestroyTime);
				}
			}
		}
		
		// The counter grows by 0.1 per frame, so the bob speed depends on frame rate.
		swingCounter += 0.1f;
		transform.Rotate(Mathf.Sin(swingCounter)/6f,0,0);
		transform.Translate(0,Mathf.Sin(-swingCounter)/5f,0);
	}

	void shootMissiles()
	{
		if(Input.GetKey (KeyCode.Space) && !justOnce && Time.timeSinceLevelLoad - missTime > missileDelayTime)
		{
			// Power mode fires three missiles, turning gunPos by 0, 1 and 2 degrees about z and
			// back, which spreads them slightly.
			int max = 3;
			if(!isPower)
				max = 1;
			for(int i = 0; i < max; i++)
			{
				gunPos.Rotate(0,0,i);
				missTime = Time.timeSinceLevelLoad;
				GameObject newMissile = Instantiate (missile, gunPos.position, gunPos.rotation) as GameObject ;
					
					if(isPower)
					{
						newMissile.renderer.material.color = Color.red;
						audio.PlayOneShot(tripleShootSound);
					}
					else
					{
						newMissile.renderer.material.color = Color.black;
						audio.PlayOneShot(shootSound);
					}

				Physics.IgnoreCollision(newMissile.collider,collider);
				Destroy(newMissile,missDestroyTime);
				
				gunPos.Rotate(0,0,-i);
			}
		}
	}

	void takeInputs()
	{
		//Move up and down
		if(Input.GetKey (KeyCode.W) || joy.position.y > 0.5f)
			transform.Translate(transform.up * speedUpDown * Time.deltaTime);	
		else if(Input.GetKey (KeyCode.S) || joy.position.y < -0.5f)
			transform.Translate(transform.up * -speedUpDown * Time.deltaTime);
		
		//Move left and right
		if(Input.GetKey (KeyCode.A) || joy.position.x < -0.7f)
			transform.Translate(transform.right * -speedUpDown * Time.deltaTime);
		else if(Input.GetKey (KeyCode.D) || joy.position.x > 0.7f)
			transform.Translate(transform.right * speedUpDown * Time.deltaTime);
		
		//Pause
		if(Input.GetKey(KeyCode.Escape))
		{
			// Pausing freezes physics and timers by setting the time scale to zero.
			isPause = true;
			Time.timeScale = 0;
		}
	}

	void Resume()
	{
		// Hides the buttons and restores normal time. OnGUI shows them again only if isPause is
		// set again.
		ResumeButton.SetActive(false);
		MainMenuButton.SetActive(false);
		Time.timeScale = 1.0f;
		isPause = false;
	}

	void MainMenu()
	{
		Chartboost.showInterstitial("default");
		MainMenuButton.SetActive(false);
		ResumeButton.SetActive(false);
		Time.timeScale = 1.0f;
		// The time scale is restored first because it is global and would stay zero in the loaded
		// scene.
		Application.LoadLevel(0);
	}

	public Texture lifeTexture;
	public Texture blackScreen;
	public Texture gameOverTexture;
	public float[] xyza;

	public GUISkin emptySkin;

	GameObject pause;
	
	void OnGUI()
	{
		GUI.skin = emptySkin;
		
		if(isLost == true)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),blackScreen);
			GUI.DrawTexture(new Rect(Screen.width/2 - 150,Screen.height/2 - 75,300,100),gameOverTexture);
			return;
		}
		
		// On narrow screens the x offset is forced, and otherwise it keeps its inspector value.
		// Icons run right to left: a 600-wide screen gives actual 100 and icon i at
		// 550-50i+xyza[0], 50 px square.
		if(Screen.width < 700)
			xyza[0] = -65 + -2.5f;
		xyza[1] = Screen.height/15;
		for(int i = 1; i <= health; i++)
		{
			int actual = Screen.width/6;
			GUI.DrawTexture(new Rect((Screen.width - i*actual/2) + xyza[0],xyza[1],actual/2,actual/2),lifeTexture,ScaleMode.StretchToFill,true,10.0f);
		}

		// The pause overlay appears on the next OnGUI call after Escape. While paused, this branch
		// re-activates the buttons on every call.
		if(Input.GetKeyDown(KeyCode.Escape) && isPause == false)
		{
			isPause = true;
			Time.timeScale = 0;
		}
		else

		if(isPause)
		{
			Chartboost.showInterstitial("default");
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),blackScreen);
			
			GUI.skin = null;
			ResumeButton.SetActive(true);
			MainMenuButton.SetActive(true);

			// These extra link buttons are drawn only in the editor.
			if(Application.isEditor)
			{
				if(GUI.Button(new Rect(Screen.width / 2 - 100,Screen.height/3+150,210,40),"Rate this Package"))
				Application.OpenURL("http://u3d.as/publisher/sample-publisher/2w9");
			
				if(GUI.Button(new Rect(Screen.width / 2 - 100,Screen.height/3+220,210,40),"Facebook Page"))
				   	Application.OpenURL("\thttps://www.facebook.com/SampleGamesStudio");
			}
		
		}
		else
		{
			if(GUI.Button(new Rect(Screen.width - Screen.width / 10,0,Screen.width / 10,Screen.width / 10),pauseTexture))
			{
				// The pause button acts only while time runs at more than half speed.
				if(Time.timeScale > 0.5f)
				{
					Time.timeScale = 0;
					isPause = true;
				}
			}
		}
	}
}
