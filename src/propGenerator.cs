/*
 * Hides its own renderer and repeatedly spawns a random prefab from probs with its propsMove
 * enabled, first after times[0] seconds, then every times[1]*Time.deltaTime seconds as sampled at
 * Start.
 */
using UnityEngine;

public class propGenerator : MonoBehaviour {
	
	
	public bool isBack;
	
	public GameObject[] probs;
	
	public int[] times;
	
	
	public bool isTranslate;


	// Use this for initialization
	void Start () {
		renderer.enabled = false;
		
		InvokeRepeating("genNewProp",times[0],times[1]*Time.deltaTime);
		
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	void genNewProp(){
		
		GameObject g = Instantiate(probs[Random.Range(0,probs.Length)]) as GameObject;
		Vector3 v = g.transform.position;
		propsMove prop = g.GetComponent<propsMove>();
		
		prop.enabled = true;
		g.name = "frontsiDe";
		
			if(isBack){
			
			g.name = "backSide";
			
			// Back-side props sit 55 units further on z and move at a fifth of the speed.
			g.transform.position = new Vector3(v.x,v.y,v.z+55);
				
				prop.moveSpeed = prop.moveSpeed /5;
				
				
			}
			
			if(isTranslate){
			
	
				// Integer Random.Range excludes the max, so props drop 0 to 9 units.
				g.transform.Translate(Vector3.down*Random.Range(0,10));
				
			}
		
		
		
		
	}
}
