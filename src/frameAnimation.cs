using UnityEngine;

public class frameAnimation : MonoBehaviour {
	public Texture[] frames;
	public float speed;
	
	public float i;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (i>frames.Length-1) 
		{
			i=0;
		}
		// The reset above keeps the RoundToInt result within 0 to frames.Length-1.
		renderer.material.mainTexture=frames[Mathf.RoundToInt (i)];
		i+= speed*Time.deltaTime;
	}
}
