// Start-up, plane selection and purchase, on the ad and billing stand-ins; billing always answers unpaid.
public class StartAndPurchaseTests
{
	/// <summary>
	/// Zone id that both the availability check and the log counts below match against.
	/// </summary>
	const string Zone = "ADCOLONY_ZONE_ID";

	[Fact]
	public void StartUpShowsAdsAndTheStartVideoOnceASession()
	{
		Game.Reset();
		Manager1.ShowVideoOnStartOnly = false;
		AdColony.Configure("", "", new string[0]);
		Game.Open(0);
		Host.Frame();
		// The first open sets this pref to 1 and keeps the screen awake, since a sleepTimeout of
		// -1 means the device never sleeps.
		Assert.Equal(1, PlayerPrefs.GetInt("LocalNotificationController"));
		Assert.Equal(-1, Screen.sleepTimeout);
		Assert.True(AdColony.IsVideoAvailable(Zone));
		Assert.Equal(1, Game.Count("AdColony: video of zone " + Zone));
		Assert.Equal(2, Game.Count("Chartboost: interstitial"));
		Assert.True(Game.Log.IndexOf("On Video Finished") > Game.Log.IndexOf("AdColony: video"));
		// With the pref cleared, the second open must leave it at 0, play no new video and keep
		// the session's AdColony video count at 1.
		PlayerPrefs.SetInt("LocalNotificationController", 0);
		AdColony.Configure("", "", new string[0]);
		Game.Open(0);
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("LocalNotificationController"));
		Assert.False(AdColony.IsVideoAvailable(Zone));
		Assert.Equal(1, Game.Count("AdColony: video"));
	}

	[Fact]
	public void PlaneSelectionChoosesBuysAndStarts()
	{
		Game.Load(1);
		var selector = Game.Find("PlaneSelector");
		Assert.False(Game.Find("Plane1").GetComponent<Collider>().enabled);
		Assert.True(Game.Find("Plane2").GetComponent<Collider>().enabled);
		Assert.NotNull(Game.Find("Selected1"));
		Assert.Null(Game.Find("Selected2"));
		// Plane2 isn't owned, so selecting it asks for a purchase and records 2 in PlaneNumberDup.
		// Because billing answers unpaid, Plane2 stays unsaved and its label keeps reading Buy.
		selector.SendMessage("Plane2");
		Host.Frame();
		Assert.Matches(@"SmartIAP: purchase of \S+\.plane2 asked", Game.Log);
		Assert.Equal(2, PlayerPrefs.GetInt("PlaneNumberDup"));
		Assert.False(PlayerPrefs.HasKey("Plane2"));
		Assert.Null(Game.Find("Selected2"));
		Assert.Equal("Buy", Game.Find<UILabel>("Label2").text);
		// Marking Plane3 as owned first lets the next selection switch to it without a purchase.
		PlayerPrefs.SetInt("Plane3", 1);
		selector.SendMessage("Plane3");
		Host.Frame();
		Assert.Equal(3, Manager1.PlaneNumber);
		Assert.NotNull(Game.Find("Selected3"));
		Assert.Null(Game.Find("Selected1"));
		Assert.False(Game.Find("Plane3").GetComponent<Collider>().enabled);
		Assert.Equal("Unlock", Game.Find<UILabel>("Label3").text);
		selector.SendMessage("GamePlay");
		Assert.Contains("Chartboost: interstitial", Game.Log);
		// The level change comes after a delay: the scene is unchanged at 1.95 seconds and loaded
		// by 2.05.
		Host.Run(1.95f);
		Assert.Equal("planeSelection", Application.loadedLevelName);
		Host.Run(0.1f);
		Assert.Equal("gamePlay", Application.loadedLevelName);
		Game.Open(1);
		Game.Find("PlaneSelector").SendMessage("BackButton");
		Host.Frame();
		Assert.Equal("mainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void OneListenerSavesACompletedPurchase()
	{
		Game.Load(0);
		Game.Open(0);
		Game.Open(1);
		Host.Frame();
		// Opening scene 0 and then scene 1 must still leave exactly one purchase listener.
		Assert.Single(Host.objects, g => g.GetComponent<SmartIAPListener>() != null);
		Game.Find("PlaneSelector").SendMessage("Plane3");
		Assert.Contains("OnPurchaseFailed Fired", Game.Log);
		Assert.False(PlayerPrefs.HasKey("Plane3"));
		Assert.Equal(0, PlayerPrefs.GetInt("PlaneNumber"));
		// The listener saves the plane whose purchase was pending (3) and selects it, while the
		// receipt's sku is "order-1".
		SmartIAPAgent.OnPurchaseCompleted(new SmartIAPReceipt { sku = "order-1" });
		Assert.Equal(1, PlayerPrefs.GetInt("Plane3"));
		Assert.Equal(3, PlayerPrefs.GetInt("PlaneNumber"));
		Assert.Equal(3, Manager1.PlaneNumber);
	}
}
