// Stand-in for the Unity engine: Object, Component, Behaviour, MonoBehaviour, GameObject and the coroutine types.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		string mName;
		internal bool destroyed;

		public virtual string name { get => mName; set => mName = value; }

		// A destroyed object reads as null, as in Unity.
		static bool Live (Object o) => (object)o != null && !o.destroyed;
		public static implicit operator bool (Object exists) => Live(exists);
		public static bool operator == (Object x, Object y) => Live(x) && Live(y) ? ReferenceEquals(x, y) : !Live(x) && !Live(y);
		public static bool operator != (Object x, Object y) => !(x == y);
		public override bool Equals (object other) => ReferenceEquals(this, other);
		public override int GetHashCode () => base.GetHashCode();
		public override string ToString () => destroyed ? "null" : name + " (" + GetType().FullName + ")";
		internal Object Shallow () => (Object)MemberwiseClone();

		public static Object Instantiate (Object original) => Host.Clone(original, false, default, default);
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) => Host.Clone(original, true, position, rotation);
		public static T Instantiate<T> (T original) where T : Object => (T)Host.Clone(original, false, default, default);
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object => (T)Host.Clone(original, true, position, rotation);

		// Carried out at the end of the frame (the next one when called between frames), or after t seconds.
		public static void Destroy (Object obj, float t = 0f) { Host.Destroy(obj, t); }

		// Scene objects that are active in the hierarchy, in creation order.
		public static T FindObjectOfType<T> () where T : Object {
			foreach (Component c in Host.comps)
				if (c is T found && !c.destroyed && c.go.activeInHierarchy)
					return found;
			return null;
		}

		public static T[] FindObjectsOfType<T> () where T : Object {
			List<T> list = new List<T>();
			foreach (Component c in Host.comps)
				if (c is T found && !c.destroyed && c.go.activeInHierarchy)
					list.Add(found);
			return list.ToArray();
		}
	}

	public class Component : Object {
		internal GameObject go;
		internal bool awoken;

		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag { get => go.tag; set => go.tag = value; }
		public override string name { get => go.name; set => go.name = value; }

		public T GetComponent<T> () => go.GetComponent<T>();
		public T[] GetComponents<T> () => go.GetComponents<T>();
		public T GetComponentInParent<T> () => go.GetComponentInParent<T>();
		public T GetComponentInChildren<T> () => go.GetComponentInChildren<T>();
		public void SendMessage (string methodName, object value = null) { go.SendMessage(methodName, value); }
	}

	public class Behaviour : Component {
		internal bool on = true;

		// On a script of an active object this sends OnEnable / OnDisable.
		public bool enabled {
			get => on;
			set {
				if (on == value)
					return;
				on = value;
				if (this is MonoBehaviour m)
					Host.EnabledChanged(m);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started, isOn;		// isOn: OnEnable sent and OnDisable not yet

		public MonoBehaviour () { }

		// Runs the routine at once up to its first yield.
		public Coroutine StartCoroutine (IEnumerator routine) => Host.StartCoroutine(this, routine);
		public void StopCoroutine (Coroutine routine) { if (routine != null) routine.done = true; }
		public void Invoke (string methodName, float time) { Host.AddTimer(this, methodName, time, 0f); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { Host.AddTimer(this, methodName, time, repeatRate); }
		public static void print (object message) { Debug.Log(message); }
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal Coroutine waitFor;
		internal float until;
		internal int frame;
		internal bool done;
		internal Coroutine () { }
	}

	// Waits on game time.
	public sealed class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class GameObject : Object {
		internal List<Component> comps = new List<Component>();
		internal bool active = true, asset;

		public string tag { get; set; } = "Untagged";
		/// <summary>
		/// Any int is accepted and kept here; Unity accepts only layers 0 to 31 and reports an
		/// error for others.
		/// </summary>
		public int layer { get; set; }
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject () : this("New Game Object") { }
		public GameObject (string name) {
			this.name = name;
			transform = new Transform { go = this };
			comps.Add(transform);
			Host.comps.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => !destroyed && active && (transform.mParent is null ? !asset : transform.mParent.go.activeInHierarchy);

		public void SetActive (bool value) {
			if (value == active)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Host.ActiveChanged(this);
		}

		public T AddComponent<T> () where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent (Type componentType) {
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.go = this;
			comps.Add(c);
			Host.comps.Add(c);
			if (Host.held == 0 && activeInHierarchy)
				Host.Wake(c);
			return c;
		}

		public T GetComponent<T> () {
			foreach (Component c in comps)
				if (c is T found)
					return found;
			return default;
		}

		public T[] GetComponents<T> () {
			List<T> list = new List<T>();
			foreach (Component c in comps)
				if (c is T found)
					list.Add(found);
			return list.ToArray();
		}

		// Like Unity, these two only look at active objects.
		public T GetComponentInParent<T> () {
			for (Transform t = transform; !(t is null); t = t.mParent) {
				T found = t.go.activeInHierarchy ? t.go.GetComponent<T>() : default;
				if (found != null)
					return found;
			}
			return default;
		}

		public T GetComponentInChildren<T> () {
			if (!activeInHierarchy)
				return default;
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (found == null)
					found = child.go.GetComponentInChildren<T>();
			return found;
		}

		public void SendMessage (string methodName, object value = null) { Host.SendMessage(this, methodName, value); }
		/// <summary>
		/// A plain string comparison, so a tag that is not defined simply gives false here; Unity
		/// reports an error for a tag not defined in the project.
		/// </summary>
		public bool CompareTag (string tag) => this.tag == tag;

		/// <summary>
		/// Matches the whole name only, so a path made of a parent's name, a slash and a child's
		/// name finds nothing here, unlike Unity, which follows such paths.
		/// </summary>
		public static GameObject Find (string name) {
			foreach (GameObject g in Host.objects)
				if (g.name == name && g.activeInHierarchy)
					return g;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws for a tag not
		/// defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			foreach (GameObject g in Host.objects)
				if (g.tag == tag && g.activeInHierarchy)
					return g;
			return null;
		}

		// Its components and then its children's, depth first.
		internal void Collect (List<Component> list) {
			list.AddRange(comps);
			foreach (Transform child in transform.children)
				child.go.Collect(list);
		}
	}
}
