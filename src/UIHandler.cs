using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's screen: mission text, health and booster bars, the level timer, the blood flash,
/// and the pop-ups for level complete, level failed, the in-game shop, rate and share.
/// </summary>
public class UIHandler : MonoBehaviour {

	public static UIHandler Instance;

	public Text mTxt_Mission;
	public Text mTxt_Timer;
	public Text mTxt_Coins;
	public Text mTxt_Reward;
	public Text mTxt_ExtraTimeCost;
	public Text mTxt_SkipCost;
	public Text mTxt_ShareContent;
	public Slider _SliderHealth;
	public Slider _SliderBooster;
	public Image mImg_BloodScreen;

	[Header("Pop-ups:")]
	public PopUpEffects mPopUp_LevelComplete;
	public PopUpEffects mPopUp_LevelFailed;
	public PopUpEffects mPopUp_Shop;
	public PopUpEffects mPopUp_Rate;
	public PopUpEffectsShare mPopUp_Share;

	// Seconds left on the level's timer; StaticVariables._fTimerForLevels keeps the full time, 0 when
	// the level has none.
	float mf_TimeLeft;
	eGAME_STATE mStateBeforeShop;
	Coroutine mCoroutine_FailPopUp;
	bool mb_RewardDoubled;
	bool mb_ShopOpen;
	/// <summary>
	/// From level complete to the frame's end, when the reward is paid: GameManager still scores the
	/// completing eat.
	/// </summary>
	public bool mb_RewardPending;

	void Awake () {
		Instance = this;
	}

	void Start () {
		StaticVariables.mCurrentScene = eSCENE_STATE.GamePlay;
		SoundHanlder.Instance.BGSound (false);
		MyAdsManager.myScript.IngameAd (StaticVariables._iCurrentLevel);
		SetCoinText ();
	}

	/// <summary>
	/// Called by LevelManager.Start once the level's targets and timer are known; play starts here.
	/// </summary>
	public void SetDataInStart () {
		SetMissionText ();
		_SliderHealth.value = 1;
		_SliderBooster.value = 1;
		mf_TimeLeft = StaticVariables._fTimerForLevels;
		mTxt_Timer.gameObject.SetActive (mf_TimeLeft > 0);
		ShowTimer ();
		StaticVariables.mGameState = eGAME_STATE.GamePlay;
	}

	public void SetMissionText () {
		mTxt_Mission.text = LevelManager.Instance.GetTargetText ();
	}

	public void SetCoinText () {
		mTxt_Coins.text = string.Empty + PlayerPrefs.GetInt (StaticVariables._sTotalCoins);
	}

	void Update () {
		if (StaticVariables.mGameState != eGAME_STATE.GamePlay || StaticVariables._fTimerForLevels <= 0)
			return;

		mf_TimeLeft -= Time.deltaTime;
		if (mf_TimeLeft <= 0) {
			mf_TimeLeft = 0;
			StaticVariables.mGameState = eGAME_STATE.None;
			// Only a survival level with its other targets met survives the end of the clock.
			if (StaticVariables._bIsSurvivalBasedGame && LevelManager.Instance.CheckLevelCompletedInSurvivalMode ())
				EnableLevelComplete ();
			else
				CheckForSkipOrExtraTimePopUP ();
		}
		ShowTimer ();
	}

	void ShowTimer () {
		int _iSecs = (int)mf_TimeLeft;
		mTxt_Timer.text = (_iSecs / 60) + ":" + (_iSecs % 60).ToString ("00");
	}

	public void UpdateHealthBar (float _fPercent) {
		_SliderHealth.value = _fPercent / 100f;

		// Both controllers report here, but only the one that drives the level dies at 0 health. The
		// state check makes the death happen once; the controller then raises the failed pop-up.
		if (_fPercent > 0 || StaticVariables.mGameState != eGAME_STATE.GamePlay)
			return;
		if (IsPlayerControllerDriving ()) {
			if (PlayerController.Instance.f_PlayerHealth <= 0) {
				StaticVariables.mGameState = eGAME_STATE.None;
				PlayerController.Instance.OnDeath ();
			}
		}
		else if (SharkSideScrollerControls.staticscript_sharkSideScroller.f_PlayerHealth <= 0) {
			StaticVariables.mGameState = eGAME_STATE.None;
			SharkSideScrollerControls.staticscript_sharkSideScroller.OnDeath ();
		}
	}

	public void UpdateBoosterBar (float _fPercent) {
		_SliderBooster.value = _fPercent / 100f;
	}

