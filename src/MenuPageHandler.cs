using UnityEngine;

/// <summary>
/// The menu page: its music and ad, the shop panel and more games.
/// </summary>
public class MenuPageHandler : MonoBehaviour {

	public static MenuPageHandler Instance;

	public MenuPopUpEffects mPopUp_Shop;

	void Awake () {
		Instance = this;
	}

	void Start () {
		StaticVariables.mCurrentScene = eSCENE_STATE.Menu;
		StaticVariables.mMenuState = eMENU_STATE.None;
		SoundHanlder.Instance.BGSound (true);
		MyAdsManager.myScript.MenuAd (StaticVariables._iCurrentLevel);
	}

	public void OnButtonClick (string _btnName) {
		if (_btnName == "Shop") {
			if (mPopUp_Shop.gameObject.activeSelf)
				return;
			SoundHanlder.Instance.PlayButtonClick ();
			// The panel's entry sets Store when done; the shop's taps are dropped until then.
			mPopUp_Shop.gameObject.SetActive (true);
			StartCoroutine (mPopUp_Shop.OnEntryAnimation (eMENU_STATE.Store));
		}
		else if (_btnName == "Back") {
			if (StaticVariables.mMenuState != eMENU_STATE.Store)
				return;
			SoundHanlder.Instance.PlayButtonClick ();
			StartCoroutine (mPopUp_Shop.OnExitAnimation ());
			StaticVariables.mMenuState = eMENU_STATE.None;
		}
		else if (_btnName == "More") {
			SoundHanlder.Instance.PlayButtonClick ();
			MyAdsManager.myScript.Check_MoreGamesLink ();
		}
	}
}
