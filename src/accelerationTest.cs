using UnityEngine;

public class accelerationTest : MonoBehaviour {

	public float speed=10f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 dir=Vector3.zero;
		
		// Tilt y drives x and tilt x drives z; lengths over 1 are clamped to 1.
		dir.x=-Input.acceleration.y;
		dir.z=Input.acceleration.x;
		
		if (dir.sqrMagnitude>1) 
		{
			dir.Normalize();
		}
		dir*=Time.deltaTime;
	
		guiText.text="direction is "+dir+ " origianl acceleration is "+Input.acceleration;
	}
	
	
}
