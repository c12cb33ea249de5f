using UnityEngine;

/// <summary>
/// Plain data marker naming one fish type this fish will attack.
/// </summary>
public class Attack {
	public e_TYPES_OF_FISH enum_attackTypes;

	/// <summary>
	/// Constructor of Attack class, where it assigns the fish type
	/// </summary>
	/// <param name="_fishType">_fish type.</param>
	public Attack ( e_TYPES_OF_FISH _fishType ) {
		enum_attackTypes = _fishType;
	}
}
