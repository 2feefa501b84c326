// Stand-in for the game engine (UnityEngine): objects, components, the built-in components and the
// plain asset types that the game's scripts use. Host.cs sends the scripts their messages.
using System.Collections;

namespace UnityEngine
{
	public class Object
	{
		internal bool dead;
		string objectName;
		public virtual string name { get => objectName; set => objectName = value; }

		// A destroyed object compares equal to null and is false as a bool.
		public static bool operator ==(Object a, Object b) => a is null || a.dead ? b is null || b.dead : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj, float t = 0) => Host.Destroy(obj, t);
		/// <summary>
		/// Only a GameObject can be copied here, and a Component throws InvalidCastException; Unity
		/// copies that component's object and returns the new component.
		/// </summary>
		public static Object Instantiate(Object original) => Host.Clone((GameObject)original, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Clone((GameObject)original, (position, rotation));
		public static void DontDestroyOnLoad(Object target) => (target as GameObject ?? ((Component)target).gameObject).keep = true;
	}

	public class Texture : Object { }
	public class AudioClip : Object { }
	public class Font : Object { }
	public class GUISkin : Object { }

	public class Mesh : Object
	{
		public Vector3[] vertices = { }, normals = { };
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new();
		public Texture mainTexture;
		public Color color = Color.white;
		public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;
		public Vector2 GetTextureOffset(string propertyName) => offsets.GetValueOrDefault(propertyName);
		internal Material Copy() => new Material { name = name, mainTexture = mainTexture, color = color };
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new();
		internal bool keep, activeSelf = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			Host.all.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public bool active { get => activeSelf; set => SetActive(value); }
		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);

		public void SetActive(bool value)
		{
			activeSelf = value;
			foreach (var c in Tree().SelectMany(g => g.components).ToList()) Host.Refresh(c);
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() => Tree().SelectMany(g => g.components.OfType<T>()).ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = Add(new T());
			Host.Refresh(c);
			return c;
		}

		internal T Add<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>
		/// A tag that no object has gives null; Unity gives null for an unused tag too, but throws
		/// for a tag that is not defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Host.all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

		// Calls the method of that name, private or not, on each script of this object.
		public void SendMessage(string methodName, object value = null)
		{
			// A method name that no script has is skipped silently; Unity's SendMessage by default
			// logs an error when no receiver is found.
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) Host.Call(b, methodName, value);
		}
	}

	public class Component : Object
	{
		bool isEnabled = true;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Collider collider => gameObject.collider;
		public AudioSource audio => GetComponent<AudioSource>();
		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public bool enabled { get => isEnabled; set { isEnabled = value; Host.Refresh(this); } }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool awake, live, started;
		public static void print(object message) => Debug.Log(message);
		public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Host.now + time, -1));
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.invokes.Add((this, methodName, Host.now + time, repeatRate));
		public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => i.behaviour == this && i.method == methodName);
		public void StartCoroutine(IEnumerator routine) => Host.Step(new Host.Routine { behaviour = this, steps = routine });

		// Calls the method by name and runs what it returns as a coroutine, if it returns one.
		public void StartCoroutine(string methodName)
		{
			if (Host.Call(this, methodName, null) is IEnumerator routine) StartCoroutine(routine);
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				var (p, r) = (position, rotation);
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				(position, rotation) = (p, r);
			}
		}

		public Vector3 position
		{
			// localScale plays no part in position here, so a child of a parent scaled by 2 sits
			// at the parent's position plus its rotated local position; Unity would double that
			// offset.
			get => parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform is null ? value : parentTransform.rotation.inverse * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform is null ? value : parentTransform.rotation.inverse * value;
		}

		public Vector3 up => rotation * new Vector3(0, 1, 0);
		public Vector3 right => rotation * Vector3.right;
		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Rotate(Vector3 eulerAngles) => localRotation *= Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		public Material[] materials => new[] { material };
	}

	public class Collider : Component { }
	public class AudioListener : Component { }

	public class AudioSource : Component
	{
		public bool isPlaying;
		/// <summary>
		/// isPlaying stays true once set, and PlayOneShot does nothing; in Unity a source stops
		/// playing when its clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void PlayOneShot(AudioClip clip) { }
	}

	public class GUIText : Component
	{
		public string text = "";
		public Font font;
		public Material material;
		public Vector2 pixelOffset;
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class Camera : Component
	{
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		// One unit a pixel from the screen's centre, looking down the z axis.
		public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position + new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0), Vector3.forward);
	}
}
