/*
 * Sets up the current level and tracks the player's progress toward its goals. Awake turns on the
 * chosen shark, activates the level object picked by the current level number, and fills
 * _LevelTargetObjects from that level's LevelData; it also resets and sets shared StaticVariables
 * values. The gameplay handlers each count down the targets of one type, drop a target once it is
 * met, and then call CheckLevelComplete, which shows level completion when no targets remain.
 * GetTargetText and CheckLevelCompletedInSurvivalMode read the same list to build the mission text
 * and to judge a survival level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelManager : MonoBehaviour {

	/// <summary>
	/// Static handle set by Awake or OnEnable when it is empty and cleared by OnDisable, so other
	/// scripts can reach this manager.
	/// </summary>
	public static LevelManager Instance;

	[Header("Level Planning:")]
	public GameObject[] _LevelDatas;
	GameObject _currentLevelObj;
	LevelTargets _CurrentLevelDatas;

	/// <summary>
	/// Targets still to be met in this level; entries are removed as they are met, and an empty
	/// list means the level is complete.
	/// </summary>
	List<LevelObjects> _LevelTargetObjects = new List<LevelObjects>();

	public bool isDummyLevelSelection;
	public int _iDummyLevelNo;

	/// <summary>
	/// One object per shark; only the one at StaticVariables._iCurrentShark - 1 stays active.
	/// </summary>
	public GameObject[] _Sharks;
	

	// Use this for initialization
	void Awake () {
		
		// Deactivates every shark first so exactly one ends up active, e.g. _iCurrentShark 2 keeps
		// only _Sharks[1].
		for (int i = 0; i < _Sharks.Length; i++) {
			_Sharks[i].SetActive(false);
		}
		_Sharks [StaticVariables._iCurrentShark-1].SetActive (true);

		


        if (Instance == null) {
			Instance = this;
		}

		// Clears these shared flags from any earlier level before the targets below can set them
		// again.
		StaticVariables._bIsSurvivalBasedGame = false;
		StaticVariables._iRewardsByEatting = 0;

		#region Getting Current Level
		int i_CurrentLevel = getLevelVal ();
		// Level numbers start at 1, so level 3 selects _LevelDatas[2].
		_currentLevelObj = _LevelDatas [i_CurrentLevel - 1];
		_currentLevelObj.SetActive (true);


		_CurrentLevelDatas = _currentLevelObj.GetComponent<LevelData> ()._LevelTargets;
		LevelObjects[] _LevelTargets = _CurrentLevelDatas._LevelTargetObjects;

		StaticVariables._iHealthDecreaseValue = _CurrentLevelDatas._iHealthDecreaseValue;

		// Empties any leftover entries so the list holds only this level's targets.
		if (_LevelTargetObjects == null) {
			_LevelTargetObjects = new List<LevelObjects> ();
		}

		if (_LevelTargetObjects.Count > 0) {
			_LevelTargetObjects.Clear ();
		}

		// A level counts as survival-based when any one of its targets has the Survival type.
		for (int i = 0; i < _LevelTargets.Length; i++) {
			_LevelTargetObjects.Add (_LevelTargets [i]);

			if (_LevelTargets [i]._LevelType == eLEVELTYPE.Survival) {
				StaticVariables._bIsSurvivalBasedGame = true;
			}
		}

		StaticVariables._fTimerForLevels = _CurrentLevelDatas._iTimerVal_in_sec;
		#endregion Getting Current Level

		print ("Current Level : " + StaticVariables._iCurrentLevel);
		print ("Total Level Objects : " + _LevelTargetObjects.Count);

		// The map is set up only when a MapHandler exists in the scene.
		if (MapHandler.Instance) {
			MapHandler.Instance.InitilaizeMapDatas ( _CurrentLevelDatas._TargetObjectsForMap);

		}
	}

	/// <summary>
	/// Returns the 1-based level number that Awake turns into an array index.
	/// </summary>
	int getLevelVal()
	{
		return StaticVariables._iCurrentLevel;
	}
	
	/// <summary>
	/// Runs after Awake, which has already set _CurrentLevelDatas, so the level's start position is
	/// ready to place the shark.
	/// </summary>
	void  Start () {
		UIHandler.Instance.SetDataInStart ();

		GameObject _sharkObj = SharkSideScrollerControls.staticscript_sharkSideScroller.gameObject;
		_sharkObj.transform.position = _CurrentLevelDatas._startPos.transform.position;
		_sharkObj.transform.rotation = _CurrentLevelDatas._startPos.transform.rotation;
	}


	void OnEnable()
	{
		if (Instance == null) {
			Instance = this;
		}
	}


	/// <summary>
	/// Clears the static handle whenever this component is disabled.
	/// </summary>
	void OnDisable()
	{
		if (Instance != null) {
			Instance = null;
		}
	}

	/// <summary>
	/// Walks from the end so that removing the current entry leaves the lower, unvisited entries
	/// where they are. Each Treasure_Coins target goes down by one per find, e.g. a target of 2 is
	/// removed on the second find.
	/// </summary>
	public void OnFindingCoinTreasure()
	{
		for (int i = _LevelTargetObjects.Count - 1; i >= 0; i--) 
		{
			LevelObjects _LevelObj = _LevelTargetObjects [i];
			if (_LevelObj._LevelType == eLEVELTYPE.Treasure_Coins)
			{
				
				if (_LevelObj._iTargetCount > 0) {
					_LevelObj._iTargetCount--;
				}

				if (_LevelObj._iTargetCount <= 0) {
					_LevelTargetObjects.Remove (_LevelObj);
				}
			}
		}

		CheckLevelComplete ();
	}

	/// <summary>
	/// Works like OnFindingCoinTreasure but counts only Treasure_Diamond targets.
	/// </summary>
	public void OnFindingDiamondTreasure()
	{
		for (int i = _LevelTargetObjects.Count - 1; i >= 0 ; i--) 
		{
			LevelObjects _LevelObj = _LevelTargetObjects [i];
			if (_LevelObj._LevelType == eLEVELTYPE.Treasure_Diamond)
			{

				if (_LevelObj._iTargetCount > 0) {
					_LevelObj._iTargetCount--;
				}

				if (_LevelObj._iTargetCount <= 0) {
					_LevelTargetObjects.Remove (_LevelObj);
				}
			}
		}

		CheckLevelComplete ();
	}

	/// <summary>
	/// Subtracts the whole scoreVal from each Score target still above zero, so the count can drop
	/// below zero; a target of 50 becomes 20 after eating for 30 and then -10, which removes it.
	/// </summary>
	public void OnEatIncreaseScore(int scoreVal)
	{
		for (int i =  _LevelTargetObjects.Count - 1; i >= 0; i--) 
		{
			LevelObjects _LevelObj = _LevelTargetObjects [i];
			if (_LevelObj._LevelType == eLEVELTYPE.Score)
			{
				
				if (_LevelObj._iTargetCount > 0) {
					_LevelObj._iTargetCount -=  scoreVal;
				}

				if (_LevelObj._iTargetCount <= 0) {
					_LevelTargetObjects.Remove (_LevelObj);
				}
			}
		}

		CheckLevelComplete ();
	}

	/// <summary>
	/// Each kill lowers every Kill_Scuba_Divers target by one and also adds one to the stored
	/// "ScubaDiverNO" count for each target that was still above zero.
	/// </summary>
	public void OnKillScubaDivers()
	{
		for (int i =  _LevelTargetObjects.Count - 1; i >= 0; i--) 
		{
			LevelObjects _LevelObj = _LevelTargetObjects [i];
			if (_LevelObj._LevelType == eLEVELTYPE.Kill_Scuba_Divers)
			{

				if (_LevelObj._iTargetCount > 0) {
					_LevelObj._iTargetCount--;
						PlayerPrefs.SetInt ("ScubaDiverNO", PlayerPrefs.GetInt ("ScubaDiverNO") + 1);
				}

				if (_LevelObj._iTargetCount <= 0) {
					_LevelTargetObjects.Remove (_LevelObj);
				}
			}
		}
		CheckLevelComplete ();
	}

	/// <summary>
	/// Lowers the count of every entry of a Treasure_Species target that matches mFishType. A
	/// target is removed only when all of its fish entries are at zero, e.g. entries {Squid 1,
	/// Turtle 2} stay after eating a squid because only one of the two entries is finished.
	/// </summary>
	public void OnfinidingTreasureSpecies(e_TYPES_OF_FISH mFishType)
	{
		int _iObjectsCompleted = 0;
		for (int i = _LevelTargetObjects.Count - 1; i >= 0; i--) 
		{
			// Reset for each target, so only the entries of the target just checked decide its
			// removal; targets of other types keep zero and are never removed here.
			_iObjectsCompleted = 0;
			LevelObjects _LevelObj = _LevelTargetObjects [i];
			if (_LevelObj._LevelType == eLEVELTYPE.Treasure_Species)
			{
				for (int f = 0; f < _LevelObj._FishesForLevels.Length; f++)
				{
					FishesForLevels _FishesForLevels = _LevelObj._FishesForLevels [f];
					if (_FishesForLevels._FishType == mFishType && _FishesForLevels._iCount > 0) {
						_FishesForLevels._iCount--;
					}

					if (_FishesForLevels._iCount <= 0) {
						_iObjectsCompleted++;
					}
				}
			}

			if (_iObjectsCompleted > 0 && _iObjectsCompleted == _LevelObj._FishesForLevels.Length) {
				_LevelTargetObjects.Remove (_LevelObj);
			}
		}

		CheckLevelComplete ();
	}

	/// <summary>
	/// Same counting as OnfinidingTreasureSpecies, but for Target_Based targets.
	/// </summary>
	public void OnEatingFishes(e_TYPES_OF_FISH mFishType)
	{
		int _iObjectsCompleted = 0;
		for (int i = _LevelTargetObjects.Count - 1; i >= 0 ; i--) 
		{
			_iObjectsCompleted = 0;
			LevelObjects _LevelObj = _LevelTargetObjects [i];
			if (_LevelObj._LevelType == eLEVELTYPE.Target_Based)
			{
				for (int f = 0; f < _LevelObj._FishesForLevels.Length; f++)
				{
					FishesForLevels _FishesForLevels = _LevelObj._FishesForLevels [f];
					if (_FishesForLevels._FishType == mFishType && _FishesForLevels._iCount > 0) {
						_FishesForLevels._iCount--;
					}

					if (_FishesForLevels._iCount <= 0) {
						_iObjectsCompleted++;
					}
				}
			}

			if (_iObjectsCompleted > 0 && _iObjectsCompleted == _LevelObj._FishesForLevels.Length) {
				_LevelTargetObjects.Remove (_LevelObj);
			}
		}

		CheckLevelComplete ();
	}

	/// <summary>
	/// Acts only during GamePlay. When the list is empty it sets the state to None, so later calls
	/// return at once and completion is shown once. No handler removes a Survival target, so a
	/// level with one never empties here.
	/// </summary>
	void CheckLevelComplete()
	{
		if (StaticVariables.mGameState != eGAME_STATE.GamePlay) {
			return;
		}
		if (_LevelTargetObjects == null || _LevelTargetObjects.Count <= 0) {
			StaticVariables.mGameState = eGAME_STATE.None;
			UIHandler.Instance.EnableLevelComplete ();

		}

		// Refreshes the mission text after every change, including the one that completes the
		// level.
		UIHandler.Instance.SetMissionText ();
	}

	/// <summary>
	/// Builds one line per remaining target, in reverse list order, using the counts still left, so
	/// the text shrinks as targets are met.
	/// </summary>
	public string GetTargetText()
	{
		string t_TargetText = string.Empty;
		for (int i =  _LevelTargetObjects.Count - 1; i >= 0; i--) 
		{
			LevelObjects _LevelObj = _LevelTargetObjects [i];
			switch (_LevelObj._LevelType) 
			{
			case eLEVELTYPE.Kill_Scuba_Divers:
				t_TargetText += "* Kill " + _LevelObj._iTargetCount + " Scuba Divers.\n";
				break;

			case eLEVELTYPE.Score:
				t_TargetText += "* Score " + _LevelObj._iTargetCount + " by eating Fishes.\n";
				break;
			case eLEVELTYPE.Survival:
				// Shows the level timer cut to a whole number, e.g. 59.7 gives 59.
				t_TargetText += "* Survive for " + ((int)StaticVariables._fTimerForLevels) + " Secs.\n";
				break;
			case eLEVELTYPE.Treasure_Coins:
				t_TargetText += "* Find " + _LevelObj._iTargetCount + " Treasure Box which has Coins. Search for it closer to the bottom of the Ocean.\n";
				break;

			case eLEVELTYPE.Treasure_Diamond:
				t_TargetText += "* Find " + _LevelObj._iTargetCount + " Treasure Box which has Diamonds. Search for it closer to the bottom of the Ocean.\n";
				break;

			case eLEVELTYPE.Treasure_Species:
				// Fish entries already at zero are left out of the text.
				for (int f = 0; f < _LevelObj._FishesForLevels.Length; f++) {
					FishesForLevels _FishesForLevels = _LevelObj._FishesForLevels [f];
					if (_FishesForLevels._iCount > 0) {
						t_TargetText += "* Find and Eat " + _FishesForLevels._iCount + " Golden";
						switch (_FishesForLevels._FishType) {
						case e_TYPES_OF_FISH.Angler:
							t_TargetText += " Angler Fish.\n";
							break;
						case e_TYPES_OF_FISH.BlowFish:
							t_TargetText += " Blow Fishes.\n";
							break;
						case e_TYPES_OF_FISH.Crab_Small:
							t_TargetText += " Small Crabs.\n";
							break;
						case e_TYPES_OF_FISH.Crab_Med:
							t_TargetText += " Medium Crabs.\n";
							break;
						case e_TYPES_OF_FISH.Crab_Large:
							t_TargetText += " Large Crabs.\n";
							break;
						case e_TYPES_OF_FISH.Dolphin:
							t_TargetText += " Dolphins.\n";
							break;
						case e_TYPES_OF_FISH.Jellyfish_Large:
							t_TargetText += " Jelly Fishes Large.\n";
							break;
						case e_TYPES_OF_FISH.Jellyfish_Small:
							t_TargetText += " Jelly Fishes SMall.\n";
							break;
						case e_TYPES_OF_FISH.Kobra_Fish:
							t_TargetText += " Kobra Fishes.\n";
							break;
						case e_TYPES_OF_FISH.Lobster:
							t_TargetText += " Lobster.\n";
							break;
						case e_TYPES_OF_FISH.Mackerel:
							t_TargetText += " Mackerel Fishes.\n";
							break;
						case e_TYPES_OF_FISH.Octapus:
							t_TargetText += " Octapus.\n";
							break;
						case e_TYPES_OF_FISH.ScubaDiver:
							t_TargetText += " Scuba Divers.\n";
							break;
						case e_TYPES_OF_FISH.Smallfish:
							t_TargetText += " Small Fishes.\n";
							break;
						case e_TYPES_OF_FISH.Squid:
							t_TargetText += " Squid.\n";
							break;
						case e_TYPES_OF_FISH.Stingray:
							t_TargetText += " Sting Ray.\n";
							break;
						case e_TYPES_OF_FISH.Striped_Marlin:
							t_TargetText += " Striped Marlin.\n";
							break;
						case e_TYPES_OF_FISH.Turtle:
							t_TargetText += " Turtle.\n";
							break;
						case e_TYPES_OF_FISH.Whale:
							t_TargetText += " Whale.\n";
							break;
						case e_TYPES_OF_FISH.Spear_Fish:
							t_TargetText += " Spear Fish.\n";
							break;
						}
					}
				}
				break;
			case eLEVELTYPE.Target_Based:
				for (int f = 0; f < _LevelObj._FishesForLevels.Length; f++) {
					FishesForLevels _FishesForLevels = _LevelObj._FishesForLevels [f];
					if (_FishesForLevels._iCount > 0) {
						t_TargetText += "* Have " + _FishesForLevels._iCount;
						switch (_FishesForLevels._FishType) {
						case e_TYPES_OF_FISH.Angler:
							t_TargetText += " Angler Fish";
							break;
						case e_TYPES_OF_FISH.BlowFish:
							t_TargetText += " Blow Fishes";
							break;
						case e_TYPES_OF_FISH.Crab_Small:
							t_TargetText += " Small Crabs";
							break;
						case e_TYPES_OF_FISH.Crab_Med:
							t_TargetText += " Medium Crabs";
							break;
						case e_TYPES_OF_FISH.Crab_Large:
							t_TargetText += " Large Crabs";
							break;
						case e_TYPES_OF_FISH.Dolphin:
							t_TargetText += " Dolphins";
							break;
						case e_TYPES_OF_FISH.Jellyfish_Large:
							t_TargetText += " Jelly Fishes Large";
							break;
						case e_TYPES_OF_FISH.Jellyfish_Small:
							t_TargetText += " Jelly Fishes Small";
							break;
						case e_TYPES_OF_FISH.Kobra_Fish:
							t_TargetText += " Kobra Fishes";
							break;
						case e_TYPES_OF_FISH.Lobster:
							t_TargetText += " Lobster";
							break;
						case e_TYPES_OF_FISH.Mackerel:
							t_TargetText += " Mackerel Fishes";
							break;
						case e_TYPES_OF_FISH.Octapus:
							t_TargetText += " Octapus";
							break;
						case e_TYPES_OF_FISH.ScubaDiver:
							t_TargetText += " Scuba Divers";
							break;
						case e_TYPES_OF_FISH.Smallfish:
							t_TargetText += " Small Fishes";
							break;
						case e_TYPES_OF_FISH.Squid:
							t_TargetText += " Squid";
							break;
						case e_TYPES_OF_FISH.Stingray:
							t_TargetText += " Sting Ray";
							break;
						case e_TYPES_OF_FISH.Striped_Marlin:
							t_TargetText += " Striped Marlin";
							break;
						case e_TYPES_OF_FISH.Turtle:
							t_TargetText += " Turtle";
							break;
						case e_TYPES_OF_FISH.Whale:
							t_TargetText += " Whale";
							break;
						case e_TYPES_OF_FISH.Spear_Fish:
							t_TargetText += " Spear Fish";
							break;
						}

						t_TargetText += " to Satisfy your Hunger.\n";
					}
				}
				break;
			}
		}
		return t_TargetText;
	}

	/// <summary>
	/// Adds up every count still left on non-Survival targets and returns true only when that sum
	/// is not above zero. Survival targets add nothing, so a list with only Survival targets, or an
	/// empty list, gives true; a Kill_Scuba_Divers target with 3 left gives false.
	/// </summary>
	public bool CheckLevelCompletedInSurvivalMode()
	{
		int _iObjectsCompleted = 0;
		for (int i = _LevelTargetObjects.Count - 1; i >= 0; i--) 
		{
			LevelObjects _LevelObj = _LevelTargetObjects [i];
			switch (_LevelObj._LevelType) 
			{
			case eLEVELTYPE.Kill_Scuba_Divers:
				_iObjectsCompleted +=  _LevelObj._iTargetCount;
				break;

			case eLEVELTYPE.Score:
				_iObjectsCompleted += _LevelObj._iTargetCount;
				break;
			case eLEVELTYPE.Treasure_Coins:
				_iObjectsCompleted += _LevelObj._iTargetCount;
				break;

			case eLEVELTYPE.Treasure_Diamond:
				_iObjectsCompleted += _LevelObj._iTargetCount;
				break;

			case eLEVELTYPE.Treasure_Species:
				// Only fish entries above zero are added, so finished entries add nothing.
				for (int f = 0; f < _LevelObj._FishesForLevels.Length; f++) {
					FishesForLevels _FishesForLevels = _LevelObj._FishesForLevels [f];
					if (_FishesForLevels._iCount > 0) {
						_iObjectsCompleted += _FishesForLevels._iCount;
					}
				}
				break;
			case eLEVELTYPE.Target_Based:
				for (int f = 0; f < _LevelObj._FishesForLevels.Length; f++) {
					FishesForLevels _FishesForLevels = _LevelObj._FishesForLevels [f];
					if (_FishesForLevels._iCount > 0) {
						_iObjectsCompleted += _FishesForLevels._iCount;
					}
				}
				break;
			}




		}

		if (_iObjectsCompleted > 0) {
			return false;
		} else {
			return true;
		}
	}



}
