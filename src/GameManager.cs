using UnityEngine;

/// <summary>
/// Takes what the shark eats and finds, plays the eat sound, and hands each event on to the level
/// while one runs.
/// </summary>
public class GameManager : MonoBehaviour {

	public static GameManager Instance;

	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// Events with no level running (no LevelManager, or play already over) are dropped.
	/// </summary>
	bool IsLevelRunning () {
		return LevelManager.Instance != null && StaticVariables.mGameState == eGAME_STATE.GamePlay;
	}

	public void OnEatingFishes (e_TYPES_OF_FISH _fishType) {
		if (SoundHanlder.Instance)
			SoundHanlder.Instance.PlayEatFish ();

		if (IsLevelRunning ())
			LevelManager.Instance.OnEatingFishes (_fishType);
	}

	/// <summary>
	/// The score also adds to the level's reward, also for the eat that has just completed the level
	/// (it is reported before it is scored).
	/// </summary>
	public void OnScoreByEating (int _iScore) {
		if (IsLevelRunning () || UIHandler.Instance.mb_RewardPending)
			StaticVariables._iRewardsByEatting += _iScore;
		if (IsLevelRunning ())
			LevelManager.Instance.OnEatIncreaseScore (_iScore);
	}

	public void OnScubaDiversDead () {
		if (IsLevelRunning ())
			LevelManager.Instance.OnKillScubaDivers ();
	}

	public void OnFindRareFishes (e_TYPES_OF_FISH _fishType) {
		if (IsLevelRunning ())
			LevelManager.Instance.OnfinidingTreasureSpecies (_fishType);
	}

	public void OnFindingCoinTreasure () {
		if (IsLevelRunning ())
			LevelManager.Instance.OnFindingCoinTreasure ();
	}

	public void OnFindingDiamondTreasure () {
		if (IsLevelRunning ())
			LevelManager.Instance.OnFindingDiamondTreasure ();
	}
}
