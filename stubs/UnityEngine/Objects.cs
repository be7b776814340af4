// Stand-in for the Unity engine (not Unity's code): objects, components, transforms and the
// messages that the game's scripts receive. Host drives it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInHierarchy = 1 }

	public class Object
	{
		internal bool destroyed;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		public HideFlags hideFlags;

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>
		/// Casts the original to GameObject, so cloning a component or any other Object throws
		/// InvalidCastException in this stub. Unity clones any Object.
		/// </summary>
		public static Object Instantiate(Object original) { return Host.Clone((GameObject)original, null, true); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Host.Clone((GameObject)original, null, false);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Wake(copy);
			return copy;
		}
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (obj) Host.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		public static Object FindObjectOfType(System.Type type) { return FindObjectsOfType(type).Cast<Object>().FirstOrDefault(); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object[] FindObjectsOfType(System.Type type)
		{
			// Only components are searched, so asking for GameObject gives an empty array in this
			// stub, unlike Unity, which returns the GameObjects themselves.
			List<Component> found = Host.Active().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToList();
			Object[] result = (Object[])System.Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result[i] = found[i];
			return result;
		}
		internal Object Copy() { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, isPrefab;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null ? !isPrefab : transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value)
		{
			if (value == active) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Host.Switch(this, !was);
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(System.Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().Where(c => !c.destroyed).ToArray(); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className)
		{
			return AddComponent(System.AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className) ?? a.GetType("UnityEngine." + className)).First(t => t != null));
		}
		public Component AddComponent(System.Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			Component c = (Component)System.Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			c.Added();
			if (activeInHierarchy && !Host.building) Host.Wake(c);
			return c;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) { Host.SendAll(this, methodName, value); }

		/// <summary>
		/// Compares the bare name only, so a path such as "Parent/Child" finds nothing in this
		/// stub, unlike Unity, which follows such a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Host.Active().FirstOrDefault(g => g.name == name); }
		public static GameObject FindWithTag(string tag) { return Host.Active().FirstOrDefault(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Active().Where(g => g.tag == tag).ToArray(); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
		public AudioSource audio { get { return gameObject.audio; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public Animation animation { get { return gameObject.animation; } }
		internal virtual void Added() { }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (awoken && gameObject.activeInHierarchy) Host.Send(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class YieldInstruction { }
	public class Coroutine : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.timers.Add(new Host.Timer { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });
		}
		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null));
		}
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Host.Routine r = new Host.Routine { owner = this, body = routine };
			if (Host.Step(r)) Host.routines.Add(r);
			return new Coroutine();
		}
	}

	public sealed class Transform : Component, IEnumerable
	{
		Vector3 lp, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;
		Transform up;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 position
		{
			get { return TransformPoint(Vector3.zero); }
			set { lp = up == null ? value : up.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return up == null ? lr : up.rotation * lr; }
			set { lr = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}
		internal Vector3 lossyScale { get { return up == null ? ls : Vector3.Scale(up.lossyScale, ls); } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 inParent = lp + lr * Vector3.Scale(ls, p);
			return up == null ? inParent : up.TransformPoint(inParent);
		}
		public Vector3 InverseTransformPoint(Vector3 world)
		{
			Vector3 p = Quaternion.Inverse(lr) * ((up == null ? world : up.InverseTransformPoint(world)) - lp);
			return new Vector3(p.x / ls.x, p.y / ls.y, p.z / ls.z);
		}

		/// <summary>Setting it keeps the world position, rotation and scale, as in Unity.</summary>
		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				bool was = gameObject.activeInHierarchy;
				Attach(value);
				position = p;
				rotation = r;
				Vector3 ps = up == null ? Vector3.one : up.lossyScale;
				ls = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
				if (was != gameObject.activeInHierarchy) Host.Switch(gameObject, !was);
			}
		}
		internal void Attach(Transform p)
		{
			if (up != null) up.children.Remove(this);
			up = p;
			if (p != null) p.children.Add(this);
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : System.Attribute
	{
		public System.Type m_Type0;
		/// <summary>
		/// Only one required type is kept, unlike Unity, whose RequireComponent also has
		/// constructors taking two and three types.
		/// </summary>
		public RequireComponent(System.Type requiredComponent) { m_Type0 = requiredComponent; }
	}
	public sealed class AddComponentMenu : System.Attribute { public AddComponentMenu(string menuName) { } }
	public sealed class HeaderAttribute : System.Attribute { public HeaderAttribute(string header) { } }
	public sealed class HideInInspector : System.Attribute { }
}
