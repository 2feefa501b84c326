using UnityEngine;

public class PAnelMovement : MonoBehaviour {
	
	Vector3 targetPosition = Vector3.zero;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Covers a tenth of the remaining gap each frame, so the speed follows frame rate.
		transform.position = Vector3.Lerp (transform.position, targetPosition, 0.1f);
		
	}
}
