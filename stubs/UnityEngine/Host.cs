// Stand-in for the Unity player (Host is not a Unity name): holds the scenes, runs the frames and
// works the pointer, as the player does for the game's scripts. The example and the tests use it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<string, System.Action>> scenes = new List<KeyValuePair<string, System.Action>>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal class Timer { public MonoBehaviour owner; public string method; public float at, rate; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; public int frame; }
		internal static List<Timer> timers = new List<Timer>();
		internal static List<Routine> routines = new List<Routine>();
		internal static string nextScene;
		internal static bool building;
		static int frame;
		static bool pressed;
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static GameObject mouseTarget;
		static HashSet<System.Tuple<Collider2D, Collider2D>> touching = new HashSet<System.Tuple<Collider2D, Collider2D>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Every line written with Debug.Log.</summary>
		public static List<string> Log = new List<string>();
		/// <summary>What Application.OpenURL and Application.Quit asked for.</summary>
		public static List<string> OpenedURLs = new List<string>();
		public static bool QuitAsked;

		static string prefsFolder = System.Environment.GetEnvironmentVariable("PLAYERPREFS_DIR")
			?? System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "unity-standin");
		/// <summary>The folder of the PlayerPrefs file: PLAYERPREFS_DIR, else a folder of the user's.</summary>
		public static string PrefsFolder { get { return prefsFolder; } set { prefsFolder = value; PlayerPrefs.Forget(); } }

		/// <summary>A scene: the method that builds it. Its order is its index.</summary>
		public static void AddScene(string name, System.Action build) { scenes.Add(new KeyValuePair<string, System.Action>(name, build)); }

		/// <summary>An object outside the scene, for Instantiate.</summary>
		public static GameObject Prefab(string name) { GameObject g = new GameObject(name); g.isPrefab = true; return g; }

		/// <summary>Ends the scene, builds the named one with a main camera, then wakes what the build made.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject g in objects.Where(o => o.transform.parent == null && !o.isPrefab).ToList()) Kill(g);
			destroyQueue.Clear();
			touching.Clear();
			mouseTarget = null;
			Application.loadedLevelName = name;
			building = true;
			try
			{
				GameObject cam = new GameObject("Main Camera");
				cam.tag = "MainCamera";
				cam.AddComponent<Camera>();
				// Every scene here gets a camera tagged MainCamera at (0, 0, -10) before its build
				// runs; in Unity a camera comes only from what the scene holds.
				cam.transform.position = new Vector3(0, 0, -10);
				// An unknown name throws InvalidOperationException from First after the old scene
				// is already gone, where Unity logs an error and keeps the current scene.
				scenes.First(s => s.Key == name).Value();
			}
			finally { building = false; }
			foreach (GameObject g in objects.Where(o => o.transform.parent == null).ToList()) Wake(g);
		}

		/// <summary>Clears the scenes, objects, time, input and logs, and restarts Random at the same seed.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.Where(o => o.transform.parent == null).ToList()) Kill(g);
			objects.Clear(); scenes.Clear(); destroyQueue.Clear(); timers.Clear(); routines.Clear(); touching.Clear();
			Log.Clear(); OpenedURLs.Clear(); QuitAsked = false; nextScene = null; mouseTarget = null;
			Random.rng = new System.Random(1);
			Time.time = 0; Time.timeScale = 1; AudioListener.volume = 1; Application.loadedLevelName = null;
			pressed = Input.held = Input.down = Input.up = false;
			Input.pointer = Vector3.zero;
		}

		public static void PointAt(Vector3 world) { Input.pointer = world; }
		public static void Press() { pressed = true; }
		public static void Release() { pressed = false; }
		public static void PressKey(KeyCode key) { keys.Add(key); Frame(); }
		public static void Tap(Vector3 world) { PointAt(world); Press(); Frame(); Release(); Frame(); }
		public static void Drag(Vector3 from, Vector3 to, int frames)
		{
			PointAt(from); Press(); Frame();
			for (int i = 1; i <= frames; i++) { PointAt(Vector3.Lerp(from, to, (float)i / frames)); Frame(); }
			Release(); Frame();
		}
		public static void Run(float seconds) { for (int i = 0; i < System.Math.Round(seconds * 60); i++) Frame(); }

		/// <summary>One frame: Start, the mouse, Update, Invoke, coroutines, triggers, Destroy, then a scene load.</summary>
		public static void Frame(float seconds = 1f / 60)
		{
			frame++;
			// Each frame lasts a fixed 1/60 s unless told otherwise, scaled by Time.timeScale,
			// where Unity's deltaTime follows the real frame time.
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.down = pressed && !Input.held;
			Input.up = !pressed && Input.held;
			Input.held = pressed;
			Input.keys = keys;
			keys = new HashSet<KeyCode>();
			for (bool again = true; again; )
			{
				again = false;
				foreach (MonoBehaviour b in Behaviours().Where(b => !b.started && b.enabled))
					if (Alive(b)) { b.started = again = true; Send(b, "Start", null); }
			}
			Mouse();
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled && Alive(b)) Send(b, "Update", null);
			foreach (Timer t in timers.ToList())
			{
				if (t.owner.destroyed) { timers.Remove(t); continue; }
				if (t.at > Time.time + 1e-4f) continue;
				if (t.rate > 0) t.at += t.rate; else timers.Remove(t);
				Send(t.owner, t.method, null);
			}
			foreach (Routine r in routines.ToList())
			{
				if (!Alive(r.owner)) routines.Remove(r);
				else if (r.frame != frame && r.until <= Time.time + 1e-4f && !Step(r)) routines.Remove(r);
			}
			// Trigger messages come once per frame after Update and the coroutines, and need no
			// Rigidbody2D on either side; Unity sends them from its physics step before Update and
			// only when one of the pair has a Rigidbody2D.
			Triggers();
			foreach (KeyValuePair<Object, float> d in destroyQueue.Where(d => d.Value <= Time.time + 1e-4f).ToList())
			{
				destroyQueue.Remove(d);
				Kill(d.Key);
			}
			if (nextScene != null)
			{
				string name = nextScene;
				nextScene = null;
				LoadScene(name);
			}
		}

		internal static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeInHierarchy).ToList(); }
		static List<MonoBehaviour> Behaviours() { return Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }
		static bool Alive(Component c) { return !c.destroyed && c.gameObject.activeInHierarchy; }
		internal static IEnumerable<Collider2D> Colliders() { return Active().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList(); }

		/// <summary>Whether the segment from a to e meets the box, in x and y.</summary>
		internal static bool Crosses(Bounds b, Vector2 a, Vector2 e)
		{
			float t0 = 0, t1 = 1;
			float[] p = { a.x, a.y }, d = { e.x - a.x, e.y - a.y }, lo = { b.min.x, b.min.y }, hi = { b.max.x, b.max.y };
			for (int i = 0; i < 2; i++)
			{
				if (System.Math.Abs(d[i]) < 1e-9f)
				{
					if (p[i] < lo[i] || p[i] > hi[i]) return false;
					continue;
				}
				float u = (lo[i] - p[i]) / d[i], v = (hi[i] - p[i]) / d[i];
				t0 = System.Math.Max(t0, System.Math.Min(u, v));
				t1 = System.Math.Min(t1, System.Math.Max(u, v));
			}
			return t0 <= t1;
		}

		static void Mouse()
		{
			if (Input.down)
			{
				Collider2D hit = Colliders().Where(c => Crosses(c.bounds, Input.pointer, Input.pointer))
					.OrderBy(c => c.transform.position.z).ThenByDescending(c => objects.IndexOf(c.gameObject)).FirstOrDefault();
				mouseTarget = hit == null ? null : hit.gameObject;
				SendAll(mouseTarget, "OnMouseDown", null);
			}
			else if (Input.held) SendAll(mouseTarget, "OnMouseDrag", null);
			if (Input.up)
			{
				SendAll(mouseTarget, "OnMouseUp", null);
				mouseTarget = null;
			}
		}

		static void Triggers()
		{
			List<Collider2D> cols = Colliders().ToList();
			HashSet<System.Tuple<Collider2D, Collider2D>> now = new HashSet<System.Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider2D a = cols[i], b = cols[j];
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject) continue;
					Bounds p = a.bounds, q = b.bounds;
					if (p.min.x >= q.max.x || q.min.x >= p.max.x || p.min.y >= q.max.y || q.min.y >= p.max.y) continue;
					System.Tuple<Collider2D, Collider2D> pair = System.Tuple.Create(a, b);
					now.Add(pair);
					Tell(pair, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
				}
			foreach (System.Tuple<Collider2D, Collider2D> pair in touching)
				if (!now.Contains(pair) && pair.Item1 && pair.Item2) Tell(pair, "OnTriggerExit2D");
			touching = now;
		}
		static void Tell(System.Tuple<Collider2D, Collider2D> pair, string message)
		{
			// The first side may turn a collider off before the second is told.
			if (pair.Item1.enabled && pair.Item2.enabled) SendAll(pair.Item1.gameObject, message, pair.Item2);
			if (pair.Item1.enabled && pair.Item2.enabled) SendAll(pair.Item2.gameObject, message, pair.Item1);
		}

		internal static void SendAll(GameObject g, string message, object arg)
		{
			if (g == null || !g.activeInHierarchy) return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				if (!b.destroyed) Send(b, message, arg);
		}

		/// <summary>The method of that name on the script's class or its bases, whatever its access.</summary>
		internal static MethodInfo Method(System.Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (System.Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
				methods[key] = m;
			}
			return m;
		}

		/// <summary>Calls the message; an exception is logged and the frame goes on, as in Unity.</summary>
		internal static void Send(Component c, string message, object arg)
		{
			MethodInfo m = c is MonoBehaviour ? Method(c.GetType(), message) : null;
			if (m == null) return;
			try
			{
				object result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e) { Debug.Log("Exception in " + c.GetType().Name + "." + message + ": " + e.InnerException); }
		}

		/// <summary>Runs a coroutine to its next yield; false once it has ended.</summary>
		internal static bool Step(Routine r)
		{
			r.frame = frame;
			try
			{
				if (!r.body.MoveNext()) return false;
			}
			catch (System.Exception e) { Debug.Log("Exception in coroutine of " + r.owner.GetType().Name + ": " + e); return false; }
			WaitForSeconds w = r.body.Current as WaitForSeconds;
			// Any yield but WaitForSeconds, null included, resumes on the next frame, so yielding
			// a nested coroutine or WaitForEndOfFrame does not wait for it as Unity does.
			r.until = Time.time + (w == null ? 0 : w.seconds);
			return true;
		}

		internal static void Wake(GameObject g)
		{
			if (building || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToList()) Wake(c);
			foreach (Transform t in g.transform) Wake(t.gameObject);
		}
		internal static void Wake(Component c)
		{
			if (c.awoken || c.destroyed) return;
			c.awoken = true;
			Send(c, "Awake", null);
			if (c is Behaviour && ((Behaviour)c).enabled) Send(c, "OnEnable", null);
		}

		/// <summary>The object has become active or inactive in the hierarchy.</summary>
		internal static void Switch(GameObject g, bool on)
		{
			if (building) return;
			foreach (Component c in g.components.ToList())
			{
				if (on && !c.awoken) Wake(c);
				else if (c.awoken && c is Behaviour && ((Behaviour)c).enabled) Send(c, on ? "OnEnable" : "OnDisable", null);
			}
			foreach (Transform t in g.transform)
				if (t.gameObject.activeSelf) Switch(t.gameObject, on);
		}

		internal static GameObject Clone(GameObject source, Transform parent, bool wake)
		{
			GameObject g = new GameObject(source.name);
			g.tag = source.tag;
			g.hideFlags = source.hideFlags;
			// A clone with no parent is always active, even from an inactive source, while Unity's
			// Instantiate gives such a clone the source's active state.
			g.active = parent == null || source.active;
			g.transform.Attach(parent);
			g.transform.localPosition = parent == null ? source.transform.position : source.transform.localPosition;
			g.transform.localRotation = parent == null ? source.transform.rotation : source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
			{
				Component copy = (Component)c.Copy();
				copy.awoken = copy.started = false;
				copy.gameObject = g;
				g.components.Add(copy);
			}
			foreach (Transform t in source.transform) Clone(t.gameObject, g.transform, false);
			if (wake) Wake(g);
			return g;
		}

		/// <summary>Destroys now: OnDisable and OnDestroy are sent; children go with their parent.</summary>
		static void Kill(Object o)
		{
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			if (g == null)
			{
				Component c = (Component)o;
				bool live = c.gameObject.activeInHierarchy;
				Bye(c, live);
				c.gameObject.components.Remove(c);
				return;
			}
			bool on = g.activeInHierarchy;
			foreach (Component c in g.components.ToList()) Bye(c, on);
			foreach (Transform t in g.transform) Kill(t.gameObject);
			g.destroyed = true;
			if (g.transform.parent != null && !g.transform.parent.gameObject.destroyed) g.transform.Attach(null);
			objects.Remove(g);
		}
		static void Bye(Component c, bool live)
		{
			if (c.awoken && live && c is Behaviour && ((Behaviour)c).enabled) Send(c, "OnDisable", null);
			if (c.awoken) Send(c, "OnDestroy", null);
			c.destroyed = true;
		}
	}
}
