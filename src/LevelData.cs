using UnityEngine;

/// <summary>
/// Sits on a level's object and holds what the level asks for; LevelManager reads it when the
/// level starts.
/// </summary>
public class LevelData : MonoBehaviour {
	public LevelTargets _LevelTargets = new LevelTargets ();
}

/// <summary>
/// One level's goals, health drain per second, timer, the objects its map marks and the shark's
/// start point.
/// </summary>
[System.Serializable]
public class LevelTargets {
	public LevelObjects[] _LevelTargetObjects = new LevelObjects[0];
	public int _iHealthDecreaseValue = 1;
	public int _iTimerVal_in_sec;
	public GameObject[] _TargetObjectsForMap = new GameObject[0];
	public GameObject _startPos;
}

/// <summary>
/// One goal: its kind, the count to reach (divers, boxes or score) and, for the fish goals, the
/// fish to eat. A class, so LevelManager's counting changes the level's own goal.
/// </summary>
[System.Serializable]
public class LevelObjects {
	public eLEVELTYPE _LevelType;
	public int _iTargetCount;
	public FishesForLevels[] _FishesForLevels = new FishesForLevels[0];
}

/// <summary>
/// A fish kind and how many of it a goal wants.
/// </summary>
[System.Serializable]
public class FishesForLevels {
	public e_TYPES_OF_FISH _FishType;
	public int _iCount;
}
