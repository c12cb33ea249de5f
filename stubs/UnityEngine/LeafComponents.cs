// Stand-in for the Unity engine: the leaf components and assets (Animator, Animation, particles, audio, Camera, renderers, Sprite).
using System.Collections.Generic;

namespace UnityEngine {

	// Keeps the parameters it is given. A trigger stays set until GetBool reads it or ResetTrigger clears it.
	public class Animator : Behaviour {
		HashSet<string> mTriggers = new HashSet<string>();
		Dictionary<string, bool> mBools = new Dictionary<string, bool>();
		Dictionary<string, float> mFloats = new Dictionary<string, float>();
		Dictionary<string, int> mInts = new Dictionary<string, int>();
		Dictionary<int, float> mLayerWeights = new Dictionary<int, float>();

		public void SetTrigger (string name) { mTriggers.Add(name); }
		public void ResetTrigger (string name) { mTriggers.Remove(name); }
		public void SetBool (string name, bool value) { mBools[name] = value; }
		public bool GetBool (string name) => mTriggers.Remove(name) || mBools.TryGetValue(name, out bool v) && v;
		public void SetFloat (string name, float value) { mFloats[name] = value; }
		public float GetFloat (string name) => mFloats.TryGetValue(name, out float v) ? v : 0f;
		public void SetInteger (string name, int value) { mInts[name] = value; }
		public int GetInteger (string name) => mInts.TryGetValue(name, out int v) ? v : 0;
		public void SetLayerWeight (int layerIndex, float weight) { mLayerWeights[layerIndex] = weight; }
		// The base layer weighs 1, the others 0, until set.
		public float GetLayerWeight (int layerIndex) => mLayerWeights.TryGetValue(layerIndex, out float w) ? w : layerIndex == 0 ? 1f : 0f;

		// Stand-in only: an animation event as an editor puts it on a clip. While the bool parameter is
		// true, the clip loops and sends the function to the animator's object every `every` seconds.
		class AnimEvent { public string param, function; public float every, time; }
		List<AnimEvent> mEvents = new List<AnimEvent>();

		public void AddEvent (string boolName, string function, float every) {
			mEvents.Add(new AnimEvent { param = boolName, function = function, every = every });
		}

		internal void Tick () {
			foreach (AnimEvent e in mEvents) {
				e.time = mBools.TryGetValue(e.param, out bool on) && on ? e.time + Time.deltaTime : 0f;
				if (e.time >= e.every - 0.001f) {
					e.time = 0f;
					gameObject.SendMessage(e.function);
				}
			}
		}
	}

	// Legacy animation: keeps a state per clip name and the name of the last clip asked for.
	public class Animation : Behaviour {
		public AnimationClip clip;
		Dictionary<string, AnimationState> mStates = new Dictionary<string, AnimationState>();

		// Stand-in only: the clip last given to Play or CrossFade.
		public string lastPlayed { get; private set; }

		public void Play (string animation) { lastPlayed = animation; }
		public void CrossFade (string animation) { lastPlayed = animation; }

		public AnimationState this[string name] {
			get {
				if (!mStates.TryGetValue(name, out AnimationState state))
					mStates[name] = state = new AnimationState { name = name };
				return state;
			}
		}
	}

	public class AnimationState {
		public float speed = 1f;
		public string name;
	}

	public class AnimationClip : Object { }

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class ParticleEmitter : Component {
		public bool emit;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }

		public void PlayOneShot (AudioClip clip) {
			if (clip == null)
				Debug.LogError("PlayOneShot was called with a null AudioClip.");
			else
				Debug.Log("Sound: " + clip.name);
		}
	}

	public class AudioClip : Object { }

	public class AudioListener : Behaviour {
		public static float volume { get; set; } = 1f;
	}

	public class Sprite : Object { }

	public class Camera : Behaviour {
		public float fieldOfView = 60f;

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main {
			get {
				foreach (Camera c in FindObjectsOfType<Camera>())
					if (c.enabled && c.gameObject.activeInHierarchy && c.tag == "MainCamera")
						return c;
				return null;
			}
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }
}
