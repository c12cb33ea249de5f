/*
 * Runs a two-page in-app shop used from the menu, shark selection and gameplay scenes. Awake hides
 * offers already owned, fills the price labels and puts the panel on page 1. Next and Prev slide
 * the panel by 185 units, and all taps are ignored unless the scene's state variable (mMenuState
 * or mGameState) is Store. Offers are passed on by id to BtnAct_AdsRelated. OnInappSuccess writes
 * the unlock to PlayerPrefs, hides the offers now owned and closes the shop through the scene's
 * own handler.
 */
using UnityEngine;
using UnityEngine.UI;


public class ShopPageHandler : MonoBehaviour {
	public GameObject _MovePanelBase;
	public GameObject _PrevButton;
	public GameObject _NextButton;
	public GameObject _UnlockLevels;
	public GameObject _UnlockShark;
	public GameObject _UnlockSharkAndLevels;
	/// <summary>
	/// Price labels: _Cost[n-1] shows the price of the product that ShopID n buys.
	/// </summary>
	public Text[] _Cost;

	/// <summary>
	/// Either 1 or 2; decides which arrow button is shown.
	/// </summary>
	private int selectedPage = 1;

	void Awake()
	{
		CheckForLevelsUnlock();
		CheckForSharkUnlock();
		CheckForSharkAndLevelsUnlock();
		SetPositionOnStart();
	}

	void SetPositionOnStart()
	{
		SetCoinValues();
		_MovePanelBase.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
		SetVisibiltiyOfNextAndPrevious();
	}

	void SetCoinValues()
	{
		// Set Price 

		MyAdsManager.myScript.Set_InAppPrice (_Cost[1],0);
		// Product ids line up with OnShopButtonClick, e.g. _Cost[2] shows product 5 and ShopID 3
		// buys product 5. _Cost[0] is the reward-video offer, so it gets fixed text instead of a
		// price.
		MyAdsManager.myScript.Set_InAppPrice (_Cost[2],5);
		MyAdsManager.myScript.Set_InAppPrice (_Cost[3],4);
		MyAdsManager.myScript.Set_InAppPrice (_Cost[4],6);
		MyAdsManager.myScript.Set_InAppPrice (_Cost[5],2);
		MyAdsManager.myScript.Set_InAppPrice (_Cost[6],1);
		MyAdsManager.myScript.Set_InAppPrice (_Cost[7],7);
		MyAdsManager.myScript.Set_InAppPrice (_Cost[8],9);
		MyAdsManager.myScript.Set_InAppPrice (_Cost[9],8);
		_Cost [0].text = "Watch Video";
	}

	void SetVisibiltiyOfNextAndPrevious()
	{
		if(selectedPage == 1)
		{
			_PrevButton.SetActive(false);
			_NextButton.SetActive(true);
		}
		else
		{
			_PrevButton.SetActive(true);
			_NextButton.SetActive(false);
		}
	}

	// Call From Editor as UIButton Function
	public void onNextClick()
	{
		// && binds tighter than ||, which gives two cases: taps are ignored in menu scenes unless
		// mMenuState is Store, and in gameplay unless mGameState is Store.
		if (( StaticVariables.mCurrentScene == eSCENE_STATE.Menu || 
		     StaticVariables.mCurrentScene == eSCENE_STATE.SharkSelection ) 
		    && StaticVariables.mMenuState != eMENU_STATE.Store
		    || (StaticVariables.mGameState != eGAME_STATE.Store && StaticVariables.mCurrentScene == eSCENE_STATE.GamePlay)) {
			return;
		}

		// Both states go to None, which blocks taps until OnMovementComplete restores Store after
		// the 0.5 s slide.
		StaticVariables.mMenuState = eMENU_STATE.None;
		StaticVariables.mGameState = eGAME_STATE.None;
		selectedPage = 2;
		// Page width: moving by -185 shows page 2 and +185 goes back. The move is relative, so
		// each slide must start from a page position.
		float posX = 185f;

		iTween.MoveBy(_MovePanelBase, 
		              iTween.Hash("x", -posX, "time", 0.5f, 
		              "easetype", iTween.EaseType.easeInOutQuart,
		              "oncomplete", "OnMovementComplete", "oncompletetarget", this.gameObject));
	}
	
