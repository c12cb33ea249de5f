// Stand-in for the Unity engine: Time, and Host (the host's side: loading a scene, running frames, pointer input)
// with the life cycle, messages, coroutines, Invoke, Instantiate and Destroy behind them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.EventSystems;

namespace UnityEngine {

	public static class Time {
		public static float time { get; internal set; }
		/// <summary>
		/// deltaTime is fixed at 0.02 seconds in this stub, unlike Unity, where it is the measured
		/// length of the last frame. Time.time is set by Step, so after 50 steps it reads 1.
		/// </summary>
		public static float deltaTime => 0.02f;
		/// <summary>
		/// This is read-only and fixed at 0.02 here, unlike Unity, where Time.fixedDeltaTime can be
		/// set.
		/// </summary>
		public static float fixedDeltaTime => 0.02f;
	}

	public static class Host {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> comps = new List<Component>();		// creation order
		internal static int held;		// > 0: life-cycle messages held back (scene build, Instantiate)
		static int sFrame;
		static List<Coroutine> sRoutines = new List<Coroutine>();
		static List<Timer> sTimers = new List<Timer>();
		static List<(Object obj, float due)> sDoomed = new List<(Object, float)>();
		static Dictionary<(Type, string), MethodInfo> sMethods = new Dictionary<(Type, string), MethodInfo>();
		const float Eps = 0.001f;

		class Timer { public MonoBehaviour owner; public string name; public float due, rate; }

		public static string SceneName { get; private set; }

		// Unloads the scene, builds the next one with messages held back, then Awake / OnEnable in creation order.
		public static void LoadScene (string name, Action build) {
			foreach (GameObject g in objects.ToArray())
				if (g.transform.mParent is null && !g.asset)
					DestroyNow(g);
			Compact();
			Physics.ClearContacts();
			SceneName = name;
			held++;
			try {
				build();
			} finally {
				held--;
			}
			for (int i = 0; i < comps.Count; i++)
				Wake(comps[i]);
		}

		// Stand-in only: the first scene object of that name, active or not (GameObject.Find sees active ones only).
		public static GameObject Find (string name) {
			foreach (GameObject g in objects) {
				Transform top = g.transform;
				while (!(top.mParent is null))
					top = top.mParent;
				if (g.name == name && !g.destroyed && !top.go.asset)
					return g;
			}
			return null;
		}

		// A GameObject that is an asset: outside the scene, only copied into it by Instantiate.
		public static GameObject Prefab (string name) => new GameObject(name) { asset = true };

		public static void Step (int frames = 1) {
			for (int n = 0; n < frames; n++) {
				sFrame++;
				Time.time = sFrame * 0.02f;
				for (int i = 0; i < comps.Count; i++)
					if (comps[i] is MonoBehaviour m && m.isOn && !m.started) {
						m.started = true;
						Call(m, "Start");
					}
				// Each Step sends FixedUpdate exactly once, before the physics step. In Unity, the
				// number of FixedUpdate calls in a frame depends on how much time has passed and
				// can be zero or several.
				Each("FixedUpdate");
				Physics.Step();
				Each("Update");
				for (int i = 0; i < comps.Count; i++)
					if (comps[i] is Animator a && a.enabled && !a.destroyed && a.go.activeInHierarchy)
						a.Tick();
				RunTimers();
				RunRoutines();
				Each("LateUpdate");
				RunDoomed();
			}
		}

		public static void PointerDown (GameObject target, Vector2 position) { Pointer<IPointerDownHandler>(target, position, (h, e) => h.OnPointerDown(e)); }
		public static void Drag (GameObject target, Vector2 position) { Pointer<IDragHandler>(target, position, (h, e) => h.OnDrag(e)); }
		public static void PointerUp (GameObject target, Vector2 position) { Pointer<IPointerUpHandler>(target, position, (h, e) => h.OnPointerUp(e)); }

		/// <summary>
		/// Only the components on the target itself get the event, and the event data carries
		/// nothing but the position. Unity's event system raycasts to find the object and, if that
		/// object has no handler, passes the event up to the nearest parent that has one.
		/// </summary>
		static void Pointer<T> (GameObject target, Vector2 position, Action<T, PointerEventData> send) {
			PointerEventData data = new PointerEventData { position = position };
			foreach (Component c in target.comps.ToArray())
				if (c is T handler && target.activeInHierarchy && !(c is Behaviour b && !b.enabled)) {
					try {
						send(handler, data);
					} catch (Exception ex) {
						Report(ex, c, typeof(T).Name);
					}
				}
		}

		static void Each (string message) {
			for (int i = 0; i < comps.Count; i++)
				if (comps[i] is MonoBehaviour m && m.isOn && m.started)
					Call(m, message);
		}

		// ---- life cycle ----

