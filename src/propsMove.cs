/*
 * Moves a prop along local right at moveSpeed and destroys it after 55 s; the first Player hit
 * plays its sound, hides it and removes it a second later, and justTime blocks repeats.
 */
using UnityEngine;

public class propsMove : MonoBehaviour {
	
	private bool justTime;
	
	public float  moveSpeed = -1;

	// Use this for initialization
	void Start () {
		Destroy(gameObject,55);
	}

	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.right * moveSpeed*Time.deltaTime);
	}
	
	void OnCollisionEnter(Collision c){
		
				
				if(c.gameObject.tag == "Player" && !justTime){
					
					
					audio.Play();
					
					renderer.enabled = false;
					
					Invoke("removeProp",1);
					
					justTime = true;
				}
			
	}
	
	
	void removeProp(){
		
		Destroy(gameObject);
	}

}
