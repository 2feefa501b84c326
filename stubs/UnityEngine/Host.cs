// Stand-in for the game engine (UnityEngine), host side: the frame loop that sends the scripts their
// messages, with invokes, coroutines, delayed destroys, level loads, input and collisions. The
// example and the tests drive it; no script of the game calls it.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static string[] levels = { };
		public static Action<int> builder;
		public static readonly HashSet<KeyCode> keys = new();
		public static readonly List<Touch> touches = new();
		public static readonly List<string> texts = new();
		public static bool quit;

		internal static readonly List<GameObject> all = new();
		internal static readonly List<(MonoBehaviour behaviour, string method, double at, float rate)> invokes = new();
		internal static HashSet<KeyCode> keysBefore = new();
		internal static double now, levelStart;
		internal static int levelToLoad = -1;
		static readonly List<(Object target, double at)> doomed = new();
		static readonly List<Routine> routines = new();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new();
		static int frame, building;

		internal class Routine
		{
			public MonoBehaviour behaviour;
			public IEnumerator steps;
			public double until;
			public int frame;
		}

		public static IEnumerable<GameObject> objects => all.Where(g => g.activeInHierarchy);
		public static GameObject Find(string name) => objects.FirstOrDefault(g => g.name == name);

		static List<MonoBehaviour> Behaviours() => all.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).ToList();

		static void Send(string message)
		{
			foreach (var b in Behaviours()) if (b.live && b.started) Call(b, message, null);
		}

		// One frame of dt real seconds.
		public static void Frame(float dt = 1 / 60f)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			now += Time.deltaTime;
			foreach (var b in Behaviours())
			{
				if (!b.live || b.started) continue;
				b.started = true;
				Call(b, "Start", null);
			}
			Send("Update");
			foreach (var i in invokes.Where(i => i.at <= now).ToList())
			{
				if (!invokes.Remove(i) || i.behaviour.dead) continue;
				if (i.rate >= 0) invokes.Add(i with { at = i.at + i.rate });
				Call(i.behaviour, i.method, null);
			}
			// A coroutine here stops only when its script is destroyed; in Unity, deactivating the
			// object also stops every coroutine running on it.
			foreach (var r in routines.ToList())
				if (r.behaviour.dead) routines.Remove(r);
				else if (r.frame < frame && r.until <= now) Step(r);
			Send("LateUpdate");
			texts.Clear();
			Send("OnGUI");
			foreach (var d in doomed.Where(d => d.at <= now).ToList())
			{
				doomed.Remove(d);
				Kill(d.target);
			}
			if (levelToLoad >= 0)
			{
				int level = levelToLoad;
				levelToLoad = -1;
				foreach (var g in all.Where(g => g.transform.parent == null && !g.keep).ToList()) Kill(g);
				Application.loadedLevelName = levels[level];
				levelStart = now;
				Build(() => builder?.Invoke(level));
			}
			keysBefore = new HashSet<KeyCode>(keys);
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds * 60); n > 0 && !quit; n--) Frame();
		}

		// Mouse0 goes down at a screen point (pixels from the bottom left) for one frame, then up.
		public static void Click(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			keys.Add(KeyCode.Mouse0);
			Frame();
			keys.Remove(KeyCode.Mouse0);
			keysBefore.Remove(KeyCode.Mouse0);
		}

		// Each object gets OnCollisionEnter about the other, unless a collider is missing, disabled or ignored.
		public static void Collide(GameObject a, GameObject b)
		{
			Collider x = a.collider, y = b.collider;
			// No Rigidbody is needed here, unlike Unity, which reports a collision only when at
			// least one of the two objects has one.
			if (!x || !y || !x.enabled || !y.enabled || Physics.ignored.Contains((x, y)) || Physics.ignored.Contains((y, x))) return;
			a.SendMessage("OnCollisionEnter", new Collision(b));
			b.SendMessage("OnCollisionEnter", new Collision(a));
		}

		// Objects made while building wake together once it is done, with their fields set.
		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally { building--; }
			if (building == 0) foreach (var b in Behaviours()) Refresh(b);
		}

		internal static void Refresh(Component c)
		{
			if (building > 0 || c.dead || c is not MonoBehaviour b) return;
			bool active = b.gameObject.activeInHierarchy;
			if (active && !b.awake)
			{
				b.awake = true;
				Call(b, "Awake", null);
			}
			bool live = active && b.enabled && !b.dead;
			if (live == b.live) return;
			b.live = live;
			Call(b, live ? "OnEnable" : "OnDisable", null);
		}

		internal static object Call(MonoBehaviour b, string name, object arg)
		{
			if (!methods.TryGetValue((b.GetType(), name), out var m))
			{
				for (var t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length < 2);
				methods[(b.GetType(), name)] = m;
			}
			try { return m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + " in " + b.GetType().Name + "." + name + ": " + e.InnerException.Message);
				return null;
			}
		}

		internal static void Step(Routine r)
		{
			routines.Remove(r);
			try
			{
				if (!r.steps.MoveNext()) return;
			}
			catch (Exception e)
			{
				Debug.Log(e.GetType().Name + " in a coroutine of " + r.behaviour.GetType().Name + ": " + e.Message);
				return;
			}
			// Any yielded value other than WaitForSeconds waits one frame here; Unity waits for a
			// yielded coroutine to finish, and for WaitForEndOfFrame until the end of the frame.
			r.until = now + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
			r.frame = frame;
			routines.Add(r);
		}

		internal static void Destroy(Object target, float t) => doomed.Add((target, now + t));

		static void Kill(Object target)
		{
			if (target is null || target.dead) return;
			var tree = target is GameObject g ? g.Tree().ToList() : new List<GameObject>();
			var parts = target is Component c ? new List<Component> { c } : tree.SelectMany(x => x.components).ToList();
			target.dead = true;
			foreach (var x in tree)
			{
				x.dead = true;
				all.Remove(x);
			}
			parts.ForEach(p => p.dead = true);
			foreach (var b in parts.OfType<MonoBehaviour>())
			{
				if (b.live) Call(b, "OnDisable", null);
				if (b.awake) Call(b, "OnDestroy", null);
				b.live = false;
			}
			if (target is Component part) part.gameObject.components.Remove(part);
			else
			{
				// What OnDestroy put under the dying objects goes with them.
				foreach (var k in tree.SelectMany(x => x.transform.children).Where(k => !k.dead).ToList()) Kill(k.gameObject);
				((GameObject)target).transform.parent = null;
			}
		}

		internal static GameObject Clone(GameObject original, (Vector3 position, Quaternion rotation)? at)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = null;
			Build(() =>
			{
				copy = Copy(original, map, null);
				foreach (var (from, to) in map.Where(p => p.Key is Component))
				{
					// Only public fields are copied here; Unity copies serialized fields, so a
					// private field marked SerializeField carries over there but not here.
					foreach (var f in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) f.SetValue(to, Map(f.GetValue(from), map));
					((Component)to).enabled = ((Component)from).enabled;
					if (to is Renderer r) r.material = r.material?.Copy();
				}
				copy.name = original.name + "(Clone)";
				// The copy is always active here; in Unity, instantiating an inactive object gives
				// an inactive copy.
				copy.activeSelf = true;
				copy.transform.position = at?.position ?? original.transform.position;
				copy.transform.rotation = at?.rotation ?? original.transform.rotation;
			});
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> map, Transform parent)
		{
			var g = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			map[original] = g;
			map[original.transform] = g.transform;
			foreach (var c in original.components.Skip(1)) map[c] = g.Add((Component)Activator.CreateInstance(c.GetType()));
			if (parent != null)
			{
				g.transform.parentTransform = parent;
				parent.children.Add(g.transform);
			}
			foreach (var k in original.transform.children) Copy(k.gameObject, map, g.transform);
			return g;
		}

		// References into the copied hierarchy point at the copy, arrays too.
		static object Map(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out var mapped)) return mapped;
			if (value is not Array a) return value;
			var copy = (Array)a.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Map(a.GetValue(i), map), i);
			return copy;
		}
	}
}
