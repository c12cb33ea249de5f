/*
 * Checks the menu, shark selection and shop rules through the Menu, SharkSelection and GamePlay
 * scenes. The tests drive them with clicks and frames and read the outcome from PlayerPrefs,
 * StaticVariables, active objects, UI text and sprites, and counts of log lines. Most tests seed
 * PlayerPrefs first (coins, the unlock string, timers, day counts) and then load a scene, so the
 * page starts from those keys. Shop pack 1 adds 500, and the first test uses it to tell whether a
 * tap counted.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules the menu and selection rest on: the shop's gates and bundles, the shark unlock string,
// the purchase map, the offers' days, the sound toggle and eat throttle, the upgrade timers, the days.
public class MenuAndSelectionRuleTests : Play {

	/// <summary>
	/// Key of the shark unlock string; its first five characters mark sharks 1 to 5, with '1' for
	/// unlocked.
	/// </summary>
	const string Unlocks = "Shark_UnlockedValues";
	const string OpenShop = "click Menu MenuPageHandler.OnButtonClick Shop";

	static bool Active (string name) => Find (name).activeInHierarchy;

	/// <summary>
	/// Counts literal occurrences of a line in the log; Escape keeps the text from being read as a
	/// pattern.
	/// </summary>
	int Count (string line) => Regex.Matches (Log, Regex.Escape (line)).Count;

	[Fact]
	public void ShopTapsCountOnlyInTheStoreStateOfTheirScene () {
		// On the Menu scene, with the shop never opened, a pack tap adds nothing.
		Type ("scene Menu", "click Shop ShopPageHandler.OnShopButtonClick 1", "frames 1");
		Assert.Equal (0, Coins);

		Type ("scene SharkSelection", "click Shop ShopPageHandler.OnShopButtonClick 1", "frames 1");
		Assert.Equal (0, Coins);
		// Opening the shop from level selection makes the same tap add 500.
		Type ("click LevelSelection LevelSelectionHandler.EnableShop", "frames 30", "click Shop ShopPageHandler.OnShopButtonClick 1", "frames 1");
		Assert.Equal (500, Coins);

		// In a level only the game's state counts, not a menu state left at Store.
		Type ("scene GamePlay");
		StaticVariables.mMenuState = eMENU_STATE.Store;
		Type ("click Shop ShopPageHandler.OnShopButtonClick 1", "frames 1");
		Assert.Equal (500, Coins);
		// The level's shop is open after 0.9 s; a tap while its pages slide is dropped.
		Type ("click UI UIHandler.OnButtonClick Shop", "frames 50", "click Shop ShopPageHandler.onNextClick",
			"click Shop ShopPageHandler.OnShopButtonClick 1", "frames 30");
		// The tap made during the slide is dropped, yet the page did move, so ShopPrev is shown.
		Assert.Equal (500, Coins);
		Assert.True (Active ("ShopPrev"));
		Assert.Equal (eGAME_STATE.Store, StaticVariables.mGameState);
		// Once the slide is over, the same tap adds another 500.
		Type ("click Shop ShopPageHandler.OnShopButtonClick 1", "frames 1");
		Assert.Equal (1000, Coins);
	}

	[Fact]
	public void ShopHidesOwnedBundles () {
		// All five sharks are unlocked.
		PlayerPrefs.SetString (Unlocks, "1111100000");
		Type ("scene Menu", OpenShop, "frames 30");
		// Opening the shop records this as Shark_AllSharkUnlocked = 1 and hides the shark bundle;
		// the combined bundle stays while levels are still locked.
		Assert.Equal (1, PlayerPrefs.GetInt ("Shark_AllSharkUnlocked"));
		Assert.False (Active ("UnlockSharks"));
		Assert.True (Active ("UnlockLevels"));
		Assert.True (Active ("UnlockSharksAndLevels"));

		// 20 levels under Shark_UnlockedLevels2 count as all levels unlocked, which hides both
		// bundles that hold levels.
		PlayerPrefs.SetInt ("Shark_UnlockedLevels2", 20);
		Type ("scene Menu", OpenShop, "frames 30");
		Assert.Equal (1, PlayerPrefs.GetInt ("Shark_AllLevelsUnlocked"));
		Assert.False (Active ("UnlockLevels"));
		Assert.False (Active ("UnlockSharksAndLevels"));
	}

	[Fact]
	public void SharkPageReadsTheUnlockStringCostsAndVideoTargets () {
		// Sharks 1 and 4 are unlocked, and shark 5's stored video count is 9.
		PlayerPrefs.SetString (Unlocks, "1001000000");
		PlayerPrefs.SetInt ("Shark_UnlockVideoAdCount_5", 9);
		Type ("scene SharkSelection");
		string[] price = { null, "500", "30000", null, "80000" };
		string[] left = { null, "3", "5", null, "1" };
		// Paging through sharks 2 to 5: locked sharks show the buy button with price and videos
		// left, and unlocked sharks the play button; shark 5, with 9 stored, shows 1 left.
		for (int shark = 2; shark <= 5; shark++) {
			Type ("click SharkSelection SharkSelectionHandler.onButtonClick Next", "frames 30");
			Assert.Equal (price [shark - 1] == null, Active ("PlayButton"));
			Assert.Equal (price [shark - 1] != null, Active ("BuyButton"));
			if (price [shark - 1] != null) {
				Assert.Equal (price [shark - 1], Get<Text> ("BuyPrice").text);
				Assert.Equal (left [shark - 1], Get<Text> ("VideoAdCount").text);
			}
		}
		Assert.True (Active ("UnlockAllSharks"));

		// The last unlocked shark shown is the one the page comes back to.
		Type ("scene SharkSelection");
		Assert.Equal (4, StaticVariables._iCurrentShark);
		PlayerPrefs.SetString (Unlocks, "1111100000");
		// With every shark unlocked, the unlock-all button is gone.
		Type ("scene SharkSelection");
		Assert.False (Active ("UnlockAllSharks"));
	}

	[Fact]
	public void PurchaseIdsCreditTheirPacksOrUnlock () {
		BtnAct_AdsRelated.answerPaid = true;
		Type ("scene Menu", OpenShop, "frames 30");
		// Ids 0 to 6 credit these amounts, ids 3 and 4 the same.
		int[] packs = { 3300, 5700, 8500, 11150, 11150, 18500, 35000 };
		for (int id = 0; id < packs.Length; id++) {
			int before = Coins;
			Type ("click Ads MyAdsManager.InAppSucces " + id);
			Assert.Equal (packs [id], Coins - before);
		}

		// Id 7 closes the shop, unlocks world 2 and 20 levels in both worlds, and leaves the shark
		// string unwritten.
		Type ("click Ads MyAdsManager.InAppSucces 7", "frames 30");
		Assert.False (Active ("Shop"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Shark_UnlockedWorld"));
		Assert.Equal (20, PlayerPrefs.GetInt ("Shark_UnlockedLevels1"));
		Assert.Equal (20, PlayerPrefs.GetInt ("Shark_UnlockedLevels2"));
		Assert.False (PlayerPrefs.HasKey (Unlocks));

		// Id 9 unlocks the five sharks.
		Type (OpenShop, "frames 30", "click Ads MyAdsManager.InAppSucces 9", "frames 30");
		Assert.Equal ("1111100000", PlayerPrefs.GetString (Unlocks));

		// From cleared PlayerPrefs, id 8 unlocks both sharks and levels and adds no coins.
		PlayerPrefs.DeleteAll ();
		Type (OpenShop, "frames 30", "click Ads MyAdsManager.InAppSucces 8", "frames 30");
		Assert.Equal ("1111100000", PlayerPrefs.GetString (Unlocks));
		Assert.Equal (20, PlayerPrefs.GetInt ("Shark_UnlockedLevels2"));
		Assert.Equal (0, Coins);
	}

	[Fact]
	public void OffersFollowTheDayUnlessClaimed () {
		// The last bonus date is today, so loading the menu keeps each day count set below.
		PlayerPrefs.SetString ("Shark_DailyBonusLastDate", DateTime.Now.ToString ("yyyy-MM-dd"));
		(int day, string price, string offer)[] days = { (2, "39.99$", "Offer2"), (3, "49.99$", "Offer3"), (4, "29.99$", "Offer1"), (5, "39.99$", "Offer2") };
		// Days 2, 3, 4 and 5 show Offer2, Offer3, Offer1 and Offer2: the offer repeats every three
		// days.
		foreach ((int day, string price, string offer) in days) {
			PlayerPrefs.SetInt ("Shark_DailyBonusDaysCount", day);
			Type ("scene Menu");
			Assert.True (Active ("OfferButton"));
			Assert.Equal (price, Get<Text> ("OfferPrice").text);
			Assert.Equal (offer, Get<Image> ("OffersPopUp").sprite.name);
		}

		// The loop left the count at day 5, Offer2's day, so marking Game_Offers2 claimed hides
		// the button.
		PlayerPrefs.SetString ("Game_Offers2", "Claimed");
		Type ("scene Menu");
		Assert.False (Active ("OfferButton"));
	}

	[Fact]
	public void SoundTogglesZeroAndOneOnlyAndEatingPlaysOnceIn02s () {
		// A stored state of 1 means muted: volume 0.
		PlayerPrefs.SetInt ("Shark_SoundState", 1);
		Type ("scene Menu");
		Assert.Equal (0f, AudioListener.volume);
		// A toggle goes from 1 to 0 and unmutes.
		Type ("click Sound SoundHanlder.OnChangeSoundclick");
		Assert.Equal (0, PlayerPrefs.GetInt ("Shark_SoundState"));
		Assert.Equal (1f, AudioListener.volume);
		Assert.Equal ("SoundOn", Get<Image> ("SoundButton").sprite.name);
		// The toggle leaves a value other than 0 or 1 as it is, and the volume stays 0.
		PlayerPrefs.SetInt ("Shark_SoundState", 2);
		Type ("click Sound SoundHanlder.OnChangeSoundclick");
		Assert.Equal (2, PlayerPrefs.GetInt ("Shark_SoundState"));
		Assert.Equal (0f, AudioListener.volume);
		Assert.Equal ("SoundOff", Get<Image> ("SoundButton").sprite.name);

		// Two plays at once and one after 9 frames, 0.18 s, make one sound; 2 frames later, 0.22 s
		// after the first, the next play sounds.
		Type ("click Sound SoundHanlder.PlayEatFish", "click Sound SoundHanlder.PlayEatFish", "frames 9", "click Sound SoundHanlder.PlayEatFish");
		Assert.Equal (1, Count ("Sound: Eat1"));
		Type ("frames 2", "click Sound SoundHanlder.PlayEatFish");
		Assert.Equal (2, Count ("Sound: Eat1"));
	}

	[Fact]
	public void UpgradeTimersButtonsAndCoins () {
		// 700 coins. Shark 1's health timer "0" has run out, its speed timer ends an hour from now
		// and its booster is at 2.5; shark 2 also has a run-out health timer.
		PlayerPrefs.SetInt ("Shark_TotalCoins", 700);
		PlayerPrefs.SetFloat ("Shark_HealthUpgrade_1", 1f);
		PlayerPrefs.SetString ("Shark_HealthTimer_1", "0");
		PlayerPrefs.SetString ("Shark_SpeedTimer_1", string.Empty + DateTime.Now.AddHours (1).Ticks);
		PlayerPrefs.SetFloat ("Shark_BoosterUpgrade_1", 2.5f);
		PlayerPrefs.SetString ("Shark_HealthTimer_2", "0");
		Type ("scene SharkSelection");
		// Health's timer ran out: applied. Speed's runs: only its speed-up. Booster is full.
		Assert.Equal (1.5f, PlayerPrefs.GetFloat ("Shark_HealthUpgrade_1"));
		Assert.False (PlayerPrefs.HasKey ("Shark_HealthTimer_1"));
		// The slider shows 1.5 of the booster's full 2.5 as 0.6.
		Assert.Equal (0.6f, Get<Slider> ("HealthSlider").value, 3);
		Assert.True (Get<Button> ("HealthUpgrade").interactable);
		Assert.False (Active ("HealthSpeedUp"));
		Assert.False (Get<Button> ("SpeedUpgrade").interactable);
		Assert.True (Active ("SpeedSpeedUp"));
		Assert.False (Get<Button> ("BoosterUpgrade").interactable);

		// A full booster's button does nothing, so coins stay at 700.
		Type ("click SharkSelection SharkSelectionHandler.onButtonClick BoosterUpgrade");
		Assert.Equal (700, Coins);
		// The speed-up costs 500 and applies the running speed upgrade at once, at 0.5.
		Type ("click SharkSelection SharkSelectionHandler.onButtonClick SpeedSpeedUp");
		Assert.Equal (200, Coins);
		Assert.Equal (0.5f, PlayerPrefs.GetFloat ("Shark_SpeedUpgrade_1"));
		Assert.True (Get<Button> ("SpeedUpgrade").interactable);

		Type ("click SharkSelection SharkSelectionHandler.onButtonClick Next", "frames 30");
		// Shark 2's run-out health timer was applied when its page was shown, giving 0.5.
		Assert.Equal (0.5f, PlayerPrefs.GetFloat ("Shark_HealthUpgrade_2"));
		// 200 coins buy no health upgrade: the shop opens, no timer starts and coins are
		// unchanged.
		Type ("click SharkSelection SharkSelectionHandler.onButtonClick HealthUpgrade", "frames 30");
		Assert.True (Active ("Shop"));
		Assert.False (PlayerPrefs.HasKey ("Shark_HealthTimer_2"));
		Assert.Equal (200, Coins);
	}

	[Fact]
	public void DailyBonusCountsOnceADayOneToFiveThenOne () {
		// Two loads on one day count day 1 only once.
		Type ("scene Menu", "scene Menu");
		Assert.Equal (1, PlayerPrefs.GetInt ("Shark_DailyBonusDaysCount"));
		// An earlier last date moves the count on by one.
		PlayerPrefs.SetString ("Shark_DailyBonusLastDate", "2000-01-01");
		Type ("scene Menu");
		Assert.Equal (2, PlayerPrefs.GetInt ("Shark_DailyBonusDaysCount"));
		// After day 5 the count starts again at 1.
		PlayerPrefs.SetInt ("Shark_DailyBonusDaysCount", 5);
		PlayerPrefs.SetString ("Shark_DailyBonusLastDate", "2000-01-01");
		Type ("scene Menu");
		Assert.Equal (1, PlayerPrefs.GetInt ("Shark_DailyBonusDaysCount"));
	}
}
