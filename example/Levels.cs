// The game's four levels, built in code from the project's classes as the engine's scene files would
// build them: objects named and tagged as the scripts look for them, fields joined as the scripts
// use them, prefabs as inactive objects, art and sound as blank placeholders.
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// These two shared instances fill every texture and sound field below, so each slot holds the
	/// very same object and no two can be told apart by reference.
	/// </summary>
	static readonly Texture blank = new Texture { name = "blank" };
	static readonly AudioClip silence = new AudioClip { name = "silence" };

	/// <summary>
	/// Host.Frame takes a pending level index n, sets loadedLevelName to levels[n] and then calls
	/// builder(n), so both lists must keep the same order: n = 2 gives "gamePlay" and runs
	/// GamePlay.
	/// </summary>
	public static void Register()
	{
		Host.levels = new[] { "mainMenu", "planeSelection", "gamePlay", "highScores" };
		// The array is built anew on each load and indexed directly, so an index of 4 or more
		// throws IndexOutOfRangeException.
		Host.builder = level => new Action[] { MainMenu, PlaneSelection, GamePlay, HighScores }[level]();
	}

	/// <summary>
	/// Position is set before the parent, and the parent setter keeps the world position, so x, y,
	/// z are world coordinates: a gunPos made at x -95 under a player at -120 ends with local x 25.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, Transform parent = null, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, z);
		g.transform.parent = parent;
		return g;
	}

	/// <summary>
	/// The Collider lets Host.Collide reach the object, since an object with no Collider is skipped
	/// there, and the Renderer is what the scripts' renderer field finds; tag comes before parent
	/// here, the reverse of Make.
	/// </summary>
	static GameObject Solid(string name, float x = 0, float y = 0, string tag = "Untagged", Transform parent = null)
	{
		var g = Make(name, x, y, 0, parent, tag);
		g.AddComponent<Collider>();
		g.AddComponent<Renderer>();
		return g;
	}

	// A prefab: an inactive object that Instantiate copies.
	static GameObject Prefab(string name, float x = 0, float y = 0, string tag = "Untagged")
	{
		// An inactive object stays in Host.all but not in Host.objects, so Find misses it, and its
		// scripts get no Awake or Start; Host.Clone makes each copy active, so the copies run.
		var g = Solid(name, x, y, tag);
		g.SetActive(false);
		return g;
	}

	static UILabel Label(string name, string text)
	{
		var label = Make(name).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Each level makes its own camera, since a level load destroys every root object that
	/// DontDestroyOnLoad did not keep; ScreenPointToRay offsets from this camera's position, so a
	/// click at the screen centre casts from (0, 0, -800) along +z.
	/// </summary>
	static void MainCamera() => Make("Main Camera", 0, 0, -800, tag: "MainCamera").AddComponent<Camera>();

	static void MainMenu()
	{
		MainCamera();
		var title = Make("Title");
		title.AddComponent<GUITexture>();
		// 1 is the index of "planeSelection" in Host.levels.
		title.AddComponent<tittleScreen>().levelId = 1;
		// The three scripts share one object, so a send to "Manager" calls the named method on
		// each of them that declares it.
		var manager = Make("Manager");
		manager.AddComponent<Manager>();
		manager.AddComponent<MyMain>();
		manager.AddComponent<SmartIAPListener>();
		var music = Make("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<Sound>();
	}

	static void PlaneSelection()
	{
		MainCamera();
		var selector = Make("PlaneSelector").AddComponent<PlaneSelector>();
		var planes = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// x = 400 * i - 400 places the planes at -400, 0 and 400; the Selected markers below
			// sit under the same x values, 150 lower.
			planes[i] = Make("Plane" + (i + 1), 400 * i - 400);
			planes[i].transform.localScale = new Vector3(300, 200, 1);
			planes[i].AddComponent<Collider>();
		}
		(selector.plane11, selector.plane22, selector.plane33) = (planes[0], planes[1], planes[2]);
		selector.selectedplane1 = Make("Selected1", -400, -150);
		selector.selectedplane2 = Make("Selected2", 0, -150);
		selector.selectedplane3 = Make("Selected3", 400, -150);
		// Only the second and third planes get a label; the first has none.
		selector.Label2 = Label("Label2", "Buy");
		selector.Label3 = Label("Label3", "Buy");
	}

	static void GamePlay()
	{
		MainCamera();
		// One explosion prefab serves every effect field, those of the missile and those of all
		// three players alike.
		var effect = Prefab("explosion");
		var missile = Prefab("missile");
		var missileMove = missile.AddComponent<missileMove>();
		missileMove.moveSpeed = 300;
		missileMove.effect = missileMove.effect2 = missileMove.effect3 = missileMove.effect4 = effect;

		var gamePlay = Make("PlaneGamePlay").AddComponent<PlaneGamePlay>();
		var resume = Make("ResumeButton");
		var mainMenu = Make("MainMenuButton");
		// Both buttons start inactive, so "send ResumeButton" finds nothing until a script
		// activates them; the same two objects go to all three players.
		resume.SetActive(false);
		mainMenu.SetActive(false);
		// One joystick object is shared by the joy fields of all three players.
		var joystick = Make("Joystick").AddComponent<Joystick>();
		var players = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// The three players are built alike at x -120 with tag "Player" and all start active;
			// they differ only in name.
			var player = players[i] = Solid("Player" + (i + 1), -120, tag: "Player");
			player.AddComponent<AudioSource>();
			var control = player.AddComponent<playerControl>();
			control.speedUpDown = 100;
			// gunPos, shield and fan are children of the player, so destroying the player takes
			// them with it.
			control.gunPos = Make("gunPos", -95, 0, 0, player.transform).transform;
			(control.missile, control.missDestroyTime, control.missileDelayTime) = (missile, 3, 0.25f);
			(control.joy, control.effect, control.effect2, control.rs) = (joystick, effect, effect, new[] { player.renderer });
			control.pauseTexture = control.lifeTexture = control.blackScreen = control.gameOverTexture = blank;
			control.pickUpSound = control.shootSound = control.tripleShootSound = silence;
			control.shieldContainer = new[] { Make("shield", -120, 0, 0, player.transform).transform };
			(control.ResumeButton, control.MainMenuButton, control.xyza) = (resume, mainMenu, new float[2]);
			Make("fan", -100, 0, 0, player.transform).AddComponent<fanRotate>().directionSpeed = new Vector3(0, 0, 20);
		}
		(gamePlay.Player1, gamePlay.Player2, gamePlay.Player3) = (players[0], players[1], players[2]);

		var score = Make("Score");
		score.AddComponent<GUIText>();
		var display = score.AddComponent<scoreDisplay>();
		// Fields Back1 to Back8 are filled by name through reflection, so scoreDisplay must
		// declare them public; GetField gives null for a missing one, and SetValue then throws
		// NullReferenceException. Only Back1 starts active, and z 100 puts them all farther from
		// the camera than the objects at z 0.
		for (int i = 1; i <= 8; i++)
		{
			var back = Make("Back" + i, 0, 0, 100);
			back.AddComponent<Renderer>();
			back.AddComponent<scrollUV>().uvAnimationRate = new Vector2(0.05f, 0);
			back.SetActive(i == 1);
			typeof(scoreDisplay).GetField("Back" + i).SetValue(display, back);
		}
		display.LevelCompleteLabel = Label("LevelCompleteLabel", "");
		display.LevelCompleteLabel.enabled = false;

		// Enemies come from the right, turned to fly along -x; their guns, a quarter turn more, fire
		// along -x too.
		var enemyMissile = Prefab("enemyMissile");
		enemyMissile.AddComponent<enemyMissileMove>().moveSpeed = 150;
		var enemy = Prefab("enemy", tag: "enemy");
		var enemyScripts = enemy.AddComponent<enemyScripts>();
		enemyScripts.gunPosition = Make("gunPosition", 0, 0, 20, enemy.transform).transform;
		enemyScripts.gunPosition.rotation = Quaternion.Euler(0, -90, 0);
		(enemyScripts.enemyMissile, enemyScripts.times) = (enemyMissile, new[] { 1, 2 });
		(enemyScripts.moveSpeed, enemyScripts.seekingSpeed, enemyScripts.upAndDowns) = (60, 20, 10);
		// A rotating enemy is hit on its blades, a child.
		var rotating = Make("rotatingEnemy");
		var rotating2 = Make("rotatingEnemy2");
		Solid("blades", tag: "rotatingEnemy", parent: rotating.transform);
		Solid("blades", tag: "rotatingEnemy", parent: rotating2.transform);
		rotating.AddComponent<RotatingEnemy>().fan = Make("fan", 0, 0, 0, rotating.transform).transform;
		rotating2.AddComponent<rotatingEnemy2>().fan = Make("fan", 0, 0, 0, rotating2.transform).transform;
		// Made with Make and then deactivated, rather than with Prefab, so the parent has no
		// Collider or Renderer of its own and Host.Collide can reach only the "blades" child.
		rotating.SetActive(false);
		rotating2.SetActive(false);
		var generator = Make("subEnemyGenerator", 230).AddComponent<subEnemyGenerator>();
		generator.transform.rotation = Quaternion.Euler(0, -90, 0);
		(generator.subEnemy, generator.times, generator.pickUpTimes) = (new[] { enemy, rotating, rotating2 }, new[] { 2f, 3f }, new[] { 5f, 10f });
		// Three pickup prefabs, each a plain Solid with no script of its own.
		generator.pickUps = new[] { Prefab("healthPickUp"), Prefab("shieldPickUp"), Prefab("powerPickUp") };

		// propsMove starts disabled, and Host.Clone copies each component's enabled flag, so the
		// propsMove of each copy gets no Update until a script enables it.
		var prop = Prefab("prop", 260, -80);
		prop.AddComponent<AudioSource>();
		var propsMove = prop.AddComponent<propsMove>();
		(propsMove.moveSpeed, propsMove.enabled) = (-40, false);
		// Two generators, FrontProps and BackProps, share the one prop prefab and differ only in
		// isBack.
		foreach (bool isBack in new[] { false, true })
		{
			var props = Make(isBack ? "BackProps" : "FrontProps");
			props.AddComponent<Renderer>();
			var propGenerator = props.AddComponent<propGenerator>();
			(propGenerator.isBack, propGenerator.probs, propGenerator.times) = (isBack, new[] { prop }, new[] { 1, 120 });
		}

		var shuriken = Prefab("shuriken", tag: "enemyMissile");
		shuriken.AddComponent<bossshurikenMissile>().speed = -2;
		// The boss prefab sits at x 150; its pos child is made at world x 130, so its local x is
		// -20, 20 to the boss's left.
		var boss = Prefab("boss", 150, tag: "boss");
		var bossScript = boss.AddComponent<bossScript>();
		(bossScript.textures, bossScript.animationSpeed, bossScript.animMaterial) = (new[] { blank, blank, blank }, 5, boss.renderer.material);
		(bossScript.pos, bossScript.times, bossScript.missiles) = (Make("pos", 130, 0, 0, boss.transform).transform, new[] { 2f, 1f }, new[] { shuriken });
		(bossScript.gameWin, bossScript.bigBlast) = (Prefab("gameWin"), Prefab("bigBlast"));
		Make("riseMyBoss").AddComponent<riseMyBoss>().boss = boss;

		var countDown = Make("startCountDown");
		countDown.AddComponent<Renderer>();
		var startCountDown = countDown.AddComponent<startCountDown>();
		(startCountDown.texs, startCountDown.speed) = (new[] { blank, blank, blank, blank, blank }, 1);
		// DebugStreamer draws DebugStreamer.message on screen on each OnGUI.
		Make("DebugStreamer").AddComponent<DebugStreamer>();
	}

	static void HighScores()
	{
		MainCamera();
		var highScores = Make("HighScores").AddComponent<highScores>();
		highScores.currentScore = Make("CurrentScore", 0.5f, 0.6f).AddComponent<GUIText>();
		highScores.bestScore = Make("BestScore", 0.5f, 0.5f).AddComponent<GUIText>();
		(highScores.PlayButton, highScores.Back, highScores.PostScoreTexture) = (Make("PlayButton"), Make("Back"), blank);
		// PlayButton starts inactive, so "send PlayButton" finds nothing until a script activates
		// it; Back stays active.
		highScores.PlayButton.SetActive(false);
	}
}
