// Stand-in for the Unity engine: Transform (the hierarchy, local and world placement) and RectTransform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	// Enumerates its direct children. World values go through the parent chain (position, rotation and scale).
	public class Transform : Component, IEnumerable {
		internal Transform mParent;
		internal List<Transform> children = new List<Transform>();
		Vector3 mPosition, mScale = Vector3.one;
		Quaternion mRotation = Quaternion.identity;

		internal Transform () { }

		public Vector3 localPosition { get => mPosition; set => mPosition = value; }
		public Quaternion localRotation { get => mRotation; set => mRotation = value; }
		public Vector3 localScale { get => mScale; set => mScale = value; }

		public Vector3 position {
			get => mParent is null ? mPosition : mParent.TransformPoint(mPosition);
			set => mPosition = mParent is null ? value : mParent.InverseTransformPoint(value);
		}

		public Quaternion rotation {
			get => mParent is null ? mRotation : mParent.rotation * mRotation;
			set => mRotation = mParent is null ? value : Quaternion.Inverse(mParent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		Vector3 LossyScale => mParent is null ? mScale : Vector3.Scale(mParent.LossyScale, mScale);

		public Transform parent { get => mParent; set => SetParent(value, true); }
		public int childCount => children.Count;
		public Transform GetChild (int index) => children[index];
		public IEnumerator GetEnumerator () => children.ToArray().GetEnumerator();

		public void SetParent (Transform parent) { SetParent(parent, true); }

		public void SetParent (Transform parent, bool worldPositionStays) {
			bool wasActive = go.activeInHierarchy;
			Vector3 pos = position, scale = LossyScale;
			Quaternion rot = rotation;
			mParent?.children.Remove(this);
			mParent = parent;
			parent?.children.Add(this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				mScale = Divide(scale, parent is null ? Vector3.one : parent.LossyScale);
			}
			if (wasActive != go.activeInHierarchy)
				Host.ActiveChanged(go);
		}

		public Vector3 TransformDirection (Vector3 direction) => rotation * direction;

		public Vector3 TransformPoint (Vector3 position) {
			Vector3 p = mPosition + mRotation * Vector3.Scale(mScale, position);
			return mParent is null ? p : mParent.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint (Vector3 position) {
			Vector3 p = mParent is null ? position : mParent.InverseTransformPoint(position);
			return Divide(Quaternion.Inverse(mRotation) * (p - mPosition), mScale);
		}

		// Space.Self, Unity's default: about and along its own axes.
		public void Rotate (Vector3 eulers) { mRotation = mRotation * Quaternion.Euler(eulers); }
		public void Rotate (float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }
		public void Translate (Vector3 translation) { position += rotation * translation; }

		public void LookAt (Transform target) { LookAt(target.position); }

		public void LookAt (Vector3 worldPosition) {
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude > 0f)
				rotation = Quaternion.LookRotation(dir);
		}

		// A zero scale component gives 0 instead of infinity.
		static Vector3 Divide (Vector3 a, Vector3 b) =>
			new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
	}

	/// <summary>
	/// Unlike Unity, where RectTransform derives from Transform and takes its place on the object,
	/// this is a separate component beside the object's Transform, so GetComponent&lt;Transform&gt;
	/// never returns it; its anchoredPosition also ignores the anchors and pivot that Unity
	/// measures it from.
	/// </summary>
	public class RectTransform : Component {
		// The x and y of transform.localPosition.
		public Vector2 anchoredPosition {
			get => transform.localPosition;
			set => transform.localPosition = new Vector3(value.x, value.y, transform.localPosition.z);
		}
	}
}
