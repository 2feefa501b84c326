/*
 * Shows the shared missileMove.score in a GUIText and uses it to drive level progression. Start
 * resets the score and places the text, with a smaller font on screens narrower than 700 pixels.
 * Update adds 2 points per second, pads the rounded value with zeros and, as the score enters each
 * band from 2000 to 24000, shows a level-complete label once and starts the matching pause
 * coroutine. Each coroutine nearly freezes time, waits, restores it and activates the next
 * background among Back1 to Back8.
 */
using UnityEngine;
using System.Collections;

public class scoreDisplay : MonoBehaviour {
	
	/// <summary>
	/// Stage backgrounds; each pause coroutine leaves exactly one active, Back2 after level 1
	/// through Back8 after level 7.
	/// </summary>
	public GameObject Back1;
	
	public GameObject Back2;
	
	public GameObject Back3;
	
	public GameObject Back4;
	
	public GameObject Back5;
	
	public GameObject Back6;
	
	public GameObject Back7;
	
	public GameObject Back8;
	public UILabel LevelCompleteLabel;
	
	/// <summary>
	/// One flag per level, set the first frame the score is in that level's band so the label and
	/// coroutine start only once; nothing in this class clears them.
	/// </summary>
	private bool Control1;
	
	
	private bool Control2;
	
	private bool Control3;
	
	private bool Control4;
	
	private bool Control5;
	
	private bool Control6;
	
	private bool Control7;
	
	public Font smallFont;
	
	public Material smallMaterial;
	

	// Use this for initialization
	void Start () {
		// Narrow screens get a smaller font, material and pixel offset.
		if(Screen.width < 700)
			{
		transform.position = new Vector3(0.22f, 0.999f, 0);
		guiText.font = smallFont;
		guiText.material = smallMaterial;
		
		guiText.pixelOffset = new Vector2(-8.21f,-29.54f);
			}
		missileMove.score =0;
		transform.position = new Vector3(0.1f,0.9f,0);
	}
	
