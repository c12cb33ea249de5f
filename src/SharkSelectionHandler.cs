/*
 * Drives the shark selection screen. It slides one shark model at a time into the centre, shows
 * that shark's name and details, and chooses which of the play, buy and video-ad buttons appear.
 * Progress is kept in PlayerPrefs: a string with one character per shark, where '1' at index n-1
 * marks shark n unlocked, plus the last chosen shark and a video-ad count for each shark.
 * StaticVariables._iCurrentShark holds the 1-based shark on show, and every array here is indexed
 * with it minus one. Taps go through onButtonClick, which sets the menu state to None and runs the
 * handler after a delay. Handlers set it back to SharkSelection so taps are accepted again.
 */
using UnityEngine;
using UnityEngine.UI;

public class SharkSelectionHandler : MonoBehaviour {
	[Header("Sharks:")]
	public GameObject[] _Sharks;

	/// <summary>
	/// One name per shark, read at _iCurrentShark - 1 to fill both name labels, so it needs an
	/// entry for every shark that Next can reach.
	/// </summary>
	public string[] _ShakrNames = new string[]{
		"Mako Shark",
		"Reef Shark",
		"Blue Shark",
		"Lemon Shark",
		string.Empty,
		string.Empty
	};
	public GameObject _PlayButton;
	public GameObject _BuyButton;
	public GameObject _FBButton;
	public GameObject _VideoAdButton;
	public Text txt_VideoAdCount;
	public GameObject _UnlockAllSharkButton;
	public GameObject _NextBtn;
	public GameObject _PrevBtn;
	public GameObject _LockImg;
	public Text _SharkNames;

	[Header("Shark Details :")]
	public GameObject _Description;
	public GameObject _Size;
	public GameObject _Speed;
	public GameObject _Prey;
	public GameObject _SharkTitle;

	/// <summary>
	/// PlayerPrefs key for the last selected shark number; it is rewritten each time an unlocked
	/// shark is displayed.
	/// </summary>
	private string _sPreviousSelectedShark = "Shark_Selected";
	private UpgradeHandlerSharkSelection _UpgradeScript;

	#region Content
	/// <summary>
	/// These four detail arrays are public, so Unity serializes them and values set in the
	/// Inspector replace these empty initial strings; SetSharkDetails reads them at _iCurrentShark
	/// - 1.
	/// </summary>
	public string[] DescriptionContentString = new string[] {
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty
	};
	public string[] SpeedContentString = new string[] {
		string.Empty,
		string.Empty, 
		string.Empty, 
		string.Empty, 
		string.Empty, 
		string.Empty, 
		string.Empty
	};
	public string[] SizeContentString = new string[] {
		string.Empty, 
		string.Empty, 
		string.Empty, 
		string.Empty, 
		string.Empty, 
		string.Empty, 
		string.Empty
	};
	public string[] PreyContentString = new string[] {
		string.Empty, 
		string.Empty, 
		string.Empty, 
		string.Empty, 
		string.Empty, 
		string.Empty, 
		string.Empty
	};

	#endregion	

	void Awake()
	{
		// First run: index 0 is the only '1', so only the first shark starts unlocked.
		if(!PlayerPrefs.HasKey(StaticVariables._sSharkUnlockVal))
		{
			PlayerPrefs.SetString(StaticVariables._sSharkUnlockVal,"1000000000");
		}
		
		// Either saves the current shark as the starting choice or restores the saved one into the
		// shared value. Awake runs before OnEnable, so the sharks are positioned for the restored
		// shark.
		if(!PlayerPrefs.HasKey(_sPreviousSelectedShark))
		{
			PlayerPrefs.SetInt(_sPreviousSelectedShark,StaticVariables._iCurrentShark);
		}
		else
		{
			StaticVariables._iCurrentShark = PlayerPrefs.GetInt(_sPreviousSelectedShark);
		}

		// Upgrade clicks and Next/Prev use this component, so it must be on the same GameObject.
		_UpgradeScript = GetComponent<UpgradeHandlerSharkSelection> ();

		CheckForAllSharkUnlocked ();
	}

	void Start()
	{
		CheckAchievement();
		UpgradeSharkDisplay.staticScript.CheckSharkSelected (StaticVariables._iCurrentShark);
	}

	void OnEnable () {
		setSelectedSharkInCenter();
	}

