/*
 * Spawns random enemy and pickup prefabs on two repeating timers, each at a random height within
 * three units of the player, and destroys each one after destroyAfterSeconds. Start finds the
 * tagged player if none is assigned, and both spawners share the pos field.
 */
using UnityEngine;

public class subEnemyGenerator : MonoBehaviour {
	public GameObject player;
	private Transform playerTrans;

	public GameObject[] subEnemy;
	public GameObject[] pickUps;
	Vector3 pos; 
	public float[] times;
	public float[] pickUpTimes;
	private float lastTime = 0f;
		
	public float destroyAfterSeconds = 8e18f;		

	void Start () {
		print ("hgjhgj"+subEnemy.Length);
		pos = transform.position;
		// Index 0 is the first delay and index 1 the repeat interval, in seconds.
		InvokeRepeating("genNewEnemy", times[0], times[1]);
		InvokeRepeating("generatePickUpItems", pickUpTimes[0], pickUpTimes[1]);

		if (!player)
		{
			player = GameObject.FindGameObjectWithTag("Player");
		}
		playerTrans = player.transform;
	}//start function ends
	
	void genNewEnemy()
	{
		{
			
			pos = transform.position;
			pos.y = UnityEngine.Random.Range(playerTrans.position.y-3, playerTrans.position.y+3);
			GameObject newObject = Instantiate(subEnemy[UnityEngine.Random.Range (0,subEnemy.Length)] , pos, transform.rotation) as GameObject;
			Destroy (newObject, destroyAfterSeconds);

			Debug.Log ("new enemy is generated");
		}

	}//genNewEnemy function ends
	
	void generatePickUpItems()
	{
		// Pickups use a fixed x of 134 and z of 0, unlike enemies, which start from this object's
		// position.
		pos = Vector3.right;
		pos*=(134);
		pos.y = UnityEngine.Random.Range(playerTrans.position.y-3, playerTrans.position.y+3);
		GameObject newObject = Instantiate(pickUps[UnityEngine.Random.Range (0,pickUps.Length)] , pos, transform.rotation) as GameObject;
		Destroy (newObject, destroyAfterSeconds);
		Debug.Log ("pickUpsCreated");
	}
}//subEnemyGenerator class ends
