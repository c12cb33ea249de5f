using UnityEngine;

/// <summary>
/// Parent Class of all the different species in the Game
/// it will have their individual data inheriting from this Script
/// </summary>
public abstract class Species : MonoBehaviour {
	/// <summary>
	/// Current Health state of Species
	/// </summary>
	[HideInInspector]
	public float mf_currentHealth;
	/// <summary>
	/// Maximum health that a fish can have
	/// </summary>
	[HideInInspector]
	public float mf_maxHealth;
	/// <summary>
	/// Swimming speed of the fish in water environment
	/// </summary>
	[HideInInspector]
	public float mf_swimSpeed;
	/// <summary>
	/// How much damage the fish can do
	/// </summary>
	[HideInInspector]
	public float mf_attackPower;
	/// <summary>
	/// Is required to identify non treasure species so no Reward script are attached
	/// </summary>
	public bool isTreasureSpecies;
}