	void CheckAchievement()
	{
		// Compares against the exact string that OnUnlockSharkSuccess writes, so no other unlock
		// pattern grants the achievement.
		if(PlayerPrefs.GetString(StaticVariables._sSharkUnlockVal) == "1111100000")
		{
			AchivementHandler.Instance.UnlockAllSAharks();
		}
	}
	
	void setSelectedSharkInCenter()
	{
		// The selection counter only grows once _iCurrentLevel is above 1.
		if ( StaticVariables._iCurrentLevel > 1 ) {
			StaticVariables._iSharkSelectionCount ++;
		}

		// Sharks before the current one wait at x = -10, later ones wait at +10, and the current
		// one tweens to 0.2. Example: with shark 3 current, indices 0 and 1 go to -10, index 2
		// slides to 0.2 and indices 3 and up go to +10. Only x changes; y and z keep their local
		// values.
		float _fSharkPosition = 10.0f;
		Debug.Log("Selected Shark :: "+StaticVariables._iCurrentShark);
		for(int _idx=0 ; _idx<_Sharks.Length ; _idx++)
		{
			GameObject _SelectedShark = _Sharks[_idx];
			if(_idx == (StaticVariables._iCurrentShark-1))
			{
				iTween.MoveTo(_SelectedShark, iTween.Hash("x", 0.2f, "time", 0.5f, 
				                                          "easetype", iTween.EaseType.easeInOutQuart, "islocal", true));
			}
			else if(_idx < (StaticVariables._iCurrentShark-1))
			{
				_SelectedShark.transform.localPosition = new Vector3(-_fSharkPosition,
				                                                     _SelectedShark.transform.localPosition.y,
				                                                     _SelectedShark.transform.localPosition.z);
			}
			else
			{
				_SelectedShark.transform.localPosition = new Vector3(_fSharkPosition,
				                                                     _SelectedShark.transform.localPosition.y,
				                                                     _SelectedShark.transform.localPosition.z);
			}
		}
		// Buttons are set up only after the shark index is settled. SetNextAndPrevButtonVisibility
		// also returns the menu state to SharkSelection, so taps work afterwards.
		SetButtonVisibilityBasedOnSelectedShark();
		SetNextAndPrevButtonVisibility();

		UpgradeSharkDisplay.staticScript.CheckSharkSelected (StaticVariables._iCurrentShark);
	}
	
	
	/// <summary>
	/// Parks every shark at x = 10 without a tween, the same off-screen spot used for later sharks.
	/// </summary>
	public void SetAllSharkInStartPos()
	{
		for(int _idx=0 ; _idx<_Sharks.Length ; _idx++)
		{
			GameObject _SelectedShark = _Sharks[_idx];
			_SelectedShark.transform.localPosition = new Vector3(10.0f,
			                                                     _SelectedShark.transform.localPosition.y,
			                                                     _SelectedShark.transform.localPosition.z);
		}
	} 

	/// <summary>
	/// Public hook that reopens input, because onButtonClick ignores taps in any other menu state.
	/// </summary>
	public void setButtonTouchAfterAnimation() {
		StaticVariables.mMenuState = eMENU_STATE.SharkSelection;
	}
	
