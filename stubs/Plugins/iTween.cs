// Stand-in for the iTween plug-in: Hash, MoveTo, MoveBy, ScaleTo, ValueTo and PunchScale. Each call adds
// an iTween component to the target object, which tweens over frames, applies the end value, sends its
// callbacks by name and then destroys itself.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, spring, easeInQuart, easeInOutQuart, easeOutExpo, easeOutElastic, easeOutBack }

	enum Kind { MoveTo, MoveBy, ScaleTo, ValueTo, PunchScale }

	Kind mKind;
	Hashtable mArgs;
	EaseType mEase;
	float mf_time, mf_delay, mf_elapsed;
	bool mb_local, mb_started;
	Vector3 mv_from, mv_to;
	float mf_from, mf_to;

	/// <summary>
	/// Key/value pairs into a table: Hash("time", 1, "x", 2f).
	/// </summary>
	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table [args [i]] = args [i + 1];
		}
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, args, Kind.MoveTo); }
	public static void MoveBy (GameObject target, Hashtable args) { Launch (target, args, Kind.MoveBy); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, args, Kind.ScaleTo); }
	public static void ValueTo (GameObject target, Hashtable args) { Launch (target, args, Kind.ValueTo); }
	public static void PunchScale (GameObject target, Hashtable args) { Launch (target, args, Kind.PunchScale); }

	static void Launch (GameObject target, Hashtable args, Kind kind) {
		// Keys in any letter case; ints and doubles become floats.
		Hashtable clean = new Hashtable ();
		foreach (DictionaryEntry entry in args) {
			object value = entry.Value;
			if (value is int || value is double || value is long) {
				value = System.Convert.ToSingle (value);
			}
			clean [((string)entry.Key).ToLower ()] = value;
		}
		iTween tween = target.AddComponent<iTween> ();
		tween.mKind = kind;
		tween.mArgs = clean;
		tween.mf_time = clean.Contains ("time") ? (float)clean ["time"] : 1f;
		tween.mf_delay = clean.Contains ("delay") ? (float)clean ["delay"] : 0f;
		tween.mb_local = clean.Contains ("islocal") && (bool)clean ["islocal"];
		tween.mEase = EaseType.easeOutExpo;
		if (clean ["easetype"] is EaseType) {
			tween.mEase = (EaseType)clean ["easetype"];
		} else if (clean ["easetype"] is string) {
			tween.mEase = (EaseType)System.Enum.Parse (typeof (EaseType), (string)clean ["easetype"], true);
		}
	}

	void Update () {
		mf_elapsed += Time.deltaTime;
		// Within a thousandth of a second counts as reached, as the engine's timers do.
		if (mf_elapsed < mf_delay - 0.001f) {
			return;
		}
		if (!mb_started) {
			mb_started = true;
			Begin ();
		}
		float run = mf_elapsed - mf_delay;
		float t = run >= mf_time - 0.001f ? 1f : Mathf.Clamp01 (run / mf_time);
		Apply (t);
		if (t >= 1f) {
			Destroy (this);
			if (mArgs.Contains ("oncomplete")) {
				CallbackTarget ("oncompletetarget").SendMessage ((string)mArgs ["oncomplete"]);
			}
		}
	}

	// Takes the start values when the tween starts (after its delay), as iTween does.
	void Begin () {
		// A newer tween of the same kind on this object replaces the older ones.
		foreach (iTween other in GetComponents<iTween> ()) {
			if (other != this && other.mKind == mKind && other.mb_started) {
				Destroy (other);
			}
		}
		switch (mKind) {
		case Kind.MoveTo:
			mv_from = mb_local ? transform.localPosition : transform.position;
			mv_to = Target ("position", mv_from);
			break;
		case Kind.MoveBy:
			mv_from = mb_local ? transform.localPosition : transform.position;
			mv_to = mv_from + Target ("amount", Vector3.zero);
			break;
		case Kind.ScaleTo:
			mv_from = transform.localScale;
			mv_to = Target ("scale", mv_from);
			break;
		case Kind.PunchScale:
			mv_from = transform.localScale;
			mv_to = Target ("amount", Vector3.zero);
			break;
		case Kind.ValueTo:
			mf_from = (float)mArgs ["from"];
			mf_to = (float)mArgs ["to"];
			break;
		}
	}

	// The Vector3 under key (or start), with "x", "y" and "z" taking over single axes.
	Vector3 Target (string key, Vector3 start) {
		Vector3 v = mArgs.Contains (key) ? (Vector3)mArgs [key] : start;
		if (mArgs.Contains ("x")) v.x = (float)mArgs ["x"];
		if (mArgs.Contains ("y")) v.y = (float)mArgs ["y"];
		if (mArgs.Contains ("z")) v.z = (float)mArgs ["z"];
		return v;
	}

	void Apply (float t) {
		float f = t >= 1f ? 1f : Ease (mEase, t);
		Vector3 v = t >= 1f ? mv_to : mv_from + (mv_to - mv_from) * f;
		switch (mKind) {
		case Kind.MoveTo:
		case Kind.MoveBy:
			if (mb_local) {
				transform.localPosition = v;
			} else {
				transform.position = v;
			}
			break;
		case Kind.ScaleTo:
			transform.localScale = v;
			break;
		case Kind.PunchScale:
			// A decaying shake around the start scale that ends back on it.
			transform.localScale = t >= 1f ? mv_from : mv_from + mv_to * (System.MathF.Pow (2f, -10f * t) * Mathf.Sin (t * Mathf.PI * 2f / 0.3f));
			break;
		case Kind.ValueTo:
			float value = t >= 1f ? mf_to : mf_from + (mf_to - mf_from) * f;
			if (mArgs.Contains ("onupdate")) {
				CallbackTarget ("onupdatetarget").SendMessage ((string)mArgs ["onupdate"], value);
			}
			break;
		}
	}

	GameObject CallbackTarget (string key) {
		return mArgs.Contains (key) ? (GameObject)mArgs [key] : gameObject;
	}

	static float Ease (EaseType ease, float t) {
		switch (ease) {
		case EaseType.linear:
			return t;
		case EaseType.spring:
			// Overshoots, swings back and settles on 1.
			return 1f - (1f - t) * (1f - t) * Mathf.Cos (t * Mathf.PI * 3.5f);
		case EaseType.easeInQuart:
			return t * t * t * t;
		case EaseType.easeInOutQuart:
			return t < 0.5f ? 8f * t * t * t * t : 1f - 8f * System.MathF.Pow (1f - t, 4f);
		case EaseType.easeOutElastic:
			return 1f + System.MathF.Pow (2f, -10f * t) * Mathf.Sin ((t - 0.075f) * Mathf.PI * 2f / 0.3f);
		case EaseType.easeOutBack:
			float u = t - 1f;
			return 1f + u * u * (2.70158f * u + 1.70158f);
		default:
			return 1f - System.MathF.Pow (2f, -10f * t);
		}
	}
}
