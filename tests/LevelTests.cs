// The game's levels as the example builds them, played frame by frame.
public class LevelTests
{
	static GameObject Player => Game.Find("Player1");
	static subEnemyGenerator Generator => Game.Find<subEnemyGenerator>("subEnemyGenerator");
	/// <summary>
	/// Player missiles are named "PLayerMissile" and spawned copies "missile(Clone)", so both names
	/// are counted.
	/// </summary>
	static int Missiles => Game.Named("PLayerMissile") + Game.Named("missile(Clone)");

	static void Play()
	{
		// Level 2 is gamePlay. Game.Load resets first, and one more frame is run after the load.
		Game.Load(2);
		Host.Frame();
	}

	[Fact]
	public void TitleLoadsPlaneSelectionOnAClickOrAfterNineSeconds()
	{
		Game.Load(0);
		Host.Click(100, 100);
		// A click anywhere sets levelScore to 10000 and loads planeSelection at once. Without a
		// click, the load comes between 8.9 and 9.1 seconds.
		Assert.Equal(10000, PlayerPrefs.GetInt("levelScore"));
		Assert.Equal("planeSelection", Application.loadedLevelName);
		Game.Load(0);
		Host.Run(8.9f);
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("planeSelection", Application.loadedLevelName);
	}

	[Fact]
	public void OnlyTheChosenPlaneFliesAndTheBannerComesNineSecondsIn()
	{
		// Plane numbers 0 and 7 both give Player1. In each case exactly one object is tagged
		// Player.
		foreach (var (plane, shown) in new[] { (0, "Player1"), (2, "Player2"), (3, "Player3"), (7, "Player1") })
		{
			Game.Reset();
			Manager1.PlaneNumber = plane;
			Game.Open(2);
			Assert.Equal(new[] { shown }, Host.objects.Where(g => g.tag == "Player").Select(g => g.name));
		}
		Host.Run(8.9f);
		Assert.DoesNotContain("AdMob", Game.Log);
		Host.Run(0.2f);
		Assert.Contains("AdMob: SmartBannerBottom banner at BottomCenter", Game.Log);
	}

	[Fact]
	public void KeysAndJoystickMoveThePlaneWithinTheScreenLimits()
	{
		Play();
		var plane = Player.transform;
		// A touch near the bottom-left corner acts as a joystick and brings the plane to about y
		// -50 in half a second.
		var touch = new Touch { position = new Vector2(160, 10) };
		Host.touches.Add(touch);
		Host.Run(0.5f);
		Host.touches.Remove(touch);
		Assert.InRange(plane.position.y, -56, -44);
		Game.Hold(KeyCode.W, 0.5f);
		// From about -50 to about 0 in half a second on W, roughly 100 units a second.
		Assert.InRange(plane.position.y, -6, 6);
		Game.Hold(KeyCode.W, 2);
		Host.Frame();
		// The top limit is 720 / 7.5 = 96 units, with 0.3 of slack.
		Assert.InRange(plane.position.y, 95, 720 / 7.5f + 0.3f);
		Game.Hold(KeyCode.D, 0.5f);
		Assert.InRange(plane.position.x, -76, -64);
		Game.Hold(KeyCode.A, 2);
		Host.Frame();
		// Holding A for 2 seconds pins the plane at the left limit, -1280 / 6.5 ≈ -196.92.
		Assert.Equal(-1280 / 6.5f, plane.position.x, 3);
	}

