using UnityEngine;

public class OnDestroyFun : MonoBehaviour {
	public GameObject Blast1;
	// Use this for initialization
	void Start () {
	
	}
	 
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Spawns a Blast1 copy at this object's position and rotation when it is destroyed.
	/// </summary>
	void OnDestroy()
	{
		GameObject go = Instantiate(Blast1, transform.position,transform.rotation) as GameObject;
		go.transform.parent=transform.parent;
		Destroy(go,.5f);
		print("DESSSTTTRRROOOYYYEEEDDD");
	}
}
