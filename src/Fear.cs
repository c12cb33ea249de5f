/// <summary>
/// This Class holds all the Reference about the fishes which our fish is Fearing.
/// </summary>
using UnityEngine;

/// <summary>
/// Plain data marker, not a component, naming one fish type to flee from.
/// </summary>
public class Fear{
	/// <summary>
	/// Identify the type of fish which our fish is fearing of
	/// </summary>
	public e_TYPES_OF_FISH enum_fearTypes;

	/// <summary>
	/// Constructor to assign and set the fear enums of the fish
	/// </summary>
	/// <param name="_fishType">_fish type.</param>
	public Fear( e_TYPES_OF_FISH _fishType ) {
		enum_fearTypes = _fishType;
	}
}
