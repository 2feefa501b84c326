using UnityEngine;

public class rotatingEnemy2 : MonoBehaviour {
	
	public Transform fan;
	
	public float side = 1;

	// Use this for initialization
	void Start () {
		
		
		// Random.Range with int arguments excludes the upper bound, so x is an int from -44 to 49.
		transform.position = new Vector3(Random.Range(-44,50),Random.Range(-193,-236),0);
		
		side = Random.Range(1,1.5f);
		
		
	}

	// Update is called once per frame
	void Update () {
		
		// Turns only at normal speed, so it stays still while the game is paused or a
		// level-complete message is shown.
		if(Time.timeScale==1){
			
			transform.Rotate(side,0,0);
			
			
		}
	
	}
}
