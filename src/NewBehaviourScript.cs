using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component adds no behaviour at runtime.
/// </summary>
public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	 
	
	// Update is called once per frame
	void Update () {
		
	}
}
