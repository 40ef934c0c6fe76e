// Stand-in for the game engine (not on these machines): objects, game objects and components,
// with the members the scripts call. Messages reach scripts by reflection, as in the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Only this conversion sees destruction: == is not overloaded, so a destroyed object
		/// compared with null gives false here, unlike Unity, where it equals null.
		/// </summary>
		public static implicit operator bool(Object o) { return o is not null && !o.destroyed; }

		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
			if (go != null)
				go.transform.root.gameObject.kept = true;
		}

		/// <summary>
		/// Copies only the source object's own components, not its children, and sets no scale;
		/// fields that point into the source are copied as they are, unlike Unity, which clones the
		/// whole hierarchy and points such references at the clone.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component part in source.components.Where(p => p is not Transform))
			{
				Component added = copy.AddComponent(part.GetType());
				foreach (var field in part.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
					if (field.DeclaringType != typeof(Component) && field.DeclaringType != typeof(Object))
						field.SetValue(added, field.GetValue(part));
			}
			return original is Component ? copy.GetComponent(original.GetType()) : copy;
		}

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			List<GameObject> tree = transform.Tree().Select(t => t.gameObject).Where(g => g.activeInHierarchy).ToList();
			active = value;
			if (value)
				tree = transform.Tree().Select(t => t.gameObject).Where(g => g.activeInHierarchy).ToList();
			foreach (GameObject g in tree)
				foreach (Component c in g.components.ToList())
					Engine.ActiveChanged(c, value);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Engine.FindType(className)); }
		public Component AddComponent(Type type)
		{
			Resources.constructing = true;
			Component c;
			try { c = (Component)Activator.CreateInstance(type); }
			finally { Resources.constructing = false; }
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public Component GetComponent(string className) { return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == className); }

		public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }

		/// <summary>Calls the method of that name on every component, whatever its visibility.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToList())
				received |= Engine.Call(c, methodName, value);
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Light light { get { return GetComponent<Light>(); } }
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string className) { return gameObject.GetComponent(className); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return gameObject.animation; } }
		public Light light { get { return gameObject.light; } }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it calls no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class Coroutine { }

	public class HideInInspector : Attribute { }

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine); }

		public Coroutine StartCoroutine(string methodName)
		{
			var method = Engine.Method(GetType(), methodName);
			return StartCoroutine((IEnumerator)method.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] { null }));
		}

		public void StopAllCoroutines() { Engine.routines.RemoveAll(r => r.owner == this); }

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Routine { owner = this, method = methodName, wakeAt = Time.time + time }); }

		public static void print(object message) { Debug.Log(message); }
	}
}