	#region Button Action
	public void onButtonClick(string _btnName)
	{
		// Input gate: a screen action sets the state to None until its delayed handler or a tween
		// callback restores SharkSelection, so repeat taps in that window are dropped. Upgrade
		// buttons leave the state as it is and call _UpgradeScript at once.
		if (StaticVariables.mMenuState != eMENU_STATE.SharkSelection)
			return;

		if(_btnName == "Buy")
		{
			SoundHanlder.Instance.PlayButtonClick();
			StaticVariables.mMenuState = eMENU_STATE.None;
			// Invoke finds the handler by its name string, so renaming OnBuyButtonClick or the
			// other targets breaks these calls without a compile error.
			Invoke("OnBuyButtonClick", StaticVariables._fButtonClickDelay);
		}
		else if(_btnName == "Next")
		{
			SoundHanlder.Instance.PlayButtonClick();
			StaticVariables.mMenuState = eMENU_STATE.None;
			Invoke("OnNextClick", StaticVariables._fButtonClickDelay);
		}
		else if(_btnName == "Prev")
		{
			SoundHanlder.Instance.PlayButtonClick();
			StaticVariables.mMenuState = eMENU_STATE.None;
			Invoke("OnPrevClick", StaticVariables._fButtonClickDelay);
		}
		else if(_btnName == "Connect")
		{
			SoundHanlder.Instance.PlayButtonClick();
			StaticVariables.mMenuState = eMENU_STATE.None;
			Invoke("OnFConnectClick", StaticVariables._fButtonClickDelay);
		}
		else if (_btnName == "HealthUpgrade") {
			SoundHanlder.Instance.PlayButtonClick();
			_UpgradeScript.OnHealthUpgradeClick();
		}
		else if (_btnName == "HealthSpeedUp") {
			SoundHanlder.Instance.PlayButtonClick();
			_UpgradeScript.OnHealthSpeedUpClick();
		}
		else if (_btnName == "SpeedUpgrade") {
			SoundHanlder.Instance.PlayButtonClick();
			_UpgradeScript.OnSpeedUpgradeClick();
		}
		else if (_btnName == "SpeedSpeedUp") {
			SoundHanlder.Instance.PlayButtonClick();
			_UpgradeScript.OnSpeedSpeedUpClick();
		}
		else if (_btnName == "BoosterUpgrade") {
			SoundHanlder.Instance.PlayButtonClick();
			_UpgradeScript.OnBoosterUpgradeClick();
		}
		else if (_btnName == "BoosterSpeedUp") {
			SoundHanlder.Instance.PlayButtonClick();
			_UpgradeScript.OnBoosterSpeedUpClick();
		}
		else if(_btnName == "VideoAd")
		{
			SoundHanlder.Instance.PlayButtonClick();
			StaticVariables.mMenuState = eMENU_STATE.None;
			Invoke("OnVideoAdClick", StaticVariables._fButtonClickDelay);
		}
		else if(_btnName == "UnlockAllShark")
		{
			SoundHanlder.Instance.PlayButtonClick();
			StaticVariables.mMenuState = eMENU_STATE.None;
			Invoke("OnUnlockSharkClick", StaticVariables._fButtonClickDelay);
		}
		else if(_btnName == "FreeCash")
		{
			// Starts reward video 0 and leaves the menu state untouched.
			BtnAct_AdsRelated.myScript.Call_RewardVideo(0);
		}
	}
	
	void OnBuyButtonClick()
	{
		// Shark 1, or any number outside 2–10, matches no case and keeps a cost of 0, so its
		// purchase always succeeds.
		int _iCost = 0;
		switch(StaticVariables._iCurrentShark)
		{
		case 2:
			_iCost = StaticVariables._iShark2Unlock;
			break;
		case 3:
			_iCost = StaticVariables._iShark3Unlock;
			break;
		case 4:
			_iCost = StaticVariables._iShark4Unlock;
			break;
		case 5:
			_iCost = StaticVariables._iShark5Unlock;
			break;
		case 6:
			_iCost = StaticVariables._iShark6Unlock;
			break;
		case 7:
			_iCost = StaticVariables._iShark7Unlock;
			break;
		case 8:
			_iCost = StaticVariables._iShark8Unlock;
			break;
		case 9:
			_iCost = StaticVariables._iShark9Unlock;
			break;
		case 10:
			_iCost = StaticVariables._iShark10Unlock;
			break;
				
		}
		int _iPrevAmmount = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
		// Example: with 500 coins and a cost of 300, 200 is saved. With 200 coins, the state is
		// restored and the shop opens instead.
		if(_iCost <= _iPrevAmmount)
		{			
			_iPrevAmmount = _iPrevAmmount - _iCost;
			PlayerPrefs.SetInt(StaticVariables._sTotalCoins, _iPrevAmmount);
			LevelSelectionHandler.Instance.setTextPartInLevelSelectionPage();

			// Sets the current shark's character to '1' and rebuilds the string; its length stays
			// the same.
			string _Str = PlayerPrefs.GetString(StaticVariables._sSharkUnlockVal);
			char[] _charArr = _Str.ToCharArray();
			_charArr[StaticVariables._iCurrentShark-1]='1';
			_Str = string.Empty;
			for(int _idx=0 ; _idx<_charArr.Length ; _idx++)
			{
				_Str += _charArr[_idx];
			}
			PlayerPrefs.SetString(StaticVariables._sSharkUnlockVal,_Str);
			SetButtonVisibilityBasedOnSelectedShark();
			StaticVariables.mMenuState = eMENU_STATE.SharkSelection;

			// The all-unlocked flag is set only when the string matches this exact pattern.
			if(_Str == "1111111000")
			{
				PlayerPrefs.SetInt(StaticVariables._sIsSharkUnlocked, 1);
			}
		}
		else
		{
			StaticVariables.mMenuState = eMENU_STATE.SharkSelection;
			LevelSelectionHandler.Instance.EnableShop();
		}
	}

