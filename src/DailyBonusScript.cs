using UnityEngine;

/// <summary>
/// Counts the days the game is opened, 1 to 5 and then 1 again, once a calendar day; OffersHandler
/// shows the day's offer from the count.
/// </summary>
public class DailyBonusScript : MonoBehaviour {

	public static string _dailyBonusDaysCount = "Shark_DailyBonusDaysCount";
	public static string _dailyBonusLastDate = "Shark_DailyBonusLastDate";

	// Awake, so the count is up to date before OffersHandler's Start reads it.
	void Awake () {
		string _sToday = System.DateTime.Now.ToString ("yyyy-MM-dd");
		if (PlayerPrefs.GetString (_dailyBonusLastDate) == _sToday)
			return;

		int _iDay = PlayerPrefs.GetInt (_dailyBonusDaysCount) + 1;
		if (_iDay > 5)
			_iDay = 1;

		PlayerPrefs.SetInt (_dailyBonusDaysCount, _iDay);
		PlayerPrefs.SetString (_dailyBonusLastDate, _sToday);
	}
}
