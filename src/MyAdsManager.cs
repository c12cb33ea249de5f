/*
 * Routes game events to ad, sign-in, leaderboard, sharing and purchase services through
 * AdsManager.Instance, PlayGameServicesHandler.Instance and UI handlers found in the scene. Awake
 * stores this instance in a static field so other scripts can reach it, and Start copies the
 * PlayerPrefs key of the coin balance, so the coin methods depend on Start having run. The page
 * methods act only on Android and report the reached page to AdsManager. Purchase and
 * rewarded-video callbacks grant coins or unlocks and then refresh the coin text. Rate and share
 * prompts are scheduled with Invoke and shown as a designed popup or a native dialog, as PopUpType
 * selects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyAdsManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so the last instance to wake is the one other scripts reach.
	/// </summary>
	public static MyAdsManager myScript;
	/// <summary>
	/// Design shows UIHandler popups and Native shows AdsManager dialogs, as chosen in
	/// CallRateAfterDelay and CallShareAfterDelay.
	/// </summary>
	public PopUpTypes PopUpType;

	/// <summary>
	/// Holds the PlayerPrefs key of the coin balance, not the balance itself, and stays null until
	/// Start runs.
	/// </summary>
	public static string TotalCoins;
	public enum PopUpTypes { Native, Design };
	public static string _tempNeedAt="0";
	public static bool _tempbool;

	void Awake()
	{
		myScript = this;
	}

	// Use this for initialization
	void Start () {
		TotalCoins = StaticVariables._sTotalCoins;

	}

	public void Check_MoreGamesLink()
	{
		AdsManager.Instance.ShowMoreGames ();
	}

	#region Ads

	//Menu Ad
	public void MenuAd(int CurrentLevel)
	{
		if (Application.platform==RuntimePlatform.Android) {


			Check_DiscountPopUp ();
			if (AdsManager.Instance != null) {
				AdsManager.Instance.SetStatus (ReachedPage.Menu, CurrentLevel);
			}

			// The "FirstTime" key makes the sign-in attempt run once per install, on the first
			// Android menu visit, and the key is written whatever the sign-in outcome.
			if (!PlayerPrefs.HasKey ("FirstTime")) {

				Call_GPAuthenticate ();
				PlayerPrefs.SetString ("FirstTime", "Done");
			}

		}
	}


	//Ingame Ad
	public void IngameAd(int CurrentLevel)
	{
		if (Application.platform==RuntimePlatform.Android) {

			if (AdsManager.Instance != null) {
				AdsManager.Instance.SetStatus (ReachedPage.InGame, CurrentLevel);
			}
		}
	}

	//LevelComplete
	public void LevelCompAd(int CurrentLevel)
	{
		if (Application.platform==RuntimePlatform.Android) {

			if (AdsManager.Instance != null) {
				// Waits one more than the configured delay, so a levelCompleteAdDelay of 2 passes
				// 3.
				AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay+1, CurrentLevel);
			}

			ShowGPlusBtn ();
		}

	}

	public void LevelFailAd(int CurrentLevel)
	{
		if (Application.platform==RuntimePlatform.Android) {

			if (AdsManager.Instance != null) {
				AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelComplete, AdsManager.Instance.levelFailAdDelay+1, CurrentLevel);
			}

			ShowGPlusBtn ();
		}

	}

	//GoogleAuthenticate
	public void Call_GPAuthenticate()
	{
		// When the player is already signed in, no new sign-in flow is started, so repeat calls do
		// nothing.
		if (!PlayGameServicesHandler.Instance.IsSignedIn ()) {
			PlayGameServicesHandler.Instance.AuthenticateOrLogin (SignInEvent.None);
		}
	}

	#endregion

	public static void ShowGPlusBtn()
	{
		GPlusButtonHandler.Instance.Show ();
	}

	public static void HideGPlusBtn()
	{
		GPlusButtonHandler.Instance.Hide ();
	}
		

	public void InAppPacks_Succes(int CoinsCount)
	{
		Add_Coins (CoinsCount);
		UpdateInGameCoinText ();
		CheckInAppBtns ();
	
	}

	public void UnlockAll_Levels()
	{
		// FindObjectOfType searches the loaded scene, and the null tests let this run on any page
		// while notifying only the handlers present; ShopPageHandler gets 1 here, 2 for upgrades
		// and 3 for both in the sibling methods.
		if (FindObjectOfType<ShopPageHandler> ()) {
			FindObjectOfType<ShopPageHandler> ().OnInappSuccess (1);
		}
		if (FindObjectOfType<LevelSelectionHandler> ()) {
			FindObjectOfType<LevelSelectionHandler> ().OnUnlockLevelsSuccess ();
		}


		CheckInAppBtns ();
	}

	public void UnlockAll_Upgrades()
	{
		if (FindObjectOfType<ShopPageHandler> ()) {
			FindObjectOfType<ShopPageHandler> ().OnInappSuccess (2);
		}
		if (FindObjectOfType<SharkSelectionHandler> ()) {
			FindObjectOfType<SharkSelectionHandler> ().OnUnlockSharkSuccess ();
		}
		CheckInAppBtns ();
	}

	public void UnlockAll_UpgradesnLevels()
	{
		if (FindObjectOfType<ShopPageHandler> ()) {
			FindObjectOfType<ShopPageHandler> ().OnInappSuccess (3);
		}
		CheckInAppBtns ();
	}

	//Play_Games
	public void Push_LB(int score)
	{
		// Both overloads forward the score unchanged with a null second argument.
		PlayGameServicesHandler.Instance.PushScoreToLeaderBoard (score, null);
		print ("Score Push Here");
	}

	public void Push_LB(long score)
	{
		PlayGameServicesHandler.Instance.PushScoreToLeaderBoard (score, null);
		print ("Score Push Here");
	}

	//Rate or Share
	public void CheckRate(int CurrentLevel,float Delay)
	{
	
		// Each entry of rateLevels equal to CurrentLevel schedules one call, so a level listed
		// twice shows the prompt twice after Delay seconds; Invoke finds the method by its name
		// string, so renaming CallRateAfterDelay stops it silently.
		for (int i=0; i < AdsManager.Instance.rateLevels.Count; i++) {
		
			if (AdsManager.Instance.rateLevels [i] == CurrentLevel) {
				Invoke ("CallRateAfterDelay", Delay);
			}

		}

	}

	public void CheckShare(int CurrentLevel,float Delay)
	{
		for (int i=0; i < AdsManager.Instance.shareLevels.Count; i++) {

			if (AdsManager.Instance.shareLevels [i] == CurrentLevel) {
				Invoke ("CallShareAfterDelay", Delay);
			}
		}
	}

	void CallRateAfterDelay()
	{
		// Shows nothing once AdsManager reports the game as rated.
		if (!AdsManager.Instance.IsRated) {
			if (PopUpType==PopUpTypes.Design) {
				UIHandler.Instance.ShowRate();

			}else if (PopUpType==PopUpTypes.Native) {
				Native_Rate ();
			}
		}
	}

	void CallShareAfterDelay()
	{
		if (!AdsManager.Instance.IsShared) {

			if (PopUpType==PopUpTypes.Design) {
				UIHandler.Instance.ShowContentShare();
			}else if (PopUpType==PopUpTypes.Native) {
				Native_Share ();
			}
		}
	}

	//Promo
	public void ShowPromoPopup(string Description)
	{
		Debug.Log ("SHOW PROMO");
		AdsManager.Instance.ShowPromoPopup ();

	}
	//Achievments
	public void CheckAch_Unlock()
	{
		if (AchievementUnlockHandler.myScript != null) {
			AchievementUnlockHandler.myScript.Check_AchievementUnlock ();
		}
	}

	//add & get Coins
	public void Add_Coins(int _coins)
	{

		// Reads the stored balance, 0 when absent, and writes the sum; 120 stored plus 500 gives
		// 620.
		PlayerPrefs.SetInt (TotalCoins, (PlayerPrefs.GetInt (TotalCoins) + _coins));
		UpdateInGameCoinText ();
	}
	public int Get_Coins()
	{
		return PlayerPrefs.GetInt (TotalCoins);
	}

	//Rate & Share
	public void Native_Share()
	{
		AdsManager.Instance.ShowShareDialog ();
	}
	public void Native_Share(int _currentlevel)
	{
		AdsManager.Instance.ShowShareDialog (_currentlevel);
	}
	public void Native_Rate()
	{
		AdsManager.Instance.ShowRateDialog ();
	}

	//videoSucces
	public void VideoSucces_WatchandEarn()
	{
		Add_Coins (StaticVariables._iShop1Coin);
		ShowToastMsg ("Congratulations you got 500 Coins..");
	}
	public void VideoSucces_UpgradeUnlock()
	{
		if (FindObjectOfType<SharkSelectionHandler> ()) {
			FindObjectOfType<SharkSelectionHandler> ().OnVideoAdUnlockSharkCallBack ();
		}
	}

	public void VideoSucces_ResumeGame()
	{
		if (UIHandler.Instance) {
			UIHandler.Instance.OnVideoAdCompleteSuccess ();
		}
	}

	public void VideoSucces_DoubleReward()
	{
		if (UIHandler.Instance) {
			UIHandler.Instance.OnVideoAdsComplete ();
		}
	}

	public void Set_InAppPrice(Text _text,int _idcount)
	{
		// Shows the price stored in PlayerPrefs under the product id at _idcount, or "Buy" when
		// none is stored; an index outside productIds throws.
		_text.text = PlayerPrefs.GetString (AdsManager.Instance.productIds [_idcount].id, "Buy");
	}

	public void ShowToastMsg(string _string)
	{
		StartCoroutine (ShowToastMessage (_string, 0f));
	}

	public void ShowToastMsg(string _string,float _delay)
	{
		StartCoroutine (ShowToastMessage (_string, _delay));
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so the toast stalls while timeScale is 0, and even a delay
	/// of 0 defers it to the next frame.
	/// </summary>
	IEnumerator ShowToastMessage(string _string,float _delay)
	{
		yield return new WaitForSeconds (_delay);
		AdsManager.Instance.ShowToast (_string);
	}

	#region Actual Code

	public void InAppSucces(int _inAppId)
	{
		// Ids 7 to 9 unlock content and ids 0 to 6 grant coin amounts from StaticVariables; any
		// other id does nothing.
		switch (_inAppId) {

		case 7:
			UnlockAll_Levels ();
			break;

		case 8:
			UnlockAll_UpgradesnLevels ();
			break;

		case 9:
			UnlockAll_Upgrades ();
			break;

		case 0:
			InAppPacks_Succes (StaticVariables._iShop2Coin);
			break;

		case 1:
			InAppPacks_Succes (StaticVariables._iShop3Coin);
			break;

		case 2:
			InAppPacks_Succes (StaticVariables._iShop4Coin);
			break;

		case 3:
			InAppPacks_Succes (StaticVariables._iShop5Coin);
			break;

		case 4:
			InAppPacks_Succes (StaticVariables._iShop5Coin);
			break;

		case 5:
			InAppPacks_Succes (StaticVariables._iShop6Coin);
			break;

		case 6:
			InAppPacks_Succes (StaticVariables._iShop7Coin);
			break;
					
		}
	}

	public void UpdateInGameCoinText()
	{
		// Only the page of the loaded scene is alive; the other reference tests false.
		if (LevelSelectionHandler.Instance) {
			LevelSelectionHandler.Instance.setTextPartInLevelSelectionPage ();
		}
		if (UIHandler.Instance) {
			UIHandler.Instance.SetCoinText ();
		}
	}

	public void CheckInAppBtns()
	{
	}

	public void Check_DiscountPopUp()
	{
		
	}
		
			
	#endregion

}