	void OnFConnectClick()
	{
		StaticVariables.mMenuState = eMENU_STATE.SharkSelection;
	}

	void OnVideoAdClick()
	{
		StaticVariables.mMenuState = eMENU_STATE.SharkSelection;
		//Show Video Ads :: CallBack is OnVideoAdUnlockSharkCallBack
		BtnAct_AdsRelated.myScript.Call_RewardVideo (1);
	}
	// VideoAD Callback to unlock shark
	public void OnVideoAdUnlockSharkCallBack()
	{
		// Ads watched are counted per shark under the base key plus "_" and the shark number, e.g.
		// suffix "_4" for shark 4.
		PlayerPrefs.SetInt(StaticVariables._sSharkUnlockVideoAdsCount+"_"+StaticVariables._iCurrentShark,
		                   PlayerPrefs.GetInt(StaticVariables._sSharkUnlockVideoAdsCount+"_"+StaticVariables._iCurrentShark) +1);
		
		// Ads needed: 3, 5, 7 and 10 for sharks 2–5, 0 for shark 1, and the default 5 for any
		// other number.
		int targetValue = 5;
		switch(StaticVariables._iCurrentShark)
		{
		case 1:
			targetValue = 0;
			break;
		case 2:
			targetValue = 3;
			break;
		case 3:
			targetValue = 5;
			break;
		case 4:
			targetValue = 7;
			break;
		case 5:
			targetValue = 10;
			break;
		}
		Debug.Log("Selec:: "+StaticVariables._iCurrentShark+"::TARGET::"+PlayerPrefs.GetInt(StaticVariables._sSharkUnlockVideoAdsCount+"_"+StaticVariables._iCurrentShark)+"::::"+targetValue);
		
		// Unlocking happens only when the count equals the target exactly; otherwise just the
		// remaining-ads label is refreshed.
		if(PlayerPrefs.GetInt(StaticVariables._sSharkUnlockVideoAdsCount+"_"+StaticVariables._iCurrentShark) != targetValue)
		{
			SetButtonVisibilityBasedOnSelectedShark();
			return;
		}
		
		string _Str = PlayerPrefs.GetString(StaticVariables._sSharkUnlockVal);
		char[] _charArr = _Str.ToCharArray();
		_charArr[StaticVariables._iCurrentShark-1]='1';
		_Str = string.Empty;
		for(int _idx=0 ; _idx<_charArr.Length ; _idx++)
		{
			_Str += _charArr[_idx];
		}
		PlayerPrefs.SetString(StaticVariables._sSharkUnlockVal,_Str);
		SetButtonVisibilityBasedOnSelectedShark();
		StaticVariables.mMenuState = eMENU_STATE.SharkSelection;
		
		if(_Str == "1111111000")
		{
			PlayerPrefs.SetInt(StaticVariables._sIsSharkUnlocked, 1);
		}
	}
	
	bool isCheckVideoAdButtonEnable()
	{
		// Shark 3 is always allowed. Shark 4 needs character 2 (shark 3) to be '1', and shark 5
		// needs characters 2 and 3 (sharks 3 and 4).
		if(StaticVariables._iCurrentShark == 3)
		{
			return true;
		}
		
		string _Str = PlayerPrefs.GetString(StaticVariables._sSharkUnlockVal);
		if(StaticVariables._iCurrentShark == 4)
		{
			if(_Str.Substring(2,1) == "1"){
				return true;
			}
		}
		else if(StaticVariables._iCurrentShark == 5)
		{
			if(_Str.Substring(2,1) == "1" && _Str.Substring(3,1) == "1")
			{
				return true;
			}
		}
		return false;
	}

