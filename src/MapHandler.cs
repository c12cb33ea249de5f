using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the objects the level's map marks, and drops each one the shark eats.
/// </summary>
public class MapHandler : MonoBehaviour {

	public static MapHandler Instance;

	[HideInInspector]
	public List<GameObject> mList_targetObjects = new List<GameObject> ();

	// Set in Awake, so it must come before LevelManager's Awake, which hands over the level's targets.
	void Awake () {
		Instance = this;
	}

	public void InitilaizeMapDatas (GameObject[] _TargetObjectsForMap) {
		mList_targetObjects.Clear ();
		mList_targetObjects.AddRange (_TargetObjectsForMap);
	}

	public void CheckForDestroyedObjects (GameObject _destroyedObj) {
		mList_targetObjects.Remove (_destroyedObj);
	}
}
