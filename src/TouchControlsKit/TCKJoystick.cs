using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace TouchControlsKit
{
	[System.Serializable]
	public sealed class Axis
	{
		public bool inverse;
		public bool enabled = true;

		[SerializeField]
		private string name = string.Empty;

		public Axis (string m_Name)
		{
			// A serialized name that is already set wins over the constructor argument.
			name = (name == string.Empty) ? m_Name : name;
		}

		internal float value{ get; private set; }

		public string Name{
			get{ return name; }
			set{
				// Empty names are ignored, so the name never becomes empty through this setter.
				if (name == value || value == string.Empty)
					return;
				name = value;
			}
		}

		internal void SetValue(float m_value){
			// Inversion is applied when the value is stored, so readers get the adjusted sign.
			value = (inverse) ? -m_value : m_value;
		}
	}

	[System.Serializable]
	public  class ActionEvent : UnityEvent { }
	[System.Serializable]
	public class AlwaysActionEvent : UnityEvent<TCKTouchPhase> { }

	[System.Serializable]
	public class AxesEvent : UnityEvent<float, float> { }

	[System.Serializable]
	public class AlwaysAxesEvent : UnityEvent<float, float, TCKTouchPhase> { }

	public enum TCKTouchPhase
	{
		Began,
		Moved,
		Ended
	}

	/// <summary>
	/// The touch joystick: the finger's offset from its centre, clamped to length 1, gives the two
	/// axis values and the current direction.
	/// </summary>
	public class TCKJoystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
	{
		public static TCKJoystick Instance;

		// Screen distance from the centre that counts as a full push.
		public float mf_radius = 100f;

		[HideInInspector]
		public Vector3 mv_currentJoyStick;

		private Axis horizontalAxis = new Axis ("Horizontal");
		private Axis verticalAxis = new Axis ("Vertical");

		public float mf_HorizontalVal{
			get{ return horizontalAxis.value; }
		}

		public float mf_VerticalVal{
			get{ return verticalAxis.value; }
		}

		void Awake ()
		{
			Instance = this;
		}

		public void OnPointerDown (PointerEventData eventData)
		{
			SetAxes (eventData.position);
		}

		public void OnDrag (PointerEventData eventData)
		{
			SetAxes (eventData.position);
		}

		// Lifting the finger keeps mv_currentJoyStick, so the shark stays turned the last way steered.
		public void OnPointerUp (PointerEventData eventData)
		{
			horizontalAxis.SetValue (0f);
			verticalAxis.SetValue (0f);
		}

		private void SetAxes (Vector2 m_Position)
		{
			Vector2 offset = (m_Position - (Vector2)transform.position) / mf_radius;
			if (offset.magnitude > 1f)
				offset = offset.normalized;

			horizontalAxis.SetValue (offset.x);
			verticalAxis.SetValue (offset.y);
			mv_currentJoyStick = new Vector3 (mf_HorizontalVal, mf_VerticalVal, 0f);
		}
	}
}
