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
	
}
