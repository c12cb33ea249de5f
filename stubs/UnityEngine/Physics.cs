// Stand-in for the Unity engine: colliders (each a sphere), Rigidbody, CharacterController, collisions and the ray tests.
using System.Collections.Generic;

namespace UnityEngine {

	// Every collider is a sphere at transform.position + transform.rotation * center (scale is ignored).
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;

		// The nearest Rigidbody on its object or a parent.
		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; !(t is null); t = t.mParent)
					if (t.go.GetComponent<Rigidbody>() is Rigidbody body)
						return body;
				return null;
			}
		}

		internal virtual float Radius => 0f;
		internal virtual Vector3 Offset => Vector3.zero;
		internal Vector3 Centre => transform.position + transform.rotation * Offset;
		internal bool Live => enabled && !destroyed && go.activeInHierarchy;
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
		public Vector3 center;
		internal override float Radius => radius;
		internal override Vector3 Offset => center;
	}

	public class CapsuleCollider : Collider {
		public float radius = 0.5f, height = 2f;
		public Vector3 center;
		internal override float Radius => Mathf.Max(radius, height / 2f);
		internal override Vector3 Offset => center;
	}

	public class CharacterController : Collider {
		public float radius = 0.5f, height = 2f;
		public Vector3 center;
		internal override float Radius => Mathf.Max(radius, height / 2f);
		internal override Vector3 Offset => center;

		// Moves the transform; nothing blocks it.
		public CollisionFlags Move (Vector3 motion) {
			transform.position += motion;
			return CollisionFlags.None;
		}
	}

	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	// Moves its transform by velocity each frame unless kinematic.
	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Collision {
		public Collider collider { get; internal set; }
		// As the engine does: the object holding the other collider's Rigidbody, else the collider's own.
		public GameObject gameObject => transform.gameObject;
		public Transform transform => collider.attachedRigidbody is Rigidbody body ? body.transform : collider.transform;
		public ContactPoint[] contacts { get; internal set; }
	}

	public struct ContactPoint {
		public Vector3 point { get; internal set; }
	}

	public struct RaycastHit {
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform => collider is null ? null : collider.attachedRigidbody is Rigidbody body ? body.transform : collider.transform;
	}

	// The tests skip spheres that hold the start point; the nearest hit wins.
	public static class Physics {
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1) =>
			Cast(origin, direction, 0f, out hitInfo, maxDistance, layerMask);

		public static bool Linecast (Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = -1) =>
			Cast(start, end - start, 0f, out hitInfo, (end - start).magnitude, layerMask);

		// A sphere of the given radius swept from the middle of point1 and point2.
		public static bool CapsuleCast (Vector3 point1, Vector3 point2, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1) =>
			Cast((point1 + point2) * 0.5f, direction, radius, out hitInfo, maxDistance, layerMask);

		static bool Cast (Vector3 origin, Vector3 direction, float radius, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = default;
			Vector3 dir = direction.normalized;
			if (dir.sqrMagnitude == 0f)
				return false;
			bool found = false;
			foreach (Collider c in Colliders()) {
				float r = c.Radius + radius;
				if (r <= 0f || (layerMask & (1 << c.go.layer)) == 0)
					continue;
				Vector3 centre = c.Centre, oc = origin - centre;
				float b = Vector3.Dot(oc, dir), cc = oc.sqrMagnitude - r * r, disc = b * b - cc;
				if (cc < 0f || disc < 0f)
					continue;
				float t = -b - Mathf.Sqrt(disc);
				if (t < 0f || t > maxDistance || found && t >= hitInfo.distance)
					continue;
				Vector3 p = origin + dir * t;
				hitInfo = new RaycastHit { collider = c, distance = t, point = p + (centre - p) * (radius / r) };
				found = true;
			}
			return found;
		}

		// Enabled colliders on active scene objects, in creation order.
		internal static List<Collider> Colliders () {
			List<Collider> list = new List<Collider>();
			foreach (Component c in Host.comps)
				if (c is Collider col && col.Live)
					list.Add(col);
			return list;
		}

		static Dictionary<(Collider, Collider), bool> sContacts = new Dictionary<(Collider, Collider), bool>();

		internal static void ClearContacts () { sContacts.Clear(); }

		// Once a frame after FixedUpdate: bodies move, then overlaps start, stay and end.
		internal static void Step () {
			foreach (Component c in Host.comps.ToArray())
				if (c is Rigidbody body && !body.isKinematic && !body.destroyed && body.go.activeInHierarchy)
					body.transform.position += body.velocity * Time.deltaTime;
			List<Collider> cols = Colliders();
			Dictionary<(Collider, Collider), bool> now = new Dictionary<(Collider, Collider), bool>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++) {
					Collider a = cols[i], b = cols[j];
					if (!a.Live || !b.Live)
						continue;
					Vector3 pa = a.Centre, pb = b.Centre;
					float r = a.Radius + b.Radius;
					Rigidbody body = a.attachedRigidbody;
					if ((pa - pb).sqrMagnitude >= r * r || body != null && body == b.attachedRigidbody)
						continue;
					bool trigger = a.isTrigger || b.isTrigger;
					now[(a, b)] = trigger;
					if (!sContacts.ContainsKey((a, b))) {
						if (trigger) {
							Tell(a, "OnTriggerEnter", b);
							Tell(b, "OnTriggerEnter", a);
						} else {
							ContactPoint[] contacts = { new ContactPoint { point = (pa + pb) * 0.5f } };
							Tell(a, "OnCollisionEnter", new Collision { collider = b, contacts = contacts });
							Tell(b, "OnCollisionEnter", new Collision { collider = a, contacts = contacts });
						}
					} else if (trigger) {
						Tell(a, "OnTriggerStay", b);
						Tell(b, "OnTriggerStay", a);
					}
				}
			Dictionary<(Collider, Collider), bool> old = sContacts;
			sContacts = now;
			foreach (KeyValuePair<(Collider, Collider), bool> pair in old)
				if (pair.Value && !now.ContainsKey(pair.Key) && pair.Key.Item1.Live && pair.Key.Item2.Live) {
					Tell(pair.Key.Item1, "OnTriggerExit", pair.Key.Item2);
					Tell(pair.Key.Item2, "OnTriggerExit", pair.Key.Item1);
				}
		}

		// To the scripts of the collider's object and of the object holding its Rigidbody.
		static void Tell (Collider c, string message, object arg) {
			Host.Notify(c.go, message, arg);
			Rigidbody body = c.attachedRigidbody;
			if (body != null && body.go != c.go)
				Host.Notify(body.go, message, arg);
		}
	}
}
