using UnityEngine;

public class startCountDown : MonoBehaviour {
	
	public Texture[] texs;
	
	private float count;
	
	public float speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Rounds the count to choose the texture, so texs needs at least 5 entries. Once count
		// reaches 3 it is set to 4 and the last texture is shown; then count, and the object with
		// it, grows every frame, and the object is destroyed after 1 second.
		count += speed*Time.deltaTime;
			
			if(count >=3 && speed != 0){
			
				speed =0;
				
				count =4;
				
			}
			
			renderer.material.mainTexture = texs[Mathf.RoundToInt(speed == 0 ? 4 : count)];
			
		
	if(speed == 0){
			transform.localScale =new Vector3(9+count,count,1+count);
				Destroy(gameObject,1);
				count *=1.5f;
				
			}
	
	}
}
