/*
 * Boss that cycles its material through textures, fires two random missiles from pos on a timer
 * and follows the player vertically in 0.1-unit steps. When health reaches zero it hides, loses
 * its collider, spawns a blast, and after two seconds removes itself, stops time and shows
 * gameWin.
 */
using UnityEngine;

public class bossScript : MonoBehaviour {
	//animation
	public Texture[] textures;
	public float animationSpeed;
	
	public Material animMaterial;
	public Transform pos;
	//bullets
	float i;
	public float[ ] times; 
	public GameObject[ ] missiles;
	GameObject player;
	Transform playerTransform;

	bool stopBullets;
	public GameObject gameWin;

	//health
	public int health=50;
	
	public GameObject bigBlast;
	
	bool blastOnce;

	// Use this for initialization
	void Start () 
	{
		player=GameObject.FindGameObjectWithTag ("Player");
		playerTransform=player.transform;
		// Objects whose name lacks boss stay invisible but still shoot and track the player.
		if (!gameObject.name.Contains ("boss"))
		{
			renderer.enabled=false;
		}
		InvokeRepeating ("shoot", times[0], times[1]);
	}

	void shoot () 
	{
		if (stopBullets) 
		{
			return;
		}
		Instantiate (missiles[Random.Range (0, missiles.Length)],pos.position, pos.rotation);
		Instantiate (missiles[Random.Range (0, missiles.Length)],pos.position, pos.rotation);
	}

	// Update is called once per frame
	void Update () 
	{
		//ANIMATION
		if (i>textures.Length-1) 
		{
			i=0;
		}
		// i rounds to the nearest frame: with 4 textures, i = 2.6 shows textures[3], and once i
		// passes 3 it wraps to 0.
		animMaterial.mainTexture=textures[Mathf.RoundToInt (i)];
		i+= animationSpeed*Time.deltaTime;
		//debugging
		DebugStreamer.message="speed is "+i;

		// blastOnce keeps the death sequence from repeating on later frames.
		if (health<=0 && !blastOnce)
		{
			Invoke ("afterDeath", 2);
			renderer.enabled=false;
			Destroy (collider);
			Instantiate (bigBlast, transform.position, transform.rotation);
			blastOnce=true;
			stopBullets=true;
		}
		
			// The 0.2 dead zone keeps the boss still while it is roughly level with the player.
			if (playerTransform.position.y -transform.position.y>0.2f) 
			{
				transform.Translate (0, 0.1f, 0);
			}
			else if (playerTransform.position.y -transform.position.y<-0.2f)
			{
				transform.Translate (0, -0.1f, 0);
			}
		
	}
	
	//after death

	void afterDeath () 
	{
		Destroy (gameObject);
		Time.timeScale=0;
		Instantiate (gameWin);
	}
	
}
