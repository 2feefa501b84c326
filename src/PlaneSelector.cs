/*
 * Drives the plane selection screen. The chosen plane is stored in the PlaneNumber preference and
 * copied into the static Manager1.PlaneNumber that PlaneGamePlay reads. The chosen plane has its
 * collider disabled and its highlight object shown, and the other two get the reverse. Planes 2
 * and 3 require a purchase through SmartIAP before they can be selected.
 */
using UnityEngine;

public class PlaneSelector : MonoBehaviour {
	public GameObject plane11;
	public GameObject plane22;
	public GameObject plane33;
	public GameObject selectedplane1;
	public GameObject selectedplane2;
	public GameObject selectedplane3;
	public UILabel Label2;
	public UILabel Label3;
	
	// Use this for initialization
	void Awake () {
		// GetInt returns 0 when the key is missing, so a first launch lands in the 0 branch, which
		// shows plane 1 as selected.
		Manager1.PlaneNumber = PlayerPrefs.GetInt("PlaneNumber");
		AdMob.createBanner( AdMobBanner.SmartBannerBottom, AdMobLocation.BottomCenter );
		if(Manager1.PlaneNumber==0){
			 plane11.collider.enabled=false;
			plane22.collider.enabled=true;
			plane33.collider.enabled=true;
			selectedplane1.SetActive(true);
			selectedplane2.SetActive(false);
			selectedplane3.SetActive(false);
		}
		else if (Manager1.PlaneNumber==1){
			 plane11.collider.enabled=false;
			plane22.collider.enabled=true;
			plane33.collider.enabled=true;
			selectedplane1.SetActive(true);
			selectedplane2.SetActive(false);
			selectedplane3.SetActive(false);
		}else if (Manager1.PlaneNumber==2){
			plane11.collider.enabled=true;
			plane22.collider.enabled=false;
			plane33.collider.enabled=true;
			selectedplane1.SetActive(false);
			selectedplane2.SetActive(true);
			selectedplane3.SetActive(false);
				}else if (Manager1.PlaneNumber==3){
			plane11.collider.enabled=true;
			plane22.collider.enabled=true;
			plane33.collider.enabled=false;
			selectedplane1.SetActive(false);
			selectedplane2.SetActive(false);
			selectedplane3.SetActive(true);
				}
	}
	 
	
	// Update is called once per frame
	void Update () {
		// This is re-read every frame so a changed preference shows up without reloading. Only 2
		// and 3 are handled here; plane 1's state comes from Awake or Plane1.
		Manager1.PlaneNumber = PlayerPrefs.GetInt("PlaneNumber");
		if(PlayerPrefs.GetInt("PlaneNumber")==2){
			plane11.collider.enabled=true;
			plane22.collider.enabled=false;
			plane33.collider.enabled=true;
			selectedplane1.SetActive(false);
			selectedplane2.SetActive(true);
			selectedplane3.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("PlaneNumber")==3){
			plane11.collider.enabled=true;
			plane22.collider.enabled=true;
			plane33.collider.enabled=false;
			selectedplane1.SetActive(false);
			selectedplane2.SetActive(false);
			selectedplane3.SetActive(true);
		}
		// The label changes only when the stored value is exactly 1, while Plane2 and Plane3 treat
		// any stored value as owned.
		if(PlayerPrefs.GetInt("Plane2")==1){
			Label2.text="Unlock";
		}
		if(PlayerPrefs.GetInt("Plane3")==1){
			Label3.text="Unlock";
		}
			
			
		}
	void GamePlayWait()
	{
		Application.LoadLevel("gamePlay");
	}
	void GamePlay(){
		Chartboost.showInterstitial("default");
		// The scene loads two seconds after the interstitial request, and this string must match
		// GamePlayWait's name.
		Invoke("GamePlayWait",2f);
	}
	void BackButton(){
		Application.LoadLevel(0);
	}
	void Plane1(){
		PlayerPrefs.SetInt("PlaneNumber",1);
		// PlaneNumberDup keeps the last plane asked for, including ones sent to purchase.
		PlayerPrefs.SetInt("PlaneNumberDup",1);
		Manager1.PlaneNumber=PlayerPrefs.GetInt("PlaneNumber");
		
			plane11.collider.enabled=false;
			plane22.collider.enabled=true;
			plane33.collider.enabled=true;
		selectedplane1.SetActive(true);
		selectedplane2.SetActive(false);
		selectedplane3.SetActive(false);
		print(Manager1.PlaneNumber);
		}
	void Plane2(){
		if(!PlayerPrefs.HasKey("Plane2"))
		{
			PlayerPrefs.SetInt("PlaneNumberDup",2);
				// PlaneNumber stays unchanged here; the plane is only selectable once a Plane2 key
				// exists.
				SmartIAP.Instance().Purchase("com.veldaria.skyattack2.plane2");
			}
		else{
		PlayerPrefs.SetInt("PlaneNumber",2);
		print("Impinge"+PlayerPrefs.GetInt("PlaneNumber"));
			Manager1.PlaneNumber=PlayerPrefs.GetInt("PlaneNumber");}}
	void Plane3(){
		if(!PlayerPrefs.HasKey("Plane3"))
		{
			PlayerPrefs.SetInt("PlaneNumberDup",3);
			SmartIAP.Instance().Purchase("com.veldaria.skyattack2.plane3");
		}
		else{
			PlayerPrefs.SetInt("PlaneNumber",3);
			print("Impinge"+PlayerPrefs.GetInt("PlaneNumber"));
			Manager1.PlaneNumber=PlayerPrefs.GetInt("PlaneNumber");}
		}
		}
