/*
 * Names the object enemyMissile and moves it along its local right axis at moveSpeed units per
 * second.
 */
using UnityEngine;

public class enemyMissileMove : MonoBehaviour {

	// Use this for initialization
	public float moveSpeed =1.15f;
	void Start ()
	{
		gameObject.name="enemyMissile";
	}
	
	void Update () 
	{
		transform.Translate(Vector3.right*moveSpeed*Time.deltaTime);
	}
}
