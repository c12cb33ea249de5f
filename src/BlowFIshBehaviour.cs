using UnityEngine;

/// <summary>
/// Swells the blowfish when the shark comes near and shrinks it back to its own size when it
/// calms down.
/// </summary>
public class BlowFIshBehaviour : MonoBehaviour {
	// How many times its own size the blowfish swells to.
	public float mf_swellScale = 2f;

	private Vector3 mv_startScale;

	void Awake () {
		mv_startScale = transform.localScale;
	}

	public void OnTriggerDetected () {
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", mv_startScale * mf_swellScale, "time", 0.5f, "easetype", iTween.EaseType.spring));
	}

	public void GetSmaller () {
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", mv_startScale, "time", 0.5f, "easetype", iTween.EaseType.easeInOutQuart));
	}
}