	void SetButtonVisibilityBasedOnSelectedShark()
	{
		// Runs on every refresh so the unlock-all button hides once everything is owned.
		CheckForAllSharkUnlocked();

		string _Str = PlayerPrefs.GetString(StaticVariables._sSharkUnlockVal);
		// An unlocked shark shows Play and is saved as the last selection. A locked one shows Buy
		// and the video-ad button.
		if(_Str.Substring((StaticVariables._iCurrentShark-1),1) == "1")
		{
			_PlayButton.SetActive(true);
			_BuyButton.SetActive(false);
			_FBButton.SetActive(false);
			_VideoAdButton.SetActive(false);
			PlayerPrefs.SetInt(_sPreviousSelectedShark,StaticVariables._iCurrentShark);
		}
		else
		{
			_PlayButton.SetActive(false);
			_BuyButton.SetActive(true);
			_FBButton.SetActive(false);
			_VideoAdButton.SetActive(true);
			
			int targetValue = 5;
			_LockImg.SetActive(false);
			// Re-enables the video-ad button's raycast target and Button input each time a locked
			// shark is shown.
			_VideoAdButton.GetComponent<Image>().raycastTarget = true;
			_VideoAdButton.GetComponent<Button>().enabled = true;
			_VideoAdButton.GetComponent<Button>().interactable = true;
			switch(StaticVariables._iCurrentShark)
			{
			case 1:
				targetValue = 0;
				break;
			case 2:
				targetValue = 3;
				break;
			case 3:
				targetValue = 5;
				break;
			case 4:
				targetValue = 7;
				break;
			case 5:
				targetValue = 10;
				break;
			}
			// The label shows ads still needed. Example: shark 4 with 5 watched shows 7 - 5 = 2.
			txt_VideoAdCount.text = string.Empty+(targetValue - PlayerPrefs.GetInt(StaticVariables._sSharkUnlockVideoAdsCount+"_"+StaticVariables._iCurrentShark));

			Text _BuytextVal = _BuyButton.GetComponentInChildren<Text>();
			int _iCost = 0;
			switch(StaticVariables._iCurrentShark)
			{
			case 2:
				_iCost = StaticVariables._iShark2Unlock;
				break;
			case 3:
				_iCost = StaticVariables._iShark3Unlock;
				break;
			case 4:
				_iCost = StaticVariables._iShark4Unlock;
				break;
			case 5:
				_iCost = StaticVariables._iShark5Unlock;
				break;
			case 6:
				_iCost = StaticVariables._iShark6Unlock;
				break;
			case 7:
				_iCost = StaticVariables._iShark7Unlock;
				break;
			case 8:
				_iCost = StaticVariables._iShark8Unlock;
				break;
			case 9:
				_iCost = StaticVariables._iShark9Unlock;
				break;
			case 10:
				_iCost = StaticVariables._iShark10Unlock;
				break;
			}
			// The price text uses the same shark-to-cost table as OnBuyButtonClick, so shark 1
			// shows 0.
			_BuytextVal.text = string.Empty+_iCost;

		}
	}

	void OnNextClick()
	{
		// Stops at _iTotalShark. _Sharks must have an entry at index _iCurrentShark, because the
		// next shark is read there.
		if (StaticVariables._iCurrentShark >= StaticVariables._iTotalShark) {
			return;
		}

		Debug.Log("UNLOCK::"+StaticVariables._iCurrentShark);
		// The outgoing shark slides to x = -10 while the next one, at index _iCurrentShark before
		// the increment, slides to 0.2. The completion callback refreshes the buttons again after
		// the 0.5 s tween.
		iTween.MoveTo(_Sharks[StaticVariables._iCurrentShark-1], 
		              iTween.Hash("x", -10, "time", 0.5f, 
		            			  		"easetype", iTween.EaseType.easeInOutQuart, 
		                            "islocal", true,
		                             "oncompletetarget", this.gameObject, "oncomplete", "SetNextAndPrevButtonVisibility"));
		
		iTween.MoveTo(_Sharks[StaticVariables._iCurrentShark], 
		              iTween.Hash("x", 0.2f, "time", 0.5f, 
		              "easetype", iTween.EaseType.easeInOutQuart, 
		              "islocal", true));

		// The increment comes after both tweens start, so the indices above refer to the old and
		// new shark.
		StaticVariables._iCurrentShark ++;
		_UpgradeScript.OnStartCheckForUpgradeAvaliability ();
		SetNextAndPrevButtonVisibility();
		UpgradeSharkDisplay.staticScript.CheckSharkSelected (StaticVariables._iCurrentShark);
}
	
