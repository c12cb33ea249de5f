// Stand-in for the Unity engine: UnityEngine.UI (Image, Text, Slider, Button), UnityEngine.Events (UnityEvent)
// and UnityEngine.EventSystems (the pointer handlers, which the host calls).
using System.Collections.Generic;

namespace UnityEngine.UI {

	public class Image : Behaviour {
		public Color color = Color.white;
		public Sprite sprite;
		public bool raycastTarget = true;
		/// <summary>
		/// Unity clamps fillAmount to 0 through 1; this field takes any value.
		/// </summary>
		public float fillAmount = 1f;
	}

	public class Text : Behaviour {
		public string text = "";
	}

	public class Slider : Behaviour {
		/// <summary>
		/// Plain fields: value is not clamped to minValue and maxValue as Unity's Slider does, and
		/// setting it raises no event.
		/// </summary>
		public float value, minValue, maxValue = 1f;
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}
}

namespace UnityEngine.Events {

	public delegate void UnityAction ();
	public delegate void UnityAction<T0> (T0 arg0);
	public delegate void UnityAction<T0, T1> (T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2> (T0 arg0, T1 arg1, T2 arg2);

	public class UnityEvent {
		List<UnityAction> mCalls = new List<UnityAction>();
		public void AddListener (UnityAction call) { mCalls.Add(call); }
		public void RemoveAllListeners () { mCalls.Clear(); }
		public void Invoke () { foreach (UnityAction call in mCalls.ToArray()) call(); }
	}

	public class UnityEvent<T0> {
		List<UnityAction<T0>> mCalls = new List<UnityAction<T0>>();
		public void AddListener (UnityAction<T0> call) { mCalls.Add(call); }
		public void RemoveAllListeners () { mCalls.Clear(); }
		public void Invoke (T0 arg0) { foreach (UnityAction<T0> call in mCalls.ToArray()) call(arg0); }
	}

	public class UnityEvent<T0, T1> {
		List<UnityAction<T0, T1>> mCalls = new List<UnityAction<T0, T1>>();
		public void AddListener (UnityAction<T0, T1> call) { mCalls.Add(call); }
		public void RemoveAllListeners () { mCalls.Clear(); }
		public void Invoke (T0 arg0, T1 arg1) { foreach (UnityAction<T0, T1> call in mCalls.ToArray()) call(arg0, arg1); }
	}

	public class UnityEvent<T0, T1, T2> {
		List<UnityAction<T0, T1, T2>> mCalls = new List<UnityAction<T0, T1, T2>>();
		public void AddListener (UnityAction<T0, T1, T2> call) { mCalls.Add(call); }
		public void RemoveAllListeners () { mCalls.Clear(); }
		public void Invoke (T0 arg0, T1 arg1, T2 arg2) { foreach (UnityAction<T0, T1, T2> call in mCalls.ToArray()) call(arg0, arg1, arg2); }
	}
}

namespace UnityEngine.EventSystems {

	public class PointerEventData {
		public Vector2 position;
	}

	public interface IPointerDownHandler { void OnPointerDown (PointerEventData eventData); }
	public interface IDragHandler { void OnDrag (PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp (PointerEventData eventData); }
}
