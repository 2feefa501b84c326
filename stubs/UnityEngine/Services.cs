// Stand-in for the game engine (UnityEngine): time, screen, input, levels, saved settings, logging,
// physics queries, the immediate-mode GUI and web requests, as the game's scripts use them.
namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad => (float)(Host.now - Host.levelStart);
	}

	public static class Screen
	{
		public static int width = 1280, height = 720, sleepTimeout;
	}

	public static class SystemInfo
	{
		public static string deviceName => Environment.MachineName;
	}

	public enum KeyCode { W, A, S, D, Space, Escape, Mouse0 }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		public static Vector3 mousePosition, acceleration;
		public static int touchCount => Host.touches.Count;
		public static Touch[] touches => Host.touches.ToArray();
		public static bool GetKey(KeyCode key) => Host.keys.Contains(key);
		public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key) && !Host.keysBefore.Contains(key);
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static bool isEditor => false;

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index)
		{
			if (index >= 0 && index < Host.levels.Length) Host.levelToLoad = index;
			else Debug.Log("Level " + index + " couldn't be loaded");
		}

		public static void LoadLevel(string name) => LoadLevel(Array.IndexOf(Host.levels, name));
		/// <summary>
		/// Only writes the URL to the log, unlike Unity, which opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

		public static void Quit()
		{
			Debug.Log("Quit");
			// Only sets Host.quit, unlike Unity's Quit, which closes the running player.
			Host.quit = true;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory for the process only, unlike Unity's PlayerPrefs, which are saved to disk
		/// between runs.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new();
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static int GetInt(string key) => prefs.GetValueOrDefault(key) is int i ? i : 0;
		public static float GetFloat(string key) => prefs.GetValueOrDefault(key) is float f ? f : 0;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine(message);
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class Collision
	{
		internal Collision(GameObject other) => gameObject = other;
		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;
		public Collider collider => gameObject.collider;
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> ignored = new();
		public static void IgnoreCollision(Collider collider1, Collider collider2) => ignored.Add((collider1, collider2));

		// No simulation: a collider is a box at its transform, as big as its scale, seen down the z axis.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default;
			float nearest = distance;
			foreach (var g in Host.all)
			{
				var (c, p, s) = (g.collider, g.transform.position, g.transform.localScale);
				// Only the z gap counts and the ray's direction is ignored, unlike Unity, which
				// casts along the direction.
				float d = p.z - ray.origin.z;
				if (c && c.enabled && g.activeInHierarchy && d >= 0 && d <= nearest && Math.Abs(p.x - ray.origin.x) <= s.x / 2 && Math.Abs(p.y - ray.origin.y) <= s.y / 2)
					(hitInfo.collider, nearest) = (c, d);
			}
			return hitInfo.collider;
		}
	}

	public enum ScaleMode { StretchToFill }

	// Draws nothing: Label, Box and Button keep their texts for the host, and Button is true in the
	// frame of a click inside its rect (y from the top).
	public static class GUI
	{
		public static GUISkin skin;
		public static Color backgroundColor, contentColor;

		static bool Clicked(Rect r) => Input.GetKeyDown(KeyCode.Mouse0) && r.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		public static bool Button(Rect position, Texture image) => Clicked(position);

		public static bool Button(Rect position, string text)
		{
			Host.texts.Add(text);
			return Clicked(position);
		}

		public static void Box(Rect position, string text) => Host.texts.Add(text);
		public static void Label(Rect position, string text) => Host.texts.Add(text);
		/// <summary>
		/// Returns the text unchanged, so no typing ever reaches it, unlike Unity, where the field
		/// returns the edited text.
		/// </summary>
		public static string TextField(Rect position, string text, int maxLength) => text;
		public static void DrawTexture(Rect position, Texture image) { }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) => scrollPosition;
		public static void EndScrollView() { }
	}

	// A plain HTTP GET, done when the constructor returns; it honours the http_proxy setting.
	public class WWW
	{
		public string text = "", error;

		public WWW(string url)
		{
			try
			{
				using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
				text = client.GetStringAsync(url).GetAwaiter().GetResult();
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public static string EscapeURL(string s) => Uri.EscapeDataString(s);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute(string menuName) { }
	}
}
