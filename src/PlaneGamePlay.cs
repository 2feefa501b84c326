/*
 * Shows a Chartboost interstitial and activates only the player object matching the static
 * Manager1.PlaneNumber, using Player1 for 0 or any value outside 1 to 3. A bottom AdMob banner
 * follows later.
 */
using UnityEngine;

public class PlaneGamePlay : MonoBehaviour {
	public GameObject Player1;
	public GameObject Player2;
	public GameObject Player3;

	// Use this for initialization
	void Awake () {
		Chartboost.showInterstitial("default");
		if(Manager1.PlaneNumber==1){
		Player1.SetActive(true);
		Player2.SetActive(false);
		Player3.SetActive(false);
		}
		else if(Manager1.PlaneNumber==2){
			Player1.SetActive(false);
			Player2.SetActive(true);
			Player3.SetActive(false);
		}
		else if(Manager1.PlaneNumber==3){
			Player1.SetActive(false);
			Player2.SetActive(false);
			Player3.SetActive(true);
		}
		else{
			Player1.SetActive(true);
			Player2.SetActive(false);
			Player3.SetActive(false);
		}
		// Invoke finds the method by name after nine seconds, so renaming AdmobBannerWait requires
		// updating this string.
		Invoke("AdmobBannerWait",9);
		}

	void AdmobBannerWait(){
		AdMob.createBanner( AdMobBanner.SmartBannerBottom, AdMobLocation.BottomCenter );
	}
	// Update is called once per frame
	void Update () {
	}
}