	[Fact]
	public void MissilesFireNoFasterThanTheirDelayAndPowerTriplesThem()
	{
		Play();
		Game.Hold(KeyCode.Space, 1);
		// One second of Space yields only 3 or 4 missiles, all black.
		Assert.InRange(Missiles, 3, 4);
		Assert.All(Host.objects.Where(g => g.name == "PLayerMissile"), g => Assert.Equal(Color.black, g.renderer.material.color));
		Host.Run(3.1f);
		Assert.Equal(0, Missiles);
		// A touch on the right half of the screen fires a single missile.
		var touch = new Touch { position = new Vector2(1000, 300) };
		Host.touches.Add(touch);
		Host.Run(0.2f);
		Host.touches.Remove(touch);
		Assert.Equal(1, Missiles);
		Host.Run(3);
		// pickUps[2] gives power: three red missiles per shot, and after 10 more seconds shots are
		// single again.
		Host.Collide(Player, Game.Spawn(Generator.pickUps[2]));
		Game.Hold(KeyCode.Space, 0.1f);
		Assert.Equal(3, Missiles);
		Assert.All(Host.objects.Where(g => g.name == "PLayerMissile"), g => Assert.Equal(Color.red, g.renderer.material.color));
		// They leave at 0, 1 and 2 degrees: 25 units out, 25 tan(2 degrees) apart.
		var heights = Host.objects.Where(g => g.name == "PLayerMissile").Select(g => g.transform.position.y).ToArray();
		// 25 × tan 2° ≈ 0.873, inside the allowed 0.8 to 1.
		Assert.InRange(heights.Max() - heights.Min(), 0.8f, 1);
		Host.Run(10);
		Game.Hold(KeyCode.Space, 0.1f);
		Assert.Equal(1, Missiles);
	}

