// Stand-in for the DOTween plug-in (DG.Tweening): the shortcuts DOMove, DOLookAt, DORotateQuaternion,
// DOShakeRotation, DOKill and Image.DOColor, with SetEase, SetId, SetDelay, OnStart and OnComplete.
// Tweens run over frames on a hidden runner object; a scene load destroys it and its tweens with it.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {

	public delegate void TweenCallback ();

	public enum Ease { Linear, InSine, OutSine, OutQuad }

	public enum AxisConstraint { None }

	public class Tween {
		internal Object target;
		internal object id;
		internal Ease ease = Ease.OutQuad;
		internal float duration, delay, elapsed;
		internal bool started;
		internal TweenCallback onStart, onComplete;
		internal System.Action begin;		// takes the start value
		internal System.Action<float> apply;	// applies the eased fraction, exactly the end value at 1
	}

	public class Tweener : Tween {
	}

	public static class TweenSettingsExtensions {
		public static T SetEase<T> (this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		public static T SetId<T> (this T t, object id) where T : Tween { t.id = id; return t; }
		public static T SetDelay<T> (this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T OnStart<T> (this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
		public static T OnComplete<T> (this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
	}

	public static class ShortcutExtensions {

		public static Tweener DOMove (this Transform target, Vector3 endValue, float duration) {
			Vector3 from = Vector3.zero;
			return DOTweenRunner.Add (target, duration, () => from = target.position,
				f => target.position = f >= 1f ? endValue : from + (endValue - from) * f);
		}

		public static Tweener DOLookAt (this Transform target, Vector3 towards, float duration, AxisConstraint axisConstraint = AxisConstraint.None, Vector3? up = null) {
			Quaternion from = Quaternion.identity, to = Quaternion.identity;
			return DOTweenRunner.Add (target, duration, () => {
				from = target.rotation;
				to = Quaternion.LookRotation (towards - target.position, up ?? Vector3.up);
			}, f => target.rotation = f >= 1f ? to : Quaternion.Slerp (from, to, f));
		}

		public static Tweener DORotateQuaternion (this Transform target, Quaternion endValue, float duration) {
			Quaternion from = Quaternion.identity;
			return DOTweenRunner.Add (target, duration, () => from = target.rotation,
				f => target.rotation = f >= 1f ? endValue : Quaternion.Slerp (from, endValue, f));
		}

		// Swings vibrato times around the start rotation, fading out, and ends on it. randomness is taken
		// but the swing is regular.
		public static Tweener DOShakeRotation (this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90) {
			Quaternion start = Quaternion.identity;
			Tweener tween = DOTweenRunner.Add (target, duration, () => start = target.rotation,
				f => target.rotation = f >= 1f ? start : start * Quaternion.Euler (strength * ((1f - f) * Mathf.Sin (f * vibrato * Mathf.PI * 2f))));
			tween.ease = Ease.Linear;
			return tween;
		}

		public static Tweener DOColor (this UnityEngine.UI.Image target, Color endValue, float duration) {
			Color from = endValue;
			return DOTweenRunner.Add (target, duration, () => from = target.color,
				f => target.color = f >= 1f ? endValue : Color.Lerp (from, endValue, f));
		}

		/// <summary>
		/// Stops the tweens of target; with complete they first jump to their end and call OnComplete.
		/// Returns how many were stopped.
		/// </summary>
		public static int DOKill (this Component target, bool complete = false) {
			return DOTweenRunner.Kill (target, complete);
		}
	}

	// The hidden object whose Update drives every tween.
	class DOTweenRunner : MonoBehaviour {

		static DOTweenRunner sRunner;
		static List<Tween> sTweens = new List<Tween> ();

		internal static Tweener Add (Object target, float duration, System.Action begin, System.Action<float> apply) {
			if (sRunner == null) {
				// None yet, or a scene load destroyed it together with the scene its tweens ran in.
				sTweens.Clear ();
				sRunner = new GameObject ("[DOTween]").AddComponent<DOTweenRunner> ();
			}
			Tweener tween = new Tweener ();
			tween.target = target;
			tween.duration = duration;
			tween.begin = begin;
			tween.apply = apply;
			sTweens.Add (tween);
			return tween;
		}

		internal static int Kill (Object target, bool complete) {
			int count = 0;
			foreach (Tween tween in sTweens.ToArray ()) {
				if (tween.target == target) {
					sTweens.Remove (tween);
					count++;
					if (complete) {
						Finish (tween);
					}
				}
			}
			return count;
		}

		void Update () {
			foreach (Tween tween in sTweens.ToArray ()) {
				if (!sTweens.Contains (tween)) {
					continue;		// killed by a callback earlier in this frame
				}
				if (tween.target == null) {
					sTweens.Remove (tween);		// its object was destroyed
					continue;
				}
				tween.elapsed += Time.deltaTime;
				// Within a thousandth of a second counts as reached, as the engine's timers do.
				if (tween.elapsed < tween.delay - 0.001f) {
					continue;
				}
				if (!tween.started) {
					tween.started = true;
					tween.begin ();
					if (tween.onStart != null) {
						tween.onStart ();
					}
				}
				float run = tween.elapsed - tween.delay;
				if (run < tween.duration - 0.001f) {
					tween.apply (EaseValue (tween.ease, Mathf.Clamp01 (run / tween.duration)));
				} else {
					sTweens.Remove (tween);
					Finish (tween);
				}
			}
		}

		static void Finish (Tween tween) {
			if (!tween.started) {
				tween.started = true;
				tween.begin ();
			}
			tween.apply (1f);
			if (tween.onComplete != null) {
				tween.onComplete ();
			}
		}

		static float EaseValue (Ease ease, float t) {
			switch (ease) {
			case Ease.Linear:
				return t;
			case Ease.InSine:
				return 1f - Mathf.Cos (t * Mathf.PI / 2f);
			case Ease.OutSine:
				return Mathf.Sin (t * Mathf.PI / 2f);
			default:
				return t * (2f - t);
			}
		}
	}
}