		internal static void Wake (Component c) {
			if (c.destroyed || !c.go.activeInHierarchy)
				return;
			MonoBehaviour m = c as MonoBehaviour;
			if (!c.awoken) {
				c.awoken = true;
				if (m != null)
					Call(m, "Awake");
			}
			if (m != null && m.on && !m.isOn && !m.destroyed && m.go.activeInHierarchy) {
				m.isOn = true;
				Call(m, "OnEnable");
			}
		}

		static void Disable (Component c) {
			if (c is MonoBehaviour m && m.isOn) {
				m.isOn = false;
				Call(m, "OnDisable");
			}
		}

		// g's activeInHierarchy changed: wake or disable it and everything under it.
		internal static void ActiveChanged (GameObject g) {
			List<Component> list = new List<Component>();
			g.Collect(list);
			if (g.activeInHierarchy) {
				if (held == 0)
					foreach (Component c in list)
						Wake(c);
			} else {
				foreach (Component c in list)
					if (!c.go.activeInHierarchy)
						Disable(c);
				foreach (Coroutine r in sRoutines)
					if (!r.owner.go.activeInHierarchy)
						r.done = true;
			}
		}

		internal static void EnabledChanged (MonoBehaviour m) {
			if (!m.on)
				Disable(m);
			else if (held == 0 && m.awoken)
				Wake(m);
		}

		// ---- messages ----

		// A method of that name, public or private, declared on the script's class or a base class.
		static MethodInfo Method (Type type, string name) {
			if (sMethods.TryGetValue((type, name), out MethodInfo found))
				return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (mi.Name == name && mi.GetParameters().Length <= 1) {
						found = mi;
						break;
					}
			return sMethods[(type, name)] = found;
		}

