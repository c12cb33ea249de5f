using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Health, speed and booster upgrades of the shark shown. Each stat's saved value (the float under
/// its upgrade key plus the shark number) is what PlayerController adds; an upgrade grows it one
/// step when its timer ends. A running timer's end is saved as clock ticks under the timer key.
/// </summary>
public class UpgradeHandlerSharkSelection : MonoBehaviour {

	const int _iUpgradeCost = 1000;
	const int _iSpeedUpCost = 500;
	const float _fUpgradeStep = 0.5f;
	const float _fMaxUpgrade = 2.5f;
	const int _iUpgradeDurationSecs = 300;

	public Button mBtn_HealthUpgrade;
	public Button mBtn_SpeedUpgrade;
	public Button mBtn_BoosterUpgrade;
	public GameObject mg_HealthSpeedUp;
	public GameObject mg_SpeedSpeedUp;
	public GameObject mg_BoosterSpeedUp;
	public Slider _SliderHealth;
	public Slider _SliderSpeed;
	public Slider _SliderBooster;

	void Start () {
		OnStartCheckForUpgradeAvaliability ();
	}

	public void OnHealthUpgradeClick () {
		StartUpgrade (StaticVariables._sHealthUpgrade, StaticVariables._sHealthTimerVal);
	}

	public void OnHealthSpeedUpClick () {
		SpeedUp (StaticVariables._sHealthTimerVal);
	}

	public void OnSpeedUpgradeClick () {
		StartUpgrade (StaticVariables._sSpeedUpgrade, StaticVariables._sSpeedTimerVal);
	}

	public void OnSpeedSpeedUpClick () {
		SpeedUp (StaticVariables._sSpeedTimerVal);
	}

	public void OnBoosterUpgradeClick () {
		StartUpgrade (StaticVariables._sBoosterUpgrade, StaticVariables._sBoosterTimerVal);
	}

	public void OnBoosterSpeedUpClick () {
		SpeedUp (StaticVariables._sBoosterTimerVal);
	}

	/// <summary>
	/// Applies every finished timer of the shark shown and sets which buttons can be pressed.
	/// </summary>
	public void OnStartCheckForUpgradeAvaliability () {
		CheckUpgrade (StaticVariables._sHealthUpgrade, StaticVariables._sHealthTimerVal, mBtn_HealthUpgrade, mg_HealthSpeedUp, _SliderHealth);
		CheckUpgrade (StaticVariables._sSpeedUpgrade, StaticVariables._sSpeedTimerVal, mBtn_SpeedUpgrade, mg_SpeedSpeedUp, _SliderSpeed);
		CheckUpgrade (StaticVariables._sBoosterUpgrade, StaticVariables._sBoosterTimerVal, mBtn_BoosterUpgrade, mg_BoosterSpeedUp, _SliderBooster);
	}

	void CheckUpgrade (string _upgradeKey, string _timerKey, Button _upgradeBtn, GameObject _speedUpBtn, Slider _slider) {
		_upgradeKey += StaticVariables._iCurrentShark;
		_timerKey += StaticVariables._iCurrentShark;

		if (PlayerPrefs.HasKey (_timerKey) && System.DateTime.Now.Ticks >= long.Parse (PlayerPrefs.GetString (_timerKey))) {
			PlayerPrefs.SetFloat (_upgradeKey, PlayerPrefs.GetFloat (_upgradeKey) + _fUpgradeStep);
			PlayerPrefs.DeleteKey (_timerKey);
		}

		bool _bRunning = PlayerPrefs.HasKey (_timerKey);
		_upgradeBtn.interactable = !_bRunning && PlayerPrefs.GetFloat (_upgradeKey) < _fMaxUpgrade;
		_speedUpBtn.SetActive (_bRunning);
		_slider.value = PlayerPrefs.GetFloat (_upgradeKey) / _fMaxUpgrade;
	}

	void StartUpgrade (string _upgradeKey, string _timerKey) {
		_upgradeKey += StaticVariables._iCurrentShark;
		_timerKey += StaticVariables._iCurrentShark;

		if (PlayerPrefs.HasKey (_timerKey) || PlayerPrefs.GetFloat (_upgradeKey) >= _fMaxUpgrade || !SpendCoins (_iUpgradeCost))
			return;
		PlayerPrefs.SetString (_timerKey, string.Empty + System.DateTime.Now.AddSeconds (_iUpgradeDurationSecs).Ticks);
		OnStartCheckForUpgradeAvaliability ();
	}

	void SpeedUp (string _timerKey) {
		_timerKey += StaticVariables._iCurrentShark;

		if (!PlayerPrefs.HasKey (_timerKey) || !SpendCoins (_iSpeedUpCost))
			return;
		// An end time of 0 has passed, so the check below applies the upgrade now.
		PlayerPrefs.SetString (_timerKey, "0");
		OnStartCheckForUpgradeAvaliability ();
	}

	// Too few coins opens the shop instead.
	bool SpendCoins (int _iCost) {
		if (PlayerPrefs.GetInt (StaticVariables._sTotalCoins) < _iCost) {
			LevelSelectionHandler.Instance.EnableShop ();
			return false;
		}
		MyAdsManager.myScript.Add_Coins (-_iCost);
		return true;
	}
}
