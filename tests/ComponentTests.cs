// Scripts that need only the engine: older level scripts and effects, on objects a test makes.
public class ComponentTests
{
	/// <summary>
	/// Every object made here carries a Renderer besides T. Scripts that touch their renderer find
	/// one, and the tests can read renderer.enabled and material.
	/// </summary>
	static T Make<T>(string name, float x = 0, float y = 0) where T : Component, new()
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		g.AddComponent<Renderer>();
		return g.AddComponent<T>();
	}

	/// <summary>
	/// The template is left inactive. Physics.Raycast skips objects that are not activeInHierarchy,
	/// so templates never catch clicks. The tests count its copies by the name "name(Clone)".
	/// </summary>
	static GameObject Prefab(string name)
	{
		var g = Make<Collider>(name).gameObject;
		g.SetActive(false);
		return g;
	}

	[Fact]
	public void PauseMenuButtonsActByTheirNames()
	{
		GameObject menu = null;
		Game.Reset();
		Host.levels = new[] { "mainMenu", "level03", "level04" };
		Host.builder = level =>
		{
			Make<Camera>("camera").transform.position = new Vector3(0, 0, -10);
			Host.Find("camera").tag = "MainCamera";
			menu = Make<pauseControl>("pauseMenu").gameObject;
			// Buttons sit 200 apart at z 0 with a 100 by 100 box, so each click falls inside only
			// one of them. Each "farther" copy sits at the same x but at z 600, behind its button.
			// A hit must therefore take the nearest collider, as Raycast does by shrinking its
			// limit to each closer z gap.
			foreach (var (name, x) in new[] { ("playButton", -400), ("restart", -200), ("home", 0), ("next", 200), ("refresh", 400) })
			{
				Make<Collider>(name, x).transform.localScale = new Vector3(100, 100, 1);
				Make<Collider>("farther" + name, x).transform.position = new Vector3(x, 0, 600);
			}
		};
		string Click(float x)
		{
			// LoadLevel only takes effect at the end of a frame. Each click therefore starts on a
			// freshly built level03, with a new menu made by the builder.
			Application.LoadLevel(1);
			Host.Frame();
			(playerControl.isPause, Time.timeScale) = (true, 0);
			// Clicks x pixels off the centre of the 1280 by 720 screen, where the button with that
			// x was placed.
			Host.Click(640 + x, 360);
			return Application.loadedLevelName;
		}
		// playButton keeps the loaded level and unpauses; restart and home both end on mainMenu
		// and next on level04. refresh rebuilds level03, so the menu held from before is
		// destroyed.
		Assert.Equal("level03", Click(-400));
		Assert.False(playerControl.isPause);
		Assert.Equal(1, Time.timeScale);
		Assert.False(menu);
		Assert.Equal("mainMenu", Click(-200));
		Assert.Equal("mainMenu", Click(0));
		Assert.Equal("level04", Click(200));
		var before = menu;
		Assert.Equal("level03", Click(400));
		Assert.False(before);
		Assert.Equal("refresh is clicked", DebugStreamer.message);
	}

	[Fact]
	public void ScoresAreSavedByLevelAndSummedInTheFinalTable()
	{
		Game.Reset();
		PlayerPrefs.SetInt("levelScore", 5);
		missileMove.score = 123.4f;
		Make<saveScore>("save");
		Host.Frame();
		// The key "empty" is the name of the only level Game.Reset loads, so the score 123.4 is
		// filed under the current level's name, as 123.
		Assert.Equal(123, PlayerPrefs.GetInt("empty"));
		Assert.Equal(16, PlayerPrefs.GetInt("levelScore"));
		for (int i = 1; i <= 7; i++) PlayerPrefs.SetInt("level0" + i, i * 10);
		string[] Table(bool free)
		{
			var table = Make<finalScores>("table");
			table.isFree = free;
			table.scores = Enumerable.Range(0, 9).Select(i => Make<TextMesh>("score" + i)).ToArray();
			Host.Frame();
			return table.scores.Select(s => s.text).ToArray();
		}
		// The first row stays blank and rows 1 to 7 are the level scores. The last row is their
		// total, 10 + 20 + … + 70 = 10 × 28 = 280.
		Assert.Equal(new[] { "", "10", "20", "30", "40", "50", "60", "70", "280" }, Table(false));
		// In the free table only the first three levels are shown, and there is no total.
		Assert.Equal(new[] { "", "10", "20", "30", "", "", "", "", "" }, Table(true));
	}

	[Fact]
	public void BackButtonPlaysItsSoundAndLoadsItsLevelASecondLater()
	{
		Game.Reset();
		Host.levels = new[] { "credits", "mainMenu" };
		var back = Make<AudioSource>("back").gameObject.AddComponent<backTomainMenu>();
		(back.resize, back.levelName) = (new float[] { 10, 10, 100, 50 }, "mainMenu");
		// The first click, at x 1100, is expected to miss the button and the second, at 1160, to
		// hit it.
		Host.Click(1100, 60);
		Assert.False(back.audio.isPlaying);
		Host.Click(1160, 60);
		Assert.True(back.audio.isPlaying);
		Host.Run(0.95f);
		// Replacing Host.levels loads nothing, so until the delayed load the level name is still
		// "empty", from Game.Reset. The load lands between 0.95 and 1.05 seconds after the click.
		Assert.Equal("empty", Application.loadedLevelName);
		Host.Run(0.1f);
		Assert.Equal("mainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void BuyButtonOpensItsUrl()
	{
		Game.Reset();
		var buy = Make<buyFullEdition>("buy");
		(buy.resizes, buy.dimensions, buy.url) = (new float[] { 10, 100 }, new float[] { 0, 0, 200, 80 }, "http://example.com/full");
		// Clicks at most 50 times, stopping once the captured log holds an OpenURL line. The
		// stub's Application.OpenURL writes that line through Debug.Log into the console that
		// Game.Reset redirected.
		for (int i = 0; i < 50 && Game.Count("OpenURL") == 0; i++) Host.Click(600, 60);
		Assert.Contains("OpenURL http://example.com/full", Game.Log);
	}

	[Fact]
	public void RotatingBossFiresTurnsAndDiesOnMissileHits()
	{
		Game.Reset();
		var boss = Make<bossRotating>("bossRotating");
		boss.gameObject.AddComponent<Collider>();
		(boss.pos, boss.times, boss.missiles) = (new[] { new GameObject("gun1").transform, new GameObject("gun2").transform }, new[] { 1f, 2f }, new[] { Prefab("shot") });
		(boss.bigBlast, boss.gameWin, boss.effect, boss.direction, boss.health) = (Prefab("bigBlast"), Prefab("gameWin"), Prefab("effect"), new Vector3(0, 0, 1), 2);
		Host.Run(1.1f);
		Assert.Equal(2, Game.Named("enemyMissile"));
		Assert.True(boss.speed > 0);
		Host.Run(3.95f);
		Assert.True(boss.speed < 0);
		var missile = Make<Collider>("PLayerMissile").gameObject;
		// The first hit takes health from 2 to 1, removes the missile and leaves one effect copy.
		// The second hit triggers the big blast and hides the boss.
		Host.Collide(missile, boss.gameObject);
		Host.Frame();
		Assert.Equal(1, boss.health);
		Assert.False(missile);
		Assert.Equal(1, Game.Named("effect(Clone)"));
		Host.Collide(Make<Collider>("PLayerMissile").gameObject, boss.gameObject);
		Host.Frame();
		Assert.Equal(1, Game.Named("bigBlast(Clone)"));
		Assert.False(boss.renderer.enabled);
		// The boss outlives its death blast by between 1.9 and 2.1 seconds. It then leaves a
		// gameWin copy and stops time.
		Host.Run(1.9f);
		Assert.True(boss);
		Host.Run(0.2f);
		Assert.False(boss);
		Assert.Equal(1, Game.Named("gameWin(Clone)"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void EffectsAnimate()
	{
		Game.Reset();
		var animation = Make<frameAnimation>("animation");
		(animation.frames, animation.speed) = (new[] { new Texture(), new Texture(), new Texture() }, 30);
		var scroll = Make<scrollUV>("scroll");
		var mesh = Make<MeshFilter>("mesh");
		(mesh.mesh.vertices, mesh.mesh.normals) = (new Vector3[40], Enumerable.Repeat(new Vector3(0, 1, 0), 40).ToArray());
		mesh.gameObject.AddComponent<meshSplitter>().rotateDirection = new Vector3(1, 0, 0);
		var fan = Make<fanRotate>("fan");
		fan.directionSpeed = new Vector3(0, 0, 10);
		var rotating = Make<RotatingEnemy>("rotating");
		var rotating2 = Make<rotatingEnemy2>("rotating2");
		(rotating.fan, rotating2.fan) = (new GameObject("blade").transform, new GameObject("blade2").transform);
		var countDown = Make<startCountDown>("countDown");
		(countDown.texs, countDown.speed) = (Enumerable.Range(0, 5).Select(i => new Texture()).ToArray(), 1);
		var doomed = Make<OnDestroyFun>("doomed", 5, 6);
		doomed.Blast1 = Prefab("blast");
		var panel = Make<PAnelMovement>("panel", 10, 20);
		var sound = Make<AudioSource>("music");
		sound.gameObject.AddComponent<Sound>();
		// The music plays as soon as Sound is added, before any frame has run.
		Assert.True(sound.isPlaying);
		var seen = new HashSet<Texture>();
		for (int i = 0; i < 60; i++)
		{
			Host.Frame();
			seen.Add(animation.renderer.material.mainTexture);
		}
		Assert.Equal(3, seen.Count);
		Assert.Equal(1, scroll.renderer.material.GetTextureOffset("_MainTex").x, 3);
		Assert.NotEqual(0, mesh.mesh.vertices[0].y);
		Assert.Equal(0, mesh.mesh.vertices[1].y);
		Assert.NotEqual(0, mesh.transform.rotation.x);
		Assert.NotEqual(0, fan.transform.rotation.z);
		Assert.InRange(panel.transform.position.y, 0, 0.1f);
		Assert.InRange(rotating.transform.position.x, -41, 97);
		Assert.InRange(rotating.transform.position.y, 74, 149);
		Assert.InRange(rotating.side, -1.5f, -1);
		Assert.InRange(rotating2.transform.position.y, -236, -193);
		Assert.NotEqual(0, rotating.fan.rotation.z);
		// At half time scale the rotating enemies are expected not to turn at all in the next
		// frame.
		Time.timeScale = 0.5f;
		var turned = (rotating.transform.rotation, rotating2.transform.rotation);
		Host.Frame();
		Assert.Equal(turned, (rotating.transform.rotation, rotating2.transform.rotation));
		Time.timeScale = 1;
		Assert.Same(countDown.texs[1], countDown.renderer.material.mainTexture);
		Host.Run(2.1f);
		Assert.Same(countDown.texs[4], countDown.renderer.material.mainTexture);
		Assert.InRange(countDown.transform.localScale.y, 6, 1e6f);
		Host.Run(1.1f);
		Assert.False(countDown);
		// The blast copy appears at the destroyed object's own position, (5, 6, 0) from Make. It
		// is gone within 0.6 seconds.
		Object.Destroy(doomed.gameObject);
		Host.Frame();
		Assert.Equal(new Vector3(5, 6, 0), Host.Find("blast(Clone)").transform.position);
		Host.Run(0.6f);
		Assert.Null(Host.Find("blast(Clone)"));
	}

	[Fact]
	public void TiltShowsItsDirection()
	{
		Game.Reset();
		Make<GUIText>("tilt").gameObject.AddComponent<accelerationTest>();
		Input.acceleration = new Vector3(0.5f, -2, 0);
		Host.Frame(60);
		Input.acceleration = Vector3.zero;
		// The expected text keeps the script's own wording, spelling included.
		Assert.Equal("direction is (58.2, 0.0, 14.6) origianl acceleration is (0.5, -2.0, 0.0)", Host.Find("tilt").GetComponent<GUIText>().text);
	}

	[Fact]
	public void ParaLogsItsSum()
	{
		Game.Reset();
		Make<para>("para");
		Host.Frame();
		Assert.Contains("addition is 15", Game.Log);
	}
}