	// The 3D controller drives the shark where it is enabled; elsewhere the side-scroller does.
	bool IsPlayerControllerDriving () {
		return PlayerController.Instance && PlayerController.Instance.enabled;
	}

	public void BloodScreenEffect () {
		SoundHanlder.Instance.PlayAttack ();
		OnBloodFade (1);
		iTween.ValueTo (mImg_BloodScreen.gameObject, iTween.Hash ("from", 1f, "to", 0f, "time", 0.5f, "onupdatetarget", gameObject, "onupdate", "OnBloodFade"));
	}

	public void OnBloodFade (float val) {
		mImg_BloodScreen.color = new Color (1, 1, 1, val);
	}

	public void EnableLevelComplete () {
		StaticVariables.mGameState = eGAME_STATE.None;
		SoundHanlder.Instance.PlayLevelWin ();
		UnlockNextLevel ();

		mPopUp_LevelComplete.gameObject.SetActive (true);
		StartCoroutine (mPopUp_LevelComplete.OnEntryAnimation (eGAME_STATE.None));

		int _iLevel = StaticVariables._iCurrentLevel;
		MyAdsManager.myScript.LevelCompAd (_iLevel);
		MyAdsManager.myScript.CheckRate (_iLevel, 2f);
		MyAdsManager.myScript.CheckShare (_iLevel, 2f);
		mb_RewardPending = true;
	}

	/// <summary>
	/// The eat that completes the level is reported before it is scored, so the reward is paid at
	/// the end of the frame, once that score has been added.
	/// </summary>
	void LateUpdate () {
		if (!mb_RewardPending)
			return;
		mb_RewardPending = false;
		int _iReward = StaticVariables._iRewardsByEatting;
		MyAdsManager.myScript.Add_Coins (_iReward);
		mTxt_Reward.text = string.Empty + _iReward;
		MyAdsManager.myScript.Push_LB (_iReward);
		MyAdsManager.myScript.CheckAch_Unlock ();
	}

	/// <summary>
	/// Saves the count of unlocked levels of the current world, as ShopPageHandler does; after a
	/// world's last level the next world is unlocked instead.
	/// </summary>
	void UnlockNextLevel () {
		int _iWorld = StaticVariables._iCurrentWorld;
		int _iLevel = StaticVariables._iCurrentLevel;
		string _LevelsKey = StaticVariables._sUnlockedLevelsInWorld + _iWorld;

		if (_iLevel < StaticVariables._iTotalLevels) {
			if (PlayerPrefs.GetInt (_LevelsKey, 1) <= _iLevel)
				PlayerPrefs.SetInt (_LevelsKey, _iLevel + 1);
		}
		else if (_iWorld < StaticVariables._iTotalWorlds && PlayerPrefs.GetInt (StaticVariables._sUnlockedWorld, 1) <= _iWorld) {
			PlayerPrefs.SetInt (StaticVariables._sUnlockedWorld, _iWorld + 1);
		}
	}

	public void CheckForSkipOrExtraTimePopUP () {
		StaticVariables.mGameState = eGAME_STATE.None;
		SoundHanlder.Instance.PlayLevelFail ();
		mTxt_ExtraTimeCost.text = string.Empty + StaticVariables._iExtraTimeCoinCount;
		mTxt_SkipCost.text = string.Empty + StaticVariables._iSkipLevelCoinCount;
		SetCoinText ();
		mPopUp_LevelFailed.gameObject.SetActive (true);
		mCoroutine_FailPopUp = StartCoroutine (mPopUp_LevelFailed.OnEntryAnimation (eGAME_STATE.None));
		MyAdsManager.myScript.LevelFailAd (StaticVariables._iCurrentLevel);
	}

	public void OnButtonClick (string _btnName) {
		SoundHanlder.Instance.PlayButtonClick ();

		switch (_btnName) {
		case "Back":
			// Only once the shop is fully open, so its entry cannot set Store after play resumed.
			if (StaticVariables.mGameState != eGAME_STATE.Store)
				return;
			StartCoroutine (mPopUp_Shop.OnExitAnimation ());
			mb_ShopOpen = false;
			StaticVariables.mGameState = mStateBeforeShop;
			break;
		case "More":
			MyAdsManager.myScript.Check_MoreGamesLink ();
			break;
		case "Shop":
			OpenShop ();
			break;
		case "ExtraTime":
			if (SpendCoins (StaticVariables._iExtraTimeCoinCount))
				ResumeGame ();
			break;
		case "Skip":
			if (SpendCoins (StaticVariables._iSkipLevelCoinCount)) {
				CloseFailPopUp ();
				EnableLevelComplete ();
			}
			break;
		case "Video":
			BtnAct_AdsRelated.myScript.Call_RewardVideo (2);
			break;
		case "DoubleReward":
			BtnAct_AdsRelated.myScript.Call_RewardVideo (3);
			break;
		case "Rate":
			MyAdsManager.myScript.Native_Rate ();
			StartCoroutine (mPopUp_Rate.OnExitAnimation ());
			break;
		case "Share":
			MyAdsManager.myScript.Native_Share ();
			StartCoroutine (mPopUp_Share.OnExitAnimation ());
			break;
		case "Close":
			if (mPopUp_Rate.gameObject.activeSelf)
				StartCoroutine (mPopUp_Rate.OnExitAnimation ());
			if (mPopUp_Share.gameObject.activeSelf)
				StartCoroutine (mPopUp_Share.OnExitAnimation ());
			break;
		}
	}