	void OnPrevClick()
	{
		if (StaticVariables._iCurrentShark <= 1) {
			return;
		}
		// Mirrors OnNextClick: the current shark leaves to x = 10 and the one at index
		// _iCurrentShark - 2 comes to the centre.
		iTween.MoveTo(_Sharks[StaticVariables._iCurrentShark-1], 
		              iTween.Hash("x", 10, 
		              "time", 0.5f, 
		              "easetype", iTween.EaseType.easeInOutQuart, 
		              "islocal", true,
		              "oncompletetarget", this.gameObject, "oncomplete", "SetNextAndPrevButtonVisibility"));
		
		iTween.MoveTo(_Sharks[StaticVariables._iCurrentShark-2], 
		              iTween.Hash("x", 0.2f, 
		              "time", 0.5f, 
		              "easetype", iTween.EaseType.easeInOutQuart, 
		              "islocal", true));

		StaticVariables._iCurrentShark--;
		_UpgradeScript.OnStartCheckForUpgradeAvaliability ();
		SetNextAndPrevButtonVisibility();
		UpgradeSharkDisplay.staticScript.CheckSharkSelected (StaticVariables._iCurrentShark);

	}

	void SetNextAndPrevButtonVisibility()
	{
		// Also serves as the tween completion callback, so it reopens input and refreshes the
		// name, details and buttons for the shark now current.
		StaticVariables.mMenuState = eMENU_STATE.SharkSelection;
		if(StaticVariables._iCurrentShark <= 1)
		{
			_NextBtn.SetActive(true);
			_PrevBtn.SetActive(false);
		}
		else if(StaticVariables._iCurrentShark >= StaticVariables._iTotalShark)
		{
			_NextBtn.SetActive(false);
			_PrevBtn.SetActive(true);
		}
		else
		{
			_NextBtn.SetActive(true);
			_PrevBtn.SetActive(true);
		}
		
		SetButtonVisibilityBasedOnSelectedShark();

		_SharkNames.text = _ShakrNames [StaticVariables._iCurrentShark - 1];
		_SharkTitle.GetComponent<Text> ().text = _ShakrNames [StaticVariables._iCurrentShark - 1];

		SetSharkDetails ();
	}

	void OnUnlockSharkClick()
	{
		StaticVariables.mMenuState = eMENU_STATE.SharkSelection;
		// Reopens input, then starts purchase id 9, the same id that ShopPageHandler's ShopID 9
		// uses.
		BtnAct_AdsRelated.myScript.Call_PuchaseCheck (9);
	}
	public void OnUnlockSharkSuccess() {
		// Overwrites the whole unlock string with the all-unlocked pattern and sets the flag, then
		// refreshes every view that depends on them.
		PlayerPrefs.SetString(StaticVariables._sSharkUnlockVal,"1111100000");
		PlayerPrefs.SetInt(StaticVariables._sIsSharkUnlocked, 1);
		SetButtonVisibilityBasedOnSelectedShark();
		CheckForAllSharkUnlocked();
		_UpgradeScript.OnStartCheckForUpgradeAvaliability ();
		SetNextAndPrevButtonVisibility();
		UpgradeSharkDisplay.staticScript.CheckSharkSelected (StaticVariables._iCurrentShark);
	}
	#endregion

	void CheckForAllSharkUnlocked()
	{
		// Either the stored flag or the exact all-unlocked string hides the unlock-all button. The
		// flag is written back, so later checks can pass on it alone.
		if(PlayerPrefs.GetInt(StaticVariables._sIsSharkUnlocked) == 1 ||
		   PlayerPrefs.GetString(StaticVariables._sSharkUnlockVal) == "1111100000")
		{
			PlayerPrefs.SetInt(StaticVariables._sIsSharkUnlocked, 1);
			_UnlockAllSharkButton.SetActive(false);
		}
	}
	
	void SetSharkDetails()
	{
		// All four detail arrays need an entry at _iCurrentShark - 1.
		string descriptionStr = DescriptionContentString [StaticVariables._iCurrentShark-1];
		string sizeStr = SizeContentString [StaticVariables._iCurrentShark-1];
		string speedStr = SpeedContentString [StaticVariables._iCurrentShark-1];
		string preyStr = PreyContentString [StaticVariables._iCurrentShark-1];

		_Description.GetComponent<Text>().text = descriptionStr;
		_Speed.GetComponent<Text> ().text = speedStr;
		_Size.GetComponent<Text> ().text = sizeStr;
		_Prey.GetComponent<Text> ().text = preyStr;
	}
}