	[Fact]
	public void HitsCostHealthUnlessShieldedAndDeathLeadsToHighScores()
	{
		Play();
		var control = Player.GetComponent<playerControl>();
		var enemyMissile = Game.Spawn(Generator.subEnemy[0].GetComponent<enemyScripts>().enemyMissile);
		Host.Frame();
		Host.Collide(Player, Game.Spawn(Generator.subEnemy[0]));
		// The rotating enemy is hit through the first collider among its children, not its root.
		Host.Collide(Player, Game.Spawn(Generator.subEnemy[1]).GetComponentsInChildren<Collider>()[0].gameObject);
		Host.Collide(Player, enemyMissile);
		Assert.Equal(2, control.health);
		// pickUps[1] gives a shield. A second pickup 14 seconds later keeps it up past 28 seconds,
		// so the hit at that point costs nothing. The shield is gone by 29.1 seconds.
		Host.Collide(Player, Game.Spawn(Generator.pickUps[1]));
		Host.Frame();
		Assert.NotNull(Game.Find("shield"));
		Host.Run(14);
		Host.Collide(Player, Game.Spawn(Generator.pickUps[1]));
		Host.Run(14);
		Host.Collide(Player, Game.Spawn(Generator.subEnemy[0]));
		Assert.Equal(2, control.health);
		Host.Run(1.1f);
		Assert.Null(Game.Find("shield"));
		Host.Collide(Player, Game.Spawn(Generator.subEnemy[0]));
		Assert.Equal(1, control.health);
		// pickUps[0] adds one health. At 5 it adds nothing.
		Host.Collide(Player, Game.Spawn(Generator.pickUps[0]));
		Assert.Equal(2, control.health);
		control.health = 5;
		Host.Collide(Player, Game.Spawn(Generator.pickUps[0]));
		Assert.Equal(5, control.health);
		control.health = 1;
		missileMove.score = 321;
		Host.Collide(Player, Game.Spawn(Generator.subEnemy[0]));
		Host.Frame();
		Assert.False(control.renderer.enabled);
		Assert.Equal(Vector3.zero, control.transform.localScale);
		// While dead, a click on the corner leaves time running. highScores loads between 2.4 and
		// 2.6 seconds after the death.
		Host.Click(1270, 710);
		Assert.Equal(1, Time.timeScale);
		Host.Run(2.4f);
		Assert.Equal("gamePlay", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("highScores", Application.loadedLevelName);
		Assert.Equal(-1, PlayerPrefs.GetInt("highscore"));
		Assert.InRange(PlayerPrefs.GetFloat("score"), 321, 327);
	}

	[Fact]
	public void PauseShowsResumeAndMainMenu()
	{
		Play();
		// Escape is held for one 1/60-second step, so it is pressed for a single frame. That
		// pauses the game and adds the Resume and Main Menu buttons.
		Game.Hold(KeyCode.Escape, 1 / 60f);
		Assert.NotNull(Game.Find("ResumeButton"));
		Assert.NotNull(Game.Find("MainMenuButton"));
		Assert.Equal(0, Time.timeScale);
		Player.SendMessage("Resume");
		Host.Frame();
		Assert.Null(Game.Find("ResumeButton"));
		// After resuming, a click on the top-right corner pauses again. MainMenu loads mainMenu
		// with time set back to 1.
		Host.Click(1270, 710);
		Host.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Game.Find("ResumeButton"));
		Player.SendMessage("Resume");
		Assert.Equal(1, Time.timeScale);
		Host.Click(1270, 710);
		Player.SendMessage("MainMenu");
		Host.Frame();
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MissileHitsScoreAndPutTheCameraBack()
	{
		Play();
		GameObject Shot()
		{
			var missile = Game.Spawn(Player.GetComponent<playerControl>().missile);
			Host.Frame();
			return missile;
		}
		var camera = Game.Find("Main Camera").transform;
		var enemy = Game.Spawn(Generator.subEnemy[0]);
		// The camera is moved as if shaken. It is expected to return to (0, 0, -800), keeping its
		// z, between 0.65 and 0.75 seconds after the hit.
		camera.position = new Vector3(5, 5, -800);
		float score = missileMove.score;
		Host.Collide(Shot(), enemy);
		Assert.Equal(1, enemy.GetComponent<enemyScripts>().health);
		// Each kind of enemy hit adds about 100 to the score.
		Assert.InRange(missileMove.score - score, 100, 100.1f);
		Assert.Equal("score is " + missileMove.score, DebugStreamer.message);
		Host.Run(0.65f);
		Assert.Equal(5, camera.position.x);
		Host.Run(0.1f);
		Assert.Equal(new Vector3(0, 0, -800), camera.position);
		var rotating = Game.Spawn(Generator.subEnemy[1]);
		score = missileMove.score;
		Host.Collide(Shot(), rotating.GetComponentsInChildren<Collider>()[0].gameObject);
		Host.Frame();
		Assert.False(rotating);
		Assert.InRange(missileMove.score - score, 100, 100.1f);
		var enemyMissile = Game.Spawn(Generator.subEnemy[0].GetComponent<enemyScripts>().enemyMissile);
		camera.position = new Vector3(5, 5, -800);
		Host.Collide(Shot(), enemyMissile);
		Host.Frame();
		Assert.False(enemyMissile);
		Host.Run(0.7f);
		Assert.Equal(new Vector3(0, 0, -800), camera.position);
		var boss = Game.Spawn(Game.Find<riseMyBoss>("riseMyBoss").boss);
		var missile = Shot();
		Host.Collide(missile, boss);
		Host.Frame();
		Assert.Equal(49, boss.GetComponent<bossScript>().health);
		Assert.False(missile);
	}

	[Fact]
	public void EnemiesFlySeekSwingShootAndGo()
	{
		Play();
		// The enemy starts at (200, 50). After 1.1 seconds it is between 55 and 80 units further
		// left, lower, and turned.
		var enemy = (GameObject)Object.Instantiate(Generator.subEnemy[0], new Vector3(200, 50, 0), Generator.transform.rotation);
		Host.Run(1.1f);
		var position = enemy.transform.position;
		Assert.InRange(position.x, 120, 145);
		Assert.InRange(position.y, 24, 32);
		Assert.NotEqual(Generator.transform.rotation, enemy.transform.rotation);
		var shot = Game.Find("enemyMissile").transform;
		float x = shot.position.x;
		Host.Frame();
		// Enemy missiles travel 2 to 3 units left each frame.
		Assert.InRange(shot.position.x - x, -3, -2);
		enemy.GetComponent<enemyScripts>().health = 0;
		Host.Frame();
		Assert.False(enemy);
	}

	[Fact]
	public void EnemiesPickUpsAndPropsAppearOnTheirTimers()
	{
		Play();
		// Waits up to 150 frames for the first copy to appear. Exactly one must appear, within 3.3
		// units of the player's height.
		for (int i = 0; i < 150 && !Host.objects.Any(g => g.name.EndsWith("(Clone)")); i++) Host.Frame();
		var enemy = Host.objects.Single(g => g.name.EndsWith("(Clone)"));
		Assert.InRange(enemy.transform.position.y - Player.transform.position.y, -3.3f, 3.3f);
		var front = Game.Find("frontsiDe").transform;
		var back = Game.Find("backSide").transform;
		Assert.Equal(55, back.position.z - front.position.z, 3);
		var (frontX, backX) = (front.position.x, back.position.x);
		// In one second the front layer moves 40 units left and the back layer 8. The two layers
		// are 55 apart in z.
		Host.Run(1);
		Assert.Equal(-40, front.position.x - frontX, 1);
		Assert.Equal(-8, back.position.x - backX, 1);
		Host.Collide(front.gameObject, Player);
		Assert.True(front.GetComponent<AudioSource>().isPlaying);
		Assert.False(front.renderer.enabled);
		// After touching the player, the front prop plays its sound and hides, and it is gone
		// within 1.05 seconds.
		Host.Run(1.05f);
		Assert.False(front);
		Host.Run(1);
		var pickUp = Host.objects.Single(g => g.name.EndsWith("PickUp(Clone)"));
		Assert.Equal(134, pickUp.transform.position.x);
		Assert.InRange(pickUp.transform.position.y - Player.transform.position.y, -3.5f, 3.5f);
	}

	[Fact]
	public void BossRisesFollowsFiresAndItsDeathWinsTheGame()
	{
		Play();
		// The boss appears between 89.9 and 90.1 seconds into the level.
		Host.Run(89.9f);
		Assert.Null(Game.Find("boss(Clone)"));
		Host.Run(0.2f);
		var boss = Game.Find("boss(Clone)");
		// With the player moved to (-120, 60), the boss is expected to be between y 5 and 7 one
		// second later.
		Player.transform.position = new Vector3(-120, 60, 0);
		Host.Run(1);
		Assert.InRange(boss.transform.position.y, 5, 7);
		Host.Run(1.1f);
		Assert.Equal(2, Game.Named("shuriken(Clone)"));
		boss.GetComponent<bossScript>().health = 0;
		Host.Frame();
		Assert.Equal(1, Game.Named("bigBlast(Clone)"));
		Assert.False(boss.renderer.enabled);
		// After the boss dies no more shurikens are fired: the count stays at 2. The boss is gone
		// within 2 seconds, leaving gameWin with time stopped.
		Host.Run(2);
		Assert.Equal(2, Game.Named("shuriken(Clone)"));
		Assert.False(boss);
		Assert.Equal(1, Game.Named("gameWin(Clone)"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ScoreClimbsAndEachLevelCompletesOnce()
	{
		Play();
		var text = Game.Find<GUIText>("Score");
		// The level holds exactly one UILabel, which shows the level-completed text.
		var label = Host.objects.Select(g => g.GetComponent<UILabel>()).Single(l => l != null);
		Host.Run(1);
		Assert.Equal("00002", text.text);
		missileMove.score = 1233.6f;
		Host.Frame();
		// The score shows as five zero-padded digits, rounded: 1233.6 shows as 01234.
		Assert.Equal("01234", text.text);
		int level = 1;
		foreach (int score in new[] { 2000, 6000, 9000, 12000, 15000, 18000, 21000 })
		{
			// Each score is set just below a threshold, so it crosses the threshold during the
			// next 0.2 seconds.
			missileMove.score = score - 0.45f;
			Host.Run(0.2f);
			Assert.True(label.enabled);
			Assert.Equal("Level " + level + " Completed", label.text);
			Assert.InRange(Time.timeScale, 0, 0.001f);
			// Time stays near 0 for at least 2.4 seconds and is back to 1 by 2.6.
			Host.Run(2.2f);
			Assert.InRange(Time.timeScale, 0, 0.001f);
			Host.Run(0.2f);
			Assert.Equal(1, Time.timeScale);
			Assert.False(label.enabled);
			// The level number is shown first and then incremented, so "Level 1 Completed" leaves
			// a single background named Back2.
			Assert.Equal(new[] { "Back" + ++level }, Host.objects.Where(g => g.GetComponent<scrollUV>() != null).Select(g => g.name));
		}
	}
}
