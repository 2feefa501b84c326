/*
 * Enemy that flies forward at a slightly randomised speed, drifts toward the player's height,
 * sways on a sine wave and fires missiles on a timer. It is destroyed once health reaches zero.
 */
using UnityEngine;

public class enemyScripts : MonoBehaviour {
	public Transform gunPosition;
	public GameObject enemyMissile;

	public int[] times;
	public int health=2;
	
	public float moveSpeed;
	public float seekingSpeed;
	float swingCounter;
	
	public float upAndDowns=0.1f;
	// Use this for initialization
	void Start () 
	{
		InvokeRepeating ("shoot", times[0], times[1]);
		moveSpeed+= Random.Range (-0.1f,0.1f);
		// Enemies created more than one second after the level loads live only four seconds.
		if (Time.timeSinceLevelLoad>1) 
		{
			Destroy (gameObject,4);
			
		}
	}
	
	void shoot () 
	{
		GameObject temp=Instantiate (enemyMissile,gunPosition.position, gunPosition.rotation)  as GameObject;
		temp.name="enemyMissile";
		// The missile ignores collisions with its shooter, so it cannot hit it on spawn.
		Physics.IgnoreCollision (temp.collider, collider);
		Destroy (temp, 4);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (health<=0) 
		{
			Destroy (gameObject);
		}
		
		transform.Translate (Vector3.forward*moveSpeed*Time.deltaTime);
		
		if (transform.position.y<playerControl.playerPosition.y)
		{
			transform.Translate (0, seekingSpeed*Time.deltaTime, 0);
		}
		else if (transform.position.y>playerControl.playerPosition.y) 
		{
			transform.Translate (0, -seekingSpeed*Time.deltaTime, 0);
		}
		
		// swingCounter grows by 0.1 per frame, giving a sway period of about 63 frames; upAndDowns
		// divides the bob, so smaller values bob more.
		swingCounter+=0.1f;
		transform.Rotate (0, Mathf.Sin(swingCounter)/6, 0);
		transform.Translate (0, Mathf.Sin(-swingCounter)/upAndDowns, 0);
		
	}
}
