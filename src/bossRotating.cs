/*
 * Boss turret that spins about direction, flips its spin every five seconds and fires two random
 * missiles, one from each of pos[0] and pos[1], on a timer. Each player missile hit costs one
 * health, and at zero the boss blasts, hides and, two seconds later, removes itself, freezes time
 * and shows gameWin.
 */
using UnityEngine;

public class bossRotating : MonoBehaviour {

	int reverse=1;
	
	public Vector3 direction;
	public float speed;
	public Transform[ ] pos;
	float i;
	public float[ ] times; 
	public GameObject[ ] missiles;
	bool stopBullets;	
	
	public int health=50;
	public GameObject bigBlast;
	
	bool blastOver;
	//spawning
	public GameObject gameWin;
	public GameObject effect;

	// Use this for initialization
	void Start () 
	{
		InvokeRepeating ("reverseIT",5, 5);
		// times[0] is the delay before the first volley and times[1] the gap between volleys.
		InvokeRepeating ("shoot", times[0], times[1]);
	}

	void shoot () 
	{
		if (stopBullets) 
		{
			return;
		}
		GameObject temp=Instantiate (missiles[Random.Range (0, missiles.Length)],pos[0].position, pos[0].rotation)  as GameObject;
		// Clones get the fixed name enemyMissile instead of the prefab's clone name.
		temp.name="enemyMissile";
		
		temp=Instantiate (missiles[Random.Range (0, missiles.Length)],pos[1].position, pos[1].rotation)  as GameObject;
		temp.name="enemyMissile";
	}
	
	void reverseIT () 
	{
		speed*=-1;
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		//turretspeed
		speed+=0.8f;
		
		transform.Rotate (direction*speed*Time.deltaTime);
		
		
		if (health<=0)
		{
			// This block runs every frame after death, so blastOver keeps the blast and the
			// delayed afterDeath to a single run.
			if (!blastOver) 
			{
				Instantiate (bigBlast, transform.position,Quaternion.identity);
				Invoke ("afterDeath", 2);
			}
			blastOver=true;
			renderer.enabled=false;
			stopBullets=true;
		}
	}
	
	//after death

	void afterDeath () 
	{
		Destroy (gameObject);
		Time.timeScale=0;
		Instantiate (gameWin);
	}
	
	void OnCollisionEnter  (Collision c)
	{
		// Only objects named exactly PLayerMissile count as hits; the spark effect is removed
		// after half a second.
		if (c.gameObject.name=="PLayerMissile")
		{
			Transform playerMissile=c.gameObject.transform;	
			health--;
			GameObject temp=Instantiate (effect, playerMissile.position, playerMissile.rotation) as GameObject;
			
			
			Destroy (temp,0.5f);
			Destroy (c.gameObject);
		}
	}
}
