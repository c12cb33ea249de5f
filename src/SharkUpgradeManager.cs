/*
 * Empty MonoBehaviour whose Start does nothing, so it adds no behavior.
 */
using UnityEngine;

public class SharkUpgradeManager : MonoBehaviour {
	
	void Start () {
	}
}
