using UnityEngine;

/// <summary>
/// Angle limits for the shark's rotation.
/// </summary>
public static class ClampControl {

	/// <summary>
	/// Keeps an angle in degrees within [min, max]. Where min is above max the range wraps through
	/// 0, so 290..70 allows 290..360 and 0..70. An angle outside goes to the nearer bound, measured
	/// round the circle.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max) {
		angle = Mathf.Repeat (angle, 360f);
		min = Mathf.Repeat (min, 360f);
		max = Mathf.Repeat (max, 360f);

		bool _inside = (min <= max) ? (angle >= min && angle <= max) : (angle >= min || angle <= max);
		if (_inside)
			return angle;

		return (Mathf.Abs (Mathf.DeltaAngle (angle, min)) <= Mathf.Abs (Mathf.DeltaAngle (angle, max))) ? min : max;
	}
}
