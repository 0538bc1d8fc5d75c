// STAND-IN OF THE UNITY ENGINE (UnityEngine): only the members the game's scripts, the example and the tests call.
// Nothing is drawn or heard. Host plays the engine's part: the frames (OnEnable, Start once, Update, coroutines, time)
// and a reset between runs. GameObject.active is Unity 3's: each object has its own, SetActiveRecursively sets a whole tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		internal bool destroyed = false;

		public static Object Instantiate(Object original)
		{
			return original.copy();
		}

		internal virtual Object copy()
		{
			return (Object)MemberwiseClone();
		}

		/// <summary>
		/// Takes effect at once here, children first, and removes the object from the scene list;
		/// Unity delays destruction until after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				for (int i = go.transform.childCount - 1; i >= 0; i--) Destroy(go.transform.GetChild(i).gameObject);
				go.transform.parent = null;
				go.active = false;
				Host.scene.Remove(go);
			}
			obj.destroyed = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		public bool active { get; internal set; }
		List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			active = true;
			attach(transform);
			Host.scene.Add(this);
		}

		void attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			attach(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}

		internal IEnumerable<Component> all()
		{
			return components.ToArray();
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Component c in all()) if (c is Behaviour) ((Behaviour)c).refresh();
			for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).gameObject.SetActiveRecursively(state);
		}

		public static GameObject Find(string name)
		{
			return Host.scene.Find(g => g.active && g.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined gives null here, unlike Unity, which throws.
			return Host.scene.Find(g => g.active && g.tag == tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}

		internal override Object copy()
		{
			GameObject clone = new GameObject(name);
			clone.tag = tag;
			clone.active = active;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component part = (Component)c.copy();
				if (part is Behaviour) ((Behaviour)part).awake = ((Behaviour)part).isOn = ((Behaviour)part).started = false;
				clone.attach(part);
			}
			for (int i = 0; i < transform.childCount; i++) ((GameObject)transform.GetChild(i).gameObject.copy()).transform.parent = clone.transform;
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Renderer renderer
		{
			get { return (Renderer)GetComponent(typeof(Renderer)); }
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	// NO ROTATION: position IS THE PARENT'S POSITION PLUS localPosition
	public sealed class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform mParent = null;
		List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return mParent; }
			// Keeps localPosition, so the world position moves with the new parent; Unity's parent
			// setter keeps the world position instead.
			set
			{
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string path)
		{
			Transform found = this;
			foreach (string part in path.Split('/'))
			{
				found = found.children.Find(c => c.gameObject.name == part);
				if (found == null) return null;
			}
			return found;
		}
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;
		internal bool awake, isOn, started;

		public bool enabled
		{
			get { return mEnabled; }
			set { mEnabled = value; refresh(); }
		}

		internal bool live
		{
			get { return mEnabled && gameObject.active; }
		}

		// OnEnable / OnDisable WHEN IT GOES ON OR OFF, ONCE THE HOST HAS SEEN IT
		internal void refresh()
		{
			if (!awake || live == isOn) return;
			isOn = live;
			Host.send(this, isOn ? "OnEnable" : "OnDisable");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Host.start(this, routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// THE ENGINE'S PART: FRAMES, PLUG-IN MESSAGES, ASSETS AND A RESET BETWEEN RUNS
	public static class Host
	{
		public static float frameTime = 0.02f;
		internal static List<GameObject> scene = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static List<Action> messages = new List<Action>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal int frame;
			internal float time;

			// RUNS TO ITS NEXT YIELD; FALSE ONCE IT HAS ENDED
			internal bool step()
			{
				if (!body.MoveNext()) return false;
				WaitForSeconds wait = body.Current as WaitForSeconds;
				frame = Time.frameCount + 1;
				time = wait == null ? 0f : Time.time + wait.seconds;
				return true;
			}
		}

		internal static void start(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			if (routine.step()) routines.Add(routine);
		}

		// A PLUG-IN'S ANSWER COMES AS A MESSAGE ON THE NEXT FRAME
		internal static void later(Action message)
		{
			messages.Add(message);
		}

		// AN ASSET FOR Resources.Load; A GAMEOBJECT LEAVES THE SCENE AND STAYS A PREFAB
		public static void resource(string name, Object asset)
		{
			Resources.assets[name] = asset;
			if (asset is GameObject) scene.Remove((GameObject)asset);
		}

		internal static void send(Behaviour behaviour, string message)
		{
			Type type = behaviour.GetType();
			string key = type.FullName + "." + message;
			if (!methods.ContainsKey(key)) methods[key] = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			// Methods are called as parameterless Actions; an IEnumerator Start, which Unity would
			// run as a coroutine, cannot be bound this way and throws.
			if (methods[key] != null) ((Action)Delegate.CreateDelegate(typeof(Action), behaviour, methods[key]))();
		}

		public static void frame()
		{
			Time.frameCount++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Action[] arrived = messages.ToArray();
			messages.Clear();
			foreach (Action message in arrived) message();
			List<Behaviour> behaviours = new List<Behaviour>();
			foreach (GameObject g in scene.ToArray()) foreach (Component c in g.all()) if (c is Behaviour) behaviours.Add((Behaviour)c);
			foreach (Behaviour b in behaviours) if (!b.awake)
			{
				b.awake = true;
				b.refresh();
			}
			foreach (Behaviour b in behaviours) if (b.live && !b.started)
			{
				b.started = true;
				send(b, "Start");
			}
			foreach (Behaviour b in behaviours) if (b.live) send(b, "Update");
			foreach (Routine r in routines.ToArray())
			{
				if (!r.owner.gameObject.active) routines.Remove(r);
				else if (Time.frameCount >= r.frame && Time.time >= r.time && !r.step()) routines.Remove(r);
			}
			Input.anyKeyDown = Input.mouseDown = Input.mouseUp = false;
			Input.touches = new Touch[0];
		}

		public static void reset()
		{
			scene.Clear();
			routines.Clear();
			messages.Clear();
			Resources.assets.Clear();
			PlayerPrefs.prefs.Clear();
			Time.time = Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Time.frameCount = 0;
			Input.anyKeyDown = Input.mouseDown = Input.mouseUp = false;
			Input.touches = new Touch[0];
			// Every reset sets fixed values (Windows player, English, 800 by 480, Good quality),
			// where Unity takes these from the device and settings.
			Application.platform = RuntimePlatform.WindowsPlayer;
			Application.systemLanguage = SystemLanguage.English;
			Application.loadedLevelName = "";
			QualitySettings.currentLevel = QualityLevel.Good;
			Screen.width = 800;
			Screen.height = 480;
			// THE PLUG-INS' SESSIONS, LISTENERS AND TEST SWITCHES
			foreach (Type t in new Type[] { typeof(FacebookManager), typeof(FacebookAndroid), typeof(TwitterAndroidManager), typeof(TwitterAndroid), typeof(IABAndroid), typeof(IABAndroidManager), typeof(AmazonIAP), typeof(AmazonIAPManager) })
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale;
		public static int frameCount;
	}

	// SET BY THE HOST FOR ONE FRAME
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool anyKeyDown, mouseDown, mouseUp;
		public static Touch[] touches = new Touch[0];

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		/// <summary>
		/// Only button 0 can be down here; Unity also reports the other mouse buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}
	}

	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum RuntimePlatform { WindowsPlayer, Android, IPhonePlayer }

	public enum SystemLanguage { English, Chinese, Japanese, Korean, Russian }

	public static class Application
	{
		public static RuntimePlatform platform;
		public static SystemLanguage systemLanguage;
		public static string loadedLevelName;

		/// <summary>
		/// Only records and logs the name; no scene is loaded, unlike Unity, which replaces the
		/// current scene's objects.
		/// </summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Debug.Log("LoadLevel " + name);
		}

		/// <summary>
		/// Returns nothing here; Unity's returns an AsyncOperation and loads in the background.
		/// </summary>
		public static void LoadLevelAsync(string name)
		{
			loadedLevelName = name;
			Debug.Log("LoadLevelAsync " + name);
		}
	}

	public static class Screen
	{
		public static int width, height;
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings
	{
		public static QualityLevel currentLevel;
	}

	// KEPT IN MEMORY; Save PRINTS WHAT WOULD BE WRITTEN
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static string GetString(string key)
		{
			return prefs.ContainsKey(key) ? (string)prefs[key] : "";
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static int GetInt(string key)
		{
			return prefs.ContainsKey(key) ? (int)prefs[key] : 0;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static void Save()
		{
			Debug.Log("PlayerPrefs saved: " + string.Join(", ", prefs));
		}
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return assets.ContainsKey(path) ? assets[path] : null;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset = Load(path);
			return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0f);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		/// <summary>
		/// Prints the floats as they are, e.g. (100, 50, 0); Unity rounds each to a fixed number of
		/// decimals.
		/// </summary>
		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black
		{
			get { return new Color(0f, 0f, 0f, 1f); }
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
	}

	// SCREEN X,Y IS WORLD X,Y
	public class Camera : Behaviour
	{
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { origin = position };
		}
	}

	// A BOX FACING THE CAMERA: HIT WHEN THE POINT IS INSIDE position +- size / 2
	public class Collider : Behaviour
	{
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>
		/// The ray's direction, z and maxDistance are ignored; Unity tests along the ray up to
		/// maxDistance.
		/// </summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 center = transform.position;
			return enabled && gameObject.active && Math.Abs(ray.origin.x - center.x) <= size.x / 2 && Math.Abs(ray.origin.y - center.y) <= size.y / 2;
		}
	}

	public class Renderer : Behaviour
	{
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Color color;
		public Shader shader;

		/// <summary>
		/// Only _Color is stored; Unity keeps any named colour property.
		/// </summary>
		public void SetColor(string propertyName, Color color)
		{
			if (propertyName == "_Color") this.color = color;
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Always returns a shader; Unity gives null when no shader has that name.
		/// </summary>
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	public class Font : Object
	{
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public float characterSize = 1f;
	}

	// NO SOUND: Play COUNTS, NOTHING IS EVER PLAYING
	public class AudioSource : Behaviour
	{
		public int playCount = 0;

		public bool isPlaying
		{
			get { return false; }
		}

		public void Play()
		{
			playCount++;
		}
	}

	// A CLIP PLAYS FOR length SECONDS OF GAME TIME, DIVIDED BY ITS SPEED
	public class Animation : Behaviour
	{
		public float length = 0f;
		public int playCount = 0;
		float endTime = -1f;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public bool isPlaying
		{
			get { return Time.time < endTime; }
		}

		public bool Play()
		{
			return Play("");
		}

		public bool Play(string animation)
		{
			playCount++;
			endTime = Time.time + length / this[animation].speed;
			return true;
		}
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class ParticleEmitter : Behaviour
	{
	}

	// NO RENDERER: NOTHING IS READ FROM THE SCREEN, NOTHING IS ENCODED
	public class Texture2D : Object
	{
		public Texture2D(int width, int height)
		{
		}

		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void Apply()
		{
		}

		public byte[] EncodeToPNG()
		{
			return new byte[0];
		}
	}
}