		// Calls the named method if the script has one; an exception is logged and the frame goes on.
		internal static bool Call (MonoBehaviour m, string name, object arg = null) {
			MethodInfo mi = Method(m.GetType(), name);
			if (mi == null)
				return false;
			try {
				ParameterInfo[] ps = mi.GetParameters();
				object[] args = null;
				if (ps.Length == 1) {
					Type type = ps[0].ParameterType;
					args = new[] { arg is IConvertible && type.IsPrimitive && !type.IsInstanceOfType(arg) ? Convert.ChangeType(arg, type) : arg };
				}
				if (mi.Invoke(m, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
					m.StartCoroutine(routine);
			} catch (Exception ex) {
				Report(ex, m, name);
			}
			return true;
		}

		static void Report (Exception ex, Object script, string what) {
			string at = ex.StackTrace == null ? "" : " " + ex.StackTrace.Split('\n')[0].Trim();
			Debug.LogError(ex.GetType().Name + ": " + ex.Message + " (" + what + " of " + script + ")" + at);
		}

		// Every script of an active object, enabled or not.
		internal static void SendMessage (GameObject g, string name, object arg) {
			bool received = false;
			if (g.activeInHierarchy)
				foreach (Component c in g.comps.ToArray())
					if (c is MonoBehaviour m && !m.destroyed && Call(m, name, arg))
						received = true;
			if (!received)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// The enabled scripts of an active object (physics messages).
		internal static void Notify (GameObject g, string name, object arg) {
			foreach (Component c in g.comps.ToArray())
				if (c is MonoBehaviour m && m.isOn)
					Call(m, name, arg);
		}

		internal static void AddTimer (MonoBehaviour owner, string name, float time, float rate) {
			sTimers.Add(new Timer { owner = owner, name = name, due = Time.time + time, rate = rate });
		}

		static void RunTimers () {
			foreach (Timer t in sTimers.ToArray()) {
				if (t.owner.destroyed)
					sTimers.Remove(t);
				if (t.owner.destroyed || Time.time < t.due - Eps)
					continue;
				if (t.rate > 0f)
					t.due += t.rate;
				else
					sTimers.Remove(t);
				if (!Call(t.owner, t.name))
					Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.name + " couldn't be called.");
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine (MonoBehaviour m, IEnumerator routine) {
			if (!m.go.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + m.name + "' is inactive!");
				return null;
			}
			Coroutine r = new Coroutine { owner = m };
			r.stack.Push(routine);
			sRoutines.Add(r);
			Advance(r);
			return r;
		}

		// Runs up to the next yield: null waits a frame, WaitForSeconds game time, a Coroutine its end; an IEnumerator runs nested.
		static void Advance (Coroutine r) {
			r.frame = sFrame;
			r.until = 0f;
			r.waitFor = null;
			while (r.stack.Count > 0 && !r.done) {
				IEnumerator e = r.stack.Peek();
				bool more;
				try {
					more = e.MoveNext();
				} catch (Exception ex) {
					Report(ex, r.owner, "a coroutine");
					break;
				}
				if (!more)
					r.stack.Pop();
				else if (e.Current is IEnumerator inner)
					r.stack.Push(inner);
				else {
					if (e.Current is WaitForSeconds wait)
						r.until = Time.time + wait.seconds;
					else if (e.Current is Coroutine other)
						r.waitFor = other;
					return;
				}
			}
			r.done = true;
		}

		static void RunRoutines () {
			for (int i = 0; i < sRoutines.Count; i++) {
				Coroutine r = sRoutines[i];
				if (!r.done && (r.owner.destroyed || !r.owner.go.activeInHierarchy))
					r.done = true;
				if (r.done || r.frame == sFrame || r.waitFor != null && !r.waitFor.done || Time.time < r.until - Eps)
					continue;
				Advance(r);
			}
			sRoutines.RemoveAll(r => r.done);
		}

		// ---- destroy ----

		internal static void Destroy (Object obj, float t) {
			if (obj)
				sDoomed.Add((obj, Time.time + t));
		}

		static void RunDoomed () {
			List<(Object obj, float due)> due = sDoomed.FindAll(d => Time.time >= d.due - Eps);
			sDoomed.RemoveAll(d => Time.time >= d.due - Eps);
			foreach ((Object obj, float _) in due)
				DestroyNow(obj);
			Compact();
		}

		static void DestroyNow (Object obj) {
			// Destroying a Transform is ignored here without a message. Unity refuses it and logs
			// an error.
			if (!obj || obj is Transform)
				return;
			if (obj is Component c) {
				Disable(c);
				c.destroyed = true;
				c.go.comps.Remove(c);
			} else if (obj is GameObject g) {
				List<Component> list = new List<Component>();
				g.Collect(list);
				foreach (Component each in list)
					Disable(each);
				Kill(g);
				g.transform.mParent?.children.Remove(g.transform);
			} else
				obj.destroyed = true;
		}

		static void Kill (GameObject g) {
			g.destroyed = true;
			foreach (Component c in g.comps)
				c.destroyed = true;
			foreach (Transform child in g.transform.children)
				Kill(child.go);
		}

		static void Compact () {
			comps.RemoveAll(c => c.destroyed);
			objects.RemoveAll(g => g.destroyed);
		}

		// ---- Instantiate ----

		// Copies the object with its children and components; references inside the copy point at the copies.
		internal static Object Clone (Object original, bool place, Vector3 position, Quaternion rotation) {
			GameObject source = original is Component oc ? oc.go : original as GameObject;
			if (source is null)
				return original.Shallow();
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root;
			held++;
			try {
				root = CopyTree(source, null, map);
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component from && !(from is Transform)) {
						if (from is Behaviour b)
							((Behaviour)pair.Value).on = b.on;
						CopyFields(from, pair.Value, map);
					}
			} finally {
				held--;
			}
			root.name = source.name + "(Clone)";
			root.transform.position = place ? position : source.transform.position;
			root.transform.rotation = place ? rotation : source.transform.rotation;
			if (root.activeInHierarchy)
				ActiveChanged(root);
			return map[original];
		}

		static GameObject CopyTree (GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject g = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
			Transform t = g.transform, from = source.transform;
			map[source] = g;
			map[from] = t;
			t.mParent = parent;
			parent?.children.Add(t);
			t.localPosition = from.localPosition;
			t.localRotation = from.localRotation;
			t.localScale = from.localScale;
			foreach (Component c in source.comps)
				if (!(c is Transform))
					map[c] = g.AddComponent(c.GetType());
			foreach (Transform child in from.children)
				CopyTree(child.go, t, map);
			return g;
		}

		// What Unity serializes: a script's public or [SerializeField] fields, an engine component's own state.
		static void CopyFields (object from, object to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType) {
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && Serialized(f.FieldType)
							&& (engine || f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
						f.SetValue(to, CopyValue(f.GetValue(from), map));
			}
		}

		static bool Serialized (Type t) =>
			t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
			|| t.IsArray && t.GetArrayRank() == 1 && Serialized(t.GetElementType())
			|| t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Serialized(t.GetGenericArguments()[0])
			|| t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
				&& t.Namespace?.StartsWith("System") != true;

		static object CopyValue (object value, Dictionary<Object, Object> map) {
			switch (value) {
			case null:
				return null;
			case Object obj:
				return map.TryGetValue(obj, out Object copy) ? copy : obj;
			case string _:
				return value;
			case Array array:
				Array newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					newArray.SetValue(CopyValue(array.GetValue(i), map), i);
				return newArray;
			case IList list:
				IList newList = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					newList.Add(CopyValue(item, map));
				return newList;
			}
			Type type = value.GetType();
			if (type.IsValueType)
				return value;
			object plain = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
			CopyFields(value, plain, map);
			return plain;
		}
	}
}
