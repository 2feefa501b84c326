using System.Text.RegularExpressions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new session on the one static world of the stand-in engine, its log captured.
static class Game
{
	static readonly StringWriter log = new();
	public static string Log => log.ToString();
	public static int Count(string text) => Regex.Matches(Log, Regex.Escape(text)).Count;

	// What the last test left goes with one last frame; the session that DontDestroyOnLoad keeps stays.
	public static void Reset()
	{
		Console.SetOut(log);
		(Host.levels, Host.builder) = (new[] { "empty" }, null);
		Application.LoadLevel(0);
		Host.Frame();
		log.GetStringBuilder().Clear();
		PlayerPrefs.DeleteAll();
		Host.keys.Clear();
		Host.touches.Clear();
		(Time.timeScale, missileMove.score, playerControl.isPause, Host.quit) = (1, 0, false, false);
		(Manager1.PlaneNumber, Manager1.VideoCounter, Manager1.ShowVideoOnStartOnly) = (0, 0, true);
	}

	// Loads a level of the game through the example's builders.
	public static void Open(int level)
	{
		Levels.Register();
		Application.LoadLevel(level);
		Host.Frame();
	}

	public static void Load(int level)
	{
		Reset();
		Open(level);
	}

	public static void Hold(KeyCode key, float seconds)
	{
		Host.keys.Add(key);
		Host.Run(seconds);
		Host.keys.Remove(key);
	}

	public static GameObject Find(string name) => Host.Find(name);
	public static T Find<T>(string name) => Host.Find(name).GetComponent<T>();
	public static int Named(string name) => Host.objects.Count(g => g.name == name);
	public static GameObject Spawn(GameObject prefab) => (GameObject)Object.Instantiate(prefab);
}
