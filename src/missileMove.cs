/*
 * Moves a missile along its local right axis at moveSpeed and destroys it after 3 seconds unless a
 * hit removes it sooner. OnCollisionEnter sorts hits by the other object's tag or name. Boss and
 * enemy hits decrement the health on that object's component, a rotatingEnemy hit destroys the
 * parent of what it hit, and an object named enemyMissile is destroyed. Each of these hits spawns
 * an effect that lasts half a second, and enemy and enemy-missile hits also schedule
 * setCameraToNormal 0.7 s later.
 */
using UnityEngine;

public class missileMove : MonoBehaviour {
	
	
		/// <summary>
		/// Shared by every missile and by scoreDisplay, which resets it, adds time-based points and
		/// shows it.
		/// </summary>
		public static float score;
		
		public float  moveSpeed;
		public GameObject effect;
		public GameObject effect2;
		public GameObject effect3;
		public GameObject effect4;
	
		// Use this for initialization
		void Start () {
			gameObject.name = "PLayerMissile";
			Destroy(gameObject,3);
		}
	
		// Update is called once per frame
		void Update () {
			transform.Translate(Vector3.right *moveSpeed *Time.deltaTime);
		}
	
		void OnCollisionEnter(Collision c){
			
			            
			
			if(c.gameObject.tag =="boss"){
				
				bossScript b = c.gameObject.GetComponent<bossScript>();
				
					b.health--;
				 
				GameObject e1 =Instantiate(effect,transform.position,Quaternion.identity)as GameObject;
				
				Destroy(e1,0.5f);
				
				Destroy(gameObject);
				
			}
			
		
			
			// Checked even after a boss hit, since Destroy only takes effect at the end of the
			// frame.
			if (c.gameObject.tag =="enemy"){
				
				enemyScripts e = c.gameObject.GetComponent<enemyScripts>();
				
				e.health--;
				
				// Hidden and out of play, it lives on until its camera reset has run.
				collider.enabled = false;
				renderer.enabled = false;
				Destroy(gameObject, 1);
				
				score+=100;
				
				DebugStreamer.message = "score is "+score;
				
				GameObject e1 =Instantiate(effect,c.transform.position,transform.rotation)as GameObject;
				
				e1.transform.parent = c.gameObject.transform;
				
					Destroy(e1,0.5f);
					
				Invoke("setCameraToNormal",0.7f);
				
			}else if(c.gameObject.tag == "rotatingEnemy"){
				
				Destroy(gameObject);
				
				score +=100;
				
				Destroy(c.transform.parent.gameObject);
				
				GameObject e= Instantiate(effect3,transform.position,transform.rotation)as GameObject;
				
				Destroy(e,0.5f);
				print("Rotatingeennneeemmmmyy");
				
			}else if(c.gameObject.name == "enemyMissile"){
				
				Destroy(c.gameObject);
				
				collider.enabled = false;
				renderer.enabled = false;
				Destroy(gameObject, 1);
				
				GameObject e = Instantiate(effect2,transform.position,transform.rotation)as GameObject;
				
				Destroy(e,0.5f);
				
				Invoke("setCameraToNormal",0.7f);
				
				
				
			}
			
		}
		
		void setCameraToNormal(){
		
			Camera.main.transform.position = new Vector3(0,0,-800);
		}
	
}