	public void OnPrevClick()
	{
		if (( StaticVariables.mCurrentScene == eSCENE_STATE.Menu || 
		     StaticVariables.mCurrentScene == eSCENE_STATE.SharkSelection ) 
		    && StaticVariables.mMenuState != eMENU_STATE.Store
		    || (StaticVariables.mGameState != eGAME_STATE.Store && StaticVariables.mCurrentScene == eSCENE_STATE.GamePlay)) {
			return;
		}
		StaticVariables.mMenuState = eMENU_STATE.None;
		StaticVariables.mGameState = eGAME_STATE.None;
		selectedPage = 1;
		float posX = 185f;
		iTween.MoveBy(_MovePanelBase, 
		              iTween.Hash("x", posX, "time", 0.5f,
		              "easetype", iTween.EaseType.easeInOutQuart,
		              "oncomplete", "OnMovementComplete", "oncompletetarget", this.gameObject));
	}

	public void OnMovementComplete()
	{
		// Restores Store only in the state variable for the current scene; in any other scene both
		// stay None.
		if (StaticVariables.mCurrentScene == eSCENE_STATE.Menu || 
		    StaticVariables.mCurrentScene == eSCENE_STATE.SharkSelection) {
			StaticVariables.mMenuState = eMENU_STATE.Store;
		} else if (StaticVariables.mCurrentScene == eSCENE_STATE.GamePlay) {
			StaticVariables.mGameState = eGAME_STATE.Store;
		}
		SetVisibiltiyOfNextAndPrevious();
	}

	public void OnShopButtonClick(int ShopID)
	{
		if (( StaticVariables.mCurrentScene == eSCENE_STATE.Menu || 
		     StaticVariables.mCurrentScene == eSCENE_STATE.SharkSelection ) 
		    && StaticVariables.mMenuState != eMENU_STATE.Store
		    || (StaticVariables.mGameState != eGAME_STATE.Store && StaticVariables.mCurrentScene == eSCENE_STATE.GamePlay)) {
			return;
		}
		// ShopID 1 plays a reward video and the others map to purchase ids, e.g. ShopID 2 → 0 and
		// ShopID 10 → 8. Unknown ids do nothing.
		switch(ShopID)
		{
		case 1:
			SoundHanlder.Instance.PlayButtonClick();

			BtnAct_AdsRelated.myScript.Call_RewardVideo(0);
			break;
		case 2:
			SoundHanlder.Instance.PlayButtonClick();
			BtnAct_AdsRelated.myScript.Call_PuchaseCheck(0);
			break;
		case 3:
			SoundHanlder.Instance.PlayButtonClick();
			BtnAct_AdsRelated.myScript.Call_PuchaseCheck(5);
			break;
		case 4:
			SoundHanlder.Instance.PlayButtonClick();
			BtnAct_AdsRelated.myScript.Call_PuchaseCheck(4);
			break;
		case 5:
			SoundHanlder.Instance.PlayButtonClick();
			BtnAct_AdsRelated.myScript.Call_PuchaseCheck(6);
			break;
		case 6:
			SoundHanlder.Instance.PlayButtonClick();
			BtnAct_AdsRelated.myScript.Call_PuchaseCheck(2);
			break;
		case 7:
			SoundHanlder.Instance.PlayButtonClick();
			BtnAct_AdsRelated.myScript.Call_PuchaseCheck(1);
			break;
		case 8:
			SoundHanlder.Instance.PlayButtonClick();
			BtnAct_AdsRelated.myScript.Call_PuchaseCheck(7);
			break;
		case 9:
			SoundHanlder.Instance.PlayButtonClick();
			BtnAct_AdsRelated.myScript.Call_PuchaseCheck(9);
			break;
		case 10:
			SoundHanlder.Instance.PlayButtonClick();
			BtnAct_AdsRelated.myScript.Call_PuchaseCheck(8);
			break;
		default:break;
		}
	}

