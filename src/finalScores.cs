/*
 * Reads each level's saved score from level01 onward, shows it in scores[1] up, and shows their
 * sum.
 */
using UnityEngine;

public class finalScores : MonoBehaviour {
	public TextMesh[ ] scores;
	int finalScore=0;
	public bool isFree;
	int limit;
	
	void Start () 
	{
		// The full version lists seven levels with the total in scores[8]; the free version lists
		// two with the total in scores[3].
		if (!isFree) 
		{
			limit=7;
		}
		
		else 
		{
			limit=2;
		}
		
		for (int b=1; b<=limit; b++) 
		{
			finalScore+=PlayerPrefs.GetInt ("level0"+b);	
		
			scores[b].text=""+PlayerPrefs.GetInt ("level0"+b);
		}
		
		if (!isFree) 
		{
			scores[8].text=""+finalScore;
		}
		else 
		{
			scores[3].text=""+finalScore;

		}
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