	/// <summary>
	/// Pauses whatever runs (play or the failed pop-up) and returns to it on "Back".
	/// </summary>
	void OpenShop () {
		if (StaticVariables.mGameState == eGAME_STATE.Store || mPopUp_Shop.gameObject.activeSelf)
			return;
		mStateBeforeShop = StaticVariables.mGameState;
		mb_ShopOpen = true;
		StaticVariables.mGameState = eGAME_STATE.None;
		SoundHanlder.Instance.PlayPopUP ();
		mPopUp_Shop.gameObject.SetActive (true);
		StartCoroutine (mPopUp_Shop.OnEntryAnimation (eGAME_STATE.Store));
	}

	// Too few coins opens the shop instead.
	bool SpendCoins (int _iCost) {
		if (PlayerPrefs.GetInt (StaticVariables._sTotalCoins) < _iCost) {
			OpenShop ();
			return false;
		}
		MyAdsManager.myScript.Add_Coins (-_iCost);
		return true;
	}

	void CloseFailPopUp () {
		if (mCoroutine_FailPopUp != null)
			StopCoroutine (mCoroutine_FailPopUp);
		StartCoroutine (mPopUp_LevelFailed.OnExitAnimation ());
	}

	/// <summary>
	/// Extra time: full health, the level's timer again, and play goes on.
	/// </summary>
	void ResumeGame () {
		CloseFailPopUp ();
		mf_TimeLeft = StaticVariables._fTimerForLevels;
		ShowTimer ();
		StaticVariables.mPlayerState = ePLAYERSTATE.Swim;

		if (IsPlayerControllerDriving ()) {
			// Its death sinks the shark with the Animator off; its full health is 100.
			PlayerController.Instance.f_PlayerHealth = 100;
			PlayerController.Instance.GetComponent<Animator> ().enabled = true;
		}
		else {
			SharkSideScrollerControls _controls = SharkSideScrollerControls.staticscript_sharkSideScroller;
			_controls.f_PlayerHealth = _controls.f_PlayerMaxHealth * 100;
		}
		UpdateHealthBar (100);
		StaticVariables.mGameState = eGAME_STATE.GamePlay;
	}

	public void OnVideoAdCompleteSuccess () {
		ResumeGame ();
	}

	public void OnVideoAdsComplete () {
		if (mb_RewardDoubled)
			return;
		mb_RewardDoubled = true;
		MyAdsManager.myScript.Add_Coins (StaticVariables._iRewardsByEatting);
		mTxt_Reward.text = string.Empty + StaticVariables._iRewardsByEatting * 2;
	}

	public void ShowRate () {
		SoundHanlder.Instance.PlayPopUP ();
		mPopUp_Rate.gameObject.SetActive (true);
		StartCoroutine (mPopUp_Rate.OnEntryAnimation (StateAfterPrompt ()));
	}

	/// <summary>
	/// Each share prompt shows the next of the facts.
	/// </summary>
	public void ShowContentShare () {
		mTxt_ShareContent.text = StaticVariables._ContentToShare [StaticVariables._iContentToShare];
		StaticVariables._iContentToShare = (StaticVariables._iContentToShare + 1) % StaticVariables._ContentToShare.Length;
		SoundHanlder.Instance.PlayPopUP ();
		mPopUp_Share.gameObject.SetActive (true);
		StartCoroutine (mPopUp_Share.OnEntryAnimation (StateAfterPrompt ()));
	}

	// A prompt over the shop leaves the shop's state, so "Back" still closes it.
	eGAME_STATE StateAfterPrompt () {
		return mb_ShopOpen ? eGAME_STATE.Store : eGAME_STATE.None;
	}
}