	// Update is called once per frame
	void Update () {
		 
		// Time points scale with Time.timeScale, so they almost stop while a pause coroutine runs;
		// missileMove adds 100 per kill on top.
		missileMove.score += Time.deltaTime*2;
		
		int i = Mathf.RoundToInt(missileMove.score);
		
		
		// Pads to five digits, e.g. 42 becomes 00042 and 1234 becomes 01234; from 10000 up a
		// single zero is still added, so 12000 shows as 012000.
		if(i >999){
		
			guiText.text = "0"+i;
			
		}else if(i >99){
			
			guiText.text = "00"+i;
			
		}else if (i > 9){
		
			guiText.text = "000"+i;
			
		}else if (i == 9){
			
			guiText.text = "0000"+i;
			
		}else if ( i < 9){
			
			guiText.text = "0000"+i;
			
		}else{
			
			guiText.text = ""+i;
			
		}
		
		
		// Level 1 spans 2000 to 5999 and later levels span 3000 points each, e.g. a score of 6000
		// first sets Control2 and shows Level 2 Completed.
		if(i>=2000 && i <6000){
			
			if(!Control1){
				Control1 = true;
			
			print("valdetix");
				


			LevelCompleteLabel.enabled = true;
				
			LevelCompleteLabel.text ="Level 1 Completed";

				StartCoroutine(pause1(2.5f));
			}
			
		}
		else if(i>=6000 && i <9000){
			if (!Control2){
				
				Control2 = true;
			print("valdetix");
				


			LevelCompleteLabel.enabled = true;
			LevelCompleteLabel.text ="Level 2 Completed";

				StartCoroutine(pause2(2.5f));
				
				
			}
						
		}
		
		
		
		// Begins a separate if chain, so levels 3 to 7 are tested independently of levels 1 and 2.
		if(i>=9000 && i <12000){
			
			// Outside the flag check, so this logs on every frame while the score is between 9000
			// and 11999.
			print("Level 3 Completed");
			
		 if(!Control3){
				Control3 = true;
			print("valdetix");
				print("Level 3 Completed");


			LevelCompleteLabel.enabled = true;
			LevelCompleteLabel.text ="Level 3 Completed";

						StartCoroutine(pause3(2.5f));

			}
			
			
		}
		else if(i>=12000 && i <15000){
			
			if(!Control4){
				
				Control4 = true;
			print("Level 4 Completed");
			print("valdetix");
				


			LevelCompleteLabel.enabled = true;
			LevelCompleteLabel.text ="Level 4 Completed";

						StartCoroutine(pause4(2.5f));
				
				
			}
			
			
		}else if(i>=15000 && i <18000){
			
			
			if(!Control5){
				Control5 = true;
			
			print("valdetix");
			
			print("Level 5 Completed");


			LevelCompleteLabel.enabled = true;
				
			LevelCompleteLabel.text ="Level 5 Completed";

	StartCoroutine(pause5(2.5f));

				
			}
			
			
		}else if(i>=18000 && i <21000){
			if(!Control6){
				
				Control6 = true;
		print("Level 6 Completed");
			print("valdetix");
				


			LevelCompleteLabel.enabled = true;
			LevelCompleteLabel.text ="Level 6 Completed";

						StartCoroutine(pause6(2.5f));

			}
			
			
		}else if(i>=21000 && i <24000){
			
			if(!Control7){
				
				Control7 = true;
		print("Level 7 Completed");
			print("valdetix");
				


			LevelCompleteLabel.enabled = true;
				
			LevelCompleteLabel.text ="Level 7 Completed";

					StartCoroutine(pause7(2.5f));
			}
						
		}
	
		
	}
	
	
	/// <summary>
	/// Sets timeScale near zero, then waits time*timeScale scaled seconds: for 2.5 that is 2.5e-6
	/// scaled seconds, about 2.5 real seconds because scaled time runs a millionth as fast.
	/// </summary>
	IEnumerator pause1(float time){
		 Time.timeScale = 0.000001f;
		yield return new WaitForSeconds(time * Time.timeScale);
		  Time.timeScale = 1;
		LevelCompleteLabel.enabled = false;
		
		Back1.SetActive(false);
		
		Back2.SetActive(true);
		
		Back3.SetActive(false);
		
		Back4.SetActive(false);
		
		Back5.SetActive(false);
		
		Back6.SetActive(false);
		
		Back7.SetActive(false);
		
		Back8.SetActive(false);
		
		
	}
	/// <summary>
	/// Same as pause1 but activates Back3; pause3 to pause7 follow the same pattern, each moving
	/// one background further.
	/// </summary>
	IEnumerator pause2(float time){
		 Time.timeScale = 0.000001f;
		yield return new WaitForSeconds(time * Time.timeScale);
		  Time.timeScale = 1;
		  LevelCompleteLabel.enabled = false;
		
		Back1.SetActive(false);
		
		Back2.SetActive(false);
		
		Back3.SetActive(true);
		
		Back4.SetActive(false);
		
		Back5.SetActive(false);
		
		Back6.SetActive(false);
		
		Back7.SetActive(false);
		
		Back8.SetActive(false);
		
		
	}
		IEnumerator pause3(float time){
		 Time.timeScale = 0.000001f;
		yield return new WaitForSeconds(time * Time.timeScale);
		  Time.timeScale = 1;
		  LevelCompleteLabel.enabled = false;
		
		Back1.SetActive(false);
		
		Back2.SetActive(false);
		
		Back3.SetActive(false);
		
		Back4.SetActive(true);
		
		Back5.SetActive(false);
		
		Back6.SetActive(false);
		
		Back7.SetActive(false);
		
		Back8.SetActive(false);
		
		
	}
		IEnumerator pause4(float time){
		 Time.timeScale = 0.000001f;
		yield return new WaitForSeconds(time * Time.timeScale);
		  Time.timeScale = 1;
		  LevelCompleteLabel.enabled = false;
		
		Back1.SetActive(false);
		
		Back2.SetActive(false);
		
		Back3.SetActive(false);
		
		Back4.SetActive(false);
		
		Back5.SetActive(true);
		
		Back6.SetActive(false);
		
		Back7.SetActive(false);
		
		Back8.SetActive(false);
		
		
	}
		IEnumerator pause5(float time){
		 Time.timeScale = 0.000001f;
		yield return new WaitForSeconds(time * Time.timeScale);
		  Time.timeScale = 1;
		  LevelCompleteLabel.enabled = false;
		
		Back1.SetActive(false);
		
		Back2.SetActive(false);
		
		Back3.SetActive(false);
		
		Back4.SetActive(false);
		
		Back5.SetActive(false);
		
		Back6.SetActive(true);
		
		Back7.SetActive(false);
		
		Back8.SetActive(false);
		
		
	}
		IEnumerator pause6(float time){
		 Time.timeScale = 0.000001f;
		yield return new WaitForSeconds(time * Time.timeScale);
		  Time.timeScale = 1;
		  LevelCompleteLabel.enabled = false;
		
		Back1.SetActive(false);
		
		Back2.SetActive(false);
		
		Back3.SetActive(false);
		
		Back4.SetActive(false);
		
		Back5.SetActive(false);
		
		Back6.SetActive(false);
		
		Back7.SetActive(true);
		
		Back8.SetActive(false);
		
		
	}
		IEnumerator pause7(float time){
		 Time.timeScale = 0.000001f;
		yield return new WaitForSeconds(time * Time.timeScale);
		  Time.timeScale = 1;
		  LevelCompleteLabel.enabled = false;
		
		Back1.SetActive(false);
		
		Back2.SetActive(false);
		
		Back3.SetActive(false);
		
		Back4.SetActive(false);
		
		Back5.SetActive(false);
		
		Back6.SetActive(false);
		
		Back7.SetActive(false);
		
		// Last background; no band above 24000 starts another pause.
		Back8.SetActive(true);
		
	}
	
	
	
}
