using UnityEngine;

public class bossshurikenMissile : MonoBehaviour {


	public float speed;
	// Use this for initialization
	void Start () {
		Destroy (gameObject, 10);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Moves speed units per frame, unscaled by deltaTime.
		transform.Translate (Vector3.right*speed);
	}

}