	public void OnInappSuccess(int id)
	{
		// id 1 unlocks every world and level, id 2 every shark, id 3 both. Any other id only
		// reruns the checks and closes the shop.
		if(id == 1)
		{
			PlayerPrefs.SetInt(StaticVariables._sUnlockedWorld, StaticVariables._iTotalWorlds);
			string _LevelsKey = string.Empty;
			// Level keys are the base name plus the world number, counting from 1.
			for(int loop = 1; loop <= StaticVariables._iTotalWorlds ; loop++){
				_LevelsKey = StaticVariables._sUnlockedLevelsInWorld + loop;
				PlayerPrefs.SetInt(_LevelsKey, StaticVariables._iTotalLevels);
			}

		}
		if(id == 2)
		{
			PlayerPrefs.SetString(StaticVariables._sSharkUnlockVal,"1111100000");
		}
		if(id == 3)
		{
			PlayerPrefs.SetString(StaticVariables._sSharkUnlockVal,"1111100000");

			PlayerPrefs.SetInt(StaticVariables._sUnlockedWorld, StaticVariables._iTotalWorlds);
			string _LevelsKey = string.Empty;
			for(int loop = 1; loop <= StaticVariables._iTotalWorlds ; loop++){
				_LevelsKey = StaticVariables._sUnlockedLevelsInWorld + loop;
				
				PlayerPrefs.SetInt(_LevelsKey, StaticVariables._iTotalLevels);
			}

		}

		// The checks hide the offers just bought before the shop closes.
		CheckForLevelsUnlock();
		CheckForSharkUnlock();
		CheckForSharkAndLevelsUnlock();

		OnCloseClick();

	}

	public void OnCloseClick()
	{
		// Closing goes through the scene's own handler with "Back"; outside these three scenes
		// nothing happens.
		if(StaticVariables.mCurrentScene == eSCENE_STATE.Menu)
		{
			MenuPageHandler.Instance.OnButtonClick("Back");
		}
		else if(StaticVariables.mCurrentScene == eSCENE_STATE.SharkSelection)
		{
			LevelSelectionHandler.Instance.OnButtonClick("Back");						
		}
		else if(StaticVariables.mCurrentScene == eSCENE_STATE.GamePlay)
		{
			UIHandler.Instance.OnButtonClick("Back");
		}
	}

	public void OnMoreGamesClick()
	{
		if(StaticVariables.mCurrentScene == eSCENE_STATE.Menu)
		{
			MenuPageHandler.Instance.OnButtonClick("More");
		}
		else if(StaticVariables.mCurrentScene == eSCENE_STATE.SharkSelection)
		{
			LevelSelectionHandler.Instance.OnButtonClick("More");
		}
		else if(StaticVariables.mCurrentScene == eSCENE_STATE.GamePlay)
		{
			UIHandler.Instance.OnButtonClick("More");
		}
	}

	private void CheckForLevelsUnlock()
	{
		// Levels count as fully unlocked once world 2's unlocked-level value reaches
		// _iTotalLevels. The flag is never cleared here.
		if(PlayerPrefs.GetInt(StaticVariables._sUnlockedLevelsInWorld+2)
		   >= StaticVariables._iTotalLevels)
		{
			PlayerPrefs.SetInt(StaticVariables._sIsLevelsUnlocked, 1);
		}

		Debug.Log("CheckForLevelsUnlock"+PlayerPrefs.GetInt(StaticVariables._sUnlockedLevelsInWorld+1)+":::::"+PlayerPrefs.GetInt(StaticVariables._sUnlockedLevelsInWorld+2));
		if(PlayerPrefs.GetInt(StaticVariables._sIsLevelsUnlocked) == 1)
		{
			_UnlockLevels.SetActive(false);
		}
	}

	private void CheckForSharkUnlock()
	{
		// Uses the same exact-string test as SharkSelectionHandler, then hides the shark offer
		// once the flag is set.
		if(PlayerPrefs.GetString(StaticVariables._sSharkUnlockVal) == "1111100000")
		{
			PlayerPrefs.SetInt(StaticVariables._sIsSharkUnlocked, 1);
		}

		if(PlayerPrefs.GetInt(StaticVariables._sIsSharkUnlocked) == 1)
		{
			_UnlockShark.SetActive(false);
		}
	}

	private void CheckForSharkAndLevelsUnlock()
	{
		// The bundle offer hides only when both separate flags are set.
		if(PlayerPrefs.GetInt(StaticVariables._sIsLevelsUnlocked) == 1 &&
		   PlayerPrefs.GetInt(StaticVariables._sIsSharkUnlocked) == 1)
		{
			_UnlockSharkAndLevels.SetActive(false);
		}
	}

}
