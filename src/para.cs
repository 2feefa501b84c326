using UnityEngine;

public class para : MonoBehaviour {

	// Use this for initialization
	void Start () {
		int a = 3;
		int b = 5;
		
		
		Debug.Log("addition is "+ add(a,b,2));
	}
	
	/// <summary>
	/// This overload is the one Start calls; it ignores c and returns the product, so Start logs 15
	/// for 3 and 5, not 8.
	/// </summary>
	double add (int firstvalue, int secondvalue,int c){
		return firstvalue*secondvalue;
	}
	
	double add (int firstvalue, int secondvalue){
		return firstvalue+secondvalue;
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
}
