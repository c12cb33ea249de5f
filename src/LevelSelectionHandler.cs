using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level selection page of the SharkSelection scene: the coin text, the shop panel, the
/// choice of world and level. Unlocked counts are saved per world as ShopPageHandler saves them.
/// </summary>
public class LevelSelectionHandler : MonoBehaviour {

	public static LevelSelectionHandler Instance;

	public Text mTxt_Coins;
	public MenuPopUpEffects mPopUp_Shop;
	/// <summary>
	/// Lock images of the level buttons; entry i covers level i + 1 of the chosen world.
	/// </summary>
	public GameObject[] mg_LevelLocks;

	void Awake () {
		Instance = this;
	}

	void Start () {
		StaticVariables.mCurrentScene = eSCENE_STATE.SharkSelection;
		setTextPartInLevelSelectionPage ();
		SetLevelLocks ();
	}

	public void setTextPartInLevelSelectionPage () {
		mTxt_Coins.text = string.Empty + PlayerPrefs.GetInt (StaticVariables._sTotalCoins);
	}

	public void EnableShop () {
		if (StaticVariables.mMenuState != eMENU_STATE.SharkSelection)
			return;
		// The panel's entry sets Store when done; until then every tap is dropped.
		StaticVariables.mMenuState = eMENU_STATE.None;
		mPopUp_Shop.gameObject.SetActive (true);
		StartCoroutine (mPopUp_Shop.OnEntryAnimation (eMENU_STATE.Store));
	}

	public void OnButtonClick (string _btnName) {
		if (_btnName == "Back") {
			if (StaticVariables.mMenuState != eMENU_STATE.Store)
				return;
			SoundHanlder.Instance.PlayButtonClick ();
			StartCoroutine (mPopUp_Shop.OnExitAnimation ());
			StaticVariables.mMenuState = eMENU_STATE.SharkSelection;
			return;
		}
		if (_btnName == "More") {
			SoundHanlder.Instance.PlayButtonClick ();
			MyAdsManager.myScript.Check_MoreGamesLink ();
			return;
		}
		if (StaticVariables.mMenuState != eMENU_STATE.SharkSelection)
			return;

		// "World1", "World2" choose a world and its first level; a level's number chooses that level.
		int _iNum;
		if (_btnName.StartsWith ("World") && int.TryParse (_btnName.Substring (5), out _iNum)) {
			if (_iNum > PlayerPrefs.GetInt (StaticVariables._sUnlockedWorld, 1))
				return;
			StaticVariables._iCurrentWorld = _iNum;
			StaticVariables._iCurrentLevel = 1;
			SetLevelLocks ();
		}
		else if (int.TryParse (_btnName, out _iNum)) {
			if (_iNum > UnlockedLevels ())
				return;
			StaticVariables._iCurrentLevel = _iNum;
		}
		else {
			return;
		}
		SoundHanlder.Instance.PlayButtonClick ();
		UpgradeSharkDisplay.staticScript.CheckSharkSelected (StaticVariables._iCurrentShark);
	}

	public void OnUnlockLevelsSuccess () {
		SetLevelLocks ();
	}

	// Level 1 is always open; the saved count of the world says how many are.
	int UnlockedLevels () {
		return PlayerPrefs.GetInt (StaticVariables._sUnlockedLevelsInWorld + StaticVariables._iCurrentWorld, 1);
	}

	void SetLevelLocks () {
		int _iUnlocked = UnlockedLevels ();
		for (int i = 0; i < mg_LevelLocks.Length; i++) {
			mg_LevelLocks [i].SetActive (i >= _iUnlocked);
		}
	}
}
