using UnityEngine;

public class riseMyBoss : MonoBehaviour {
	
	public GameObject boss;
	public int awakeTime;

	// Use this for initialization
	void Start () {
		
		
		if(boss ==null){
		
			Destroy(this);
			
		}
		
		// The value set in the Inspector is replaced: the boss always appears 90 seconds after
		// Start.
		awakeTime = 90;
		
		Invoke("riseBoss",awakeTime);
		
		transform.position = new Vector3(-16.41f,1.31f,11);
		
	}
	
	

	// Update is called once per frame
	void Update () {
	
	}
	
	void riseBoss(){
	
		Instantiate(boss);
	
	}
}
