using UnityEngine;

public class fanRotate : MonoBehaviour {
	public Vector3 directionSpeed;
	
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!gameObject.active)
		{
			gameObject.active=true;
		}
		// Rotates by directionSpeed degrees every frame, regardless of frame rate.
		transform.Rotate (directionSpeed);
	}
}
