/*
 * Drops the enemy at a random position, then each frame at normal time scale tilts it by a random
 * rate and spins its fan.
 */
using UnityEngine;

public class RotatingEnemy : MonoBehaviour {
	
	public Transform  fan;
	public float side = -2;
	
	void Start () {
		transform.position = new Vector3 (Random.Range (-41, 98), Random.Range (74, 150), 0);
		side = Random.Range (-1, -1.5f);
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale==1) 
		{
			transform.Rotate (side, 0, 0);
			fan.Rotate (0, 0, 22);
		}
	}
}
