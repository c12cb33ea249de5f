/*
 * Each test starts from the clean state Play gives it (nothing saved, statics reset, desktop
 * platform, sound on, billing unpaid), types host commands through Type, then checks the result.
 * Checks read saved PlayerPrefs, StaticVariables, UI components looked up by object name, and the
 * printed Log. Within one test, saved values and statics carry across scene loads. That lets a
 * test buy or toggle something in one scene and then check it in the next. "frames N" lines let
 * animations and page slides finish before a check, because a tap typed mid-slide is dropped.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The menu and the shark and level selection, played
// through the example's scenes as a player types them.
public class MenuAndSelectionTests : Play {

	/// <summary>
	/// The tests read this saved string as one '1' or '0' per shark. A new player has "1000000000",
	/// so only the first shark is open.
	/// </summary>
	const string Unlocks = "Shark_UnlockedValues";

	static string TextOf (string name) => Get<Text> (name).text;

	/// <summary>
	/// activeInHierarchy is also false when any parent is inactive, so this checks that the object
	/// is really shown.
	/// </summary>
	static bool Active (string name) => Find (name).activeInHierarchy;

	[Fact]
	public void SoundOffSurvivesASceneLoad () {
		// Sound starts on, so one click turns it off and saves state 1.
		Type ("scene Menu", "click Sound SoundHanlder.OnChangeSoundclick");
		Assert.Equal (1, PlayerPrefs.GetInt ("Shark_SoundState"));
		Assert.Equal (0f, AudioListener.volume);
		Assert.Equal ("SoundOff", Get<Image> ("SoundButton").sprite.name);

		// Raising the volume by hand before reloading shows that the Menu scene sets it from the
		// saved state rather than keeping the listener's value.
		AudioListener.volume = 1f;
		Type ("scene SharkSelection", "scene Menu");
		Assert.Equal (0f, AudioListener.volume);
		Assert.Equal ("SoundOff", Get<Image> ("SoundButton").sprite.name);
	}

	[Fact]
	public void TheMenuPlaysItsMusic () {
		Type ("scene Menu");
		AudioSource music = Get<BGSoundManager> ("Music").BGSource;
		Assert.Equal ("MenuMusic", music.clip.name);
		Assert.True (music.isPlaying);
	}

	[Fact]
	public void Shop () {
		// The shop's third price label shows the saved price for this product, so the test seeds
		// it.
		PlayerPrefs.SetString ("product_5", "1.99$");
		// Thirty frames let the menu page finish opening; PopUpsAndPageEffects shows the state is
		// still None after ten.
		Type ("scene Menu", "click Menu MenuPageHandler.OnButtonClick Shop", "frames 30");
		Assert.Equal (eMENU_STATE.Store, StaticVariables.mMenuState);
		Assert.Equal ("Watch Video", TextOf ("Cost0"));
		Assert.Equal ("Buy", TextOf ("Cost1"));
		Assert.Equal ("1.99$", TextOf ("Cost2"));

		// A tap while the pages slide is dropped.
		Type ("click Shop ShopPageHandler.onNextClick", "click Shop ShopPageHandler.OnShopButtonClick 1", "frames 30");
		Assert.Equal (0, Coins);
		// After the slide the pages sit at x = -185, the last page, so Prev shows and Next hides;
		// the 3 is the decimal precision of the comparison.
		Assert.Equal (-185f, Find ("ShopPages").transform.localPosition.x, 3);
		Assert.True (Active ("ShopPrev"));
		Assert.False (Active ("ShopNext"));

		// The same button, clicked once the slide has ended, now adds its 500 coins.
		Type ("click Shop ShopPageHandler.OnShopButtonClick 1", "frames 1");
		Assert.Equal (500, Coins);
		Type ("click Shop ShopPageHandler.OnShopButtonClick 2", "frames 1");
		// Billing is unpaid, so this paid button only logs the failure and the coins stay at 500.
		Assert.Contains ("Billing: the purchase of product 0 did not complete", Log);
		Assert.Equal (500, Coins);

		Type ("click Shop ShopPageHandler.OnCloseClick", "frames 30");
		Assert.False (Active ("Shop"));
		Assert.Equal (eMENU_STATE.None, StaticVariables.mMenuState);
	}

	[Fact]
	public void TheFirstDayShowsItsOffer () {
		// With nothing saved, the menu shows the first offer and its price.
		Type ("scene Menu");
		Assert.True (Active ("OfferButton"));
		Assert.Equal ("29.99$", TextOf ("OfferPrice"));
		Assert.Equal ("Offer1", Get<Image> ("OffersPopUp").sprite.name);
	}

	[Fact]
	public void AndroidMenuAsksForItsAdAndSignsInOnce_MoreGames () {
		// Play sets the desktop platform again before each test, so only this test runs as
		// Android.
		Application.platform = RuntimePlatform.Android;
		// Loading Menu twice and counting the sign-in message once checks that the second load
		// does not sign in again.
		Type ("scene Menu", "scene Menu", "click Menu MenuPageHandler.OnButtonClick More");
		Assert.Contains ("Ads: status Menu level 1", Log);
		Assert.Single (System.Text.RegularExpressions.Regex.Matches (Log, "Play Games: sign-in refused"));
		// [^1] takes the last request the ads object recorded.
		Assert.Equal ("more games", Get<AdsManager> ("Ads").requests [^1]);
	}

	[Fact]
	public void PopUpsAndPageEffects () {
		Type ("scene Menu", "click Menu MenuPageHandler.OnButtonClick Shop", "frames 10");
		Assert.Equal (eMENU_STATE.None, StaticVariables.mMenuState);
		// At 30 frames the state has reached Store; the existing note puts this at 0.6 s, which is
		// 0.02 s per frame.
		Type ("frames 20");
		Assert.Equal (eMENU_STATE.Store, StaticVariables.mMenuState);
		Assert.Equal (1f, Get<Image> ("ShopBG").color.a, 3);
		// 0.6 s in: the punches have begun; the bubbles are on after 1 s and off after 2 s.
		Assert.NotEqual (1f, Find ("PlayButton").transform.localScale.x);
		// Sixty frames is 1.2 s, past the 1 s at which the bubbles start.
		Type ("frames 30");
		Assert.True (Get<ParticleEmitter> ("Bubbles1").emit);
		// 110 frames is 2.2 s, so the bubbles have stopped and the punched button is back at scale
		// one.
		Type ("frames 50");
		Assert.False (Get<ParticleEmitter> ("Bubbles1").emit);
		Assert.Equal (Vector3.one, Find ("MoreButton").transform.localScale);
		// The pool dictionary is printed to the log, where both pooled effect lists must appear.
		Type ("show Pool PoolManager.poolDictionary");
		Assert.Contains ("[BloodEffect, BloodEffect", Log);
		Assert.Contains ("[InkEffect, InkEffect", Log);
	}

	[Fact]
	public void BrowseSharks () {
		// The second Next is typed while the first slide runs, so it is dropped and the selection
		// moves only from shark 1 to shark 2.
		Type ("scene SharkSelection", "click SharkSelection SharkSelectionHandler.onButtonClick Next",
			"click SharkSelection SharkSelectionHandler.onButtonClick Next", "frames 60");
		Assert.Equal (2, StaticVariables._iCurrentShark);
		Assert.Equal ("Reef Shark", TextOf ("SharkName"));
		// The chosen shark sits near x 0 and the previous one is moved out to -10.
		Assert.Equal (0.2f, Find ("Shark_2").transform.localPosition.x, 3);
		Assert.Equal (-10f, Find ("Shark_1").transform.localPosition.x, 3);
		Assert.True (Active ("BuyButton"));
		// Shark 2 is still locked, so Buy is offered in place of Play.
		Assert.False (Active ("PlayButton"));
		Assert.True (Active ("PrevButton"));

		Type ("click SharkSelection SharkSelectionHandler.onButtonClick Prev", "frames 60");
		// One Prev returns to the first shark, where Prev hides and Play shows.
		Assert.Equal ("Mako Shark", TextOf ("SharkName"));
		Assert.True (Active ("PlayButton"));
		Assert.False (Active ("PrevButton"));
	}

	[Fact]
	public void BuyASharkOrOpenTheShop () {
		// 600 coins cover shark 2, which costs 500 and leaves 100.
		PlayerPrefs.SetInt ("Shark_TotalCoins", 600);
		Type ("scene SharkSelection", "click SharkSelection SharkSelectionHandler.onButtonClick Next", "frames 30",
			"click SharkSelection SharkSelectionHandler.onButtonClick Buy", "frames 30");
		Assert.Equal (100, Coins);
		Assert.Equal ("100", TextOf ("CoinText"));
		Assert.Equal ("1100000000", PlayerPrefs.GetString (Unlocks));
		Assert.True (Active ("PlayButton"));

		// The 100 left is too little for shark 3, so Buy opens the shop and spends nothing.
		Type ("click SharkSelection SharkSelectionHandler.onButtonClick Next", "frames 30",
			"click SharkSelection SharkSelectionHandler.onButtonClick Buy", "frames 50");
		Assert.True (Active ("Shop"));
		Assert.Equal (eMENU_STATE.Store, StaticVariables.mMenuState);
		Assert.Equal (100, Coins);
		Assert.Equal ("1100000000", PlayerPrefs.GetString (Unlocks));
	}

	[Fact]
	public void ThreeVideosUnlockShark2 () {
		Type ("scene SharkSelection", "click SharkSelection SharkSelectionHandler.onButtonClick Next", "frames 30",
			"click SharkSelection SharkSelectionHandler.onButtonClick VideoAd", "frames 30");
		// The count shows videos still needed, starting at 3.
		Assert.Equal ("2", TextOf ("VideoAdCount"));
		Type ("click SharkSelection SharkSelectionHandler.onButtonClick VideoAd", "frames 30");
		Assert.Equal ("1", TextOf ("VideoAdCount"));
		Assert.False (Active ("PlayButton"));
		Type ("click SharkSelection SharkSelectionHandler.onButtonClick VideoAd", "frames 30");
		// Three watched videos open shark 2 through its own count, while the unlock string stays
		// unchanged.
		Assert.Equal (3, PlayerPrefs.GetInt ("Shark_UnlockVideoAdCount_2"));
		Assert.Equal ("1100000000", PlayerPrefs.GetString (Unlocks));
		Assert.True (Active ("PlayButton"));
	}

	[Fact]
	public void UnlockAllSharks () {
		// With billing unpaid the purchase fails and the unlock string stays unchanged.
		Type ("scene SharkSelection", "click SharkSelection SharkSelectionHandler.onButtonClick UnlockAllShark", "frames 30");
		Assert.Contains ("Billing: the purchase of product 9 did not complete", Log);
		Assert.Equal ("1000000000", PlayerPrefs.GetString (Unlocks));

		// This lets billing succeed until the next test's reset.
		BtnAct_AdsRelated.answerPaid = true;
		Type ("click SharkSelection SharkSelectionHandler.onButtonClick UnlockAllShark", "frames 30");
		// Unlock-all sets the first five of the ten places.
		Assert.Equal ("1111100000", PlayerPrefs.GetString (Unlocks));
		Assert.Equal (1, PlayerPrefs.GetInt ("Shark_AllSharkUnlocked"));
		Assert.False (Active ("UnlockAllSharks"));
		// The achievement is reported on the next load of the scene, not at the purchase.
		Type ("scene SharkSelection");
		Assert.Contains ("Achievement: all sharks unlocked", Log);
	}

	[Fact]
	public void UpgradesReachTheSharkInALevel () {
		// The four upgrade clicks spend exactly these 3000 coins.
		PlayerPrefs.SetInt ("Shark_TotalCoins", 3000);
		Type ("scene SharkSelection", "click SharkSelection SharkSelectionHandler.onButtonClick SpeedUpgrade");
		Assert.True (Active ("SpeedSpeedUp"));
		Type ("click SharkSelection SharkSelectionHandler.onButtonClick SpeedSpeedUp",
			"click SharkSelection SharkSelectionHandler.onButtonClick BoosterUpgrade",
			"click SharkSelection SharkSelectionHandler.onButtonClick BoosterSpeedUp");
		Assert.Equal (0, Coins);
		Assert.Equal (0.5f, PlayerPrefs.GetFloat ("Shark_SpeedUpgrade_1"));
		Assert.Equal (0.2f, Get<Slider> ("BoosterSlider").value, 3);

		Type ("scene Swim3D");
		PlayerController shark = Get<PlayerController> ("Shark_1");
		// The saved upgrade reaches the level's shark: move speed 1.5 with the 0.5 upgrade, and
		// booster mileage 9.5.
		Assert.Equal (1.5f, shark.f_PlayerMoveSpeed, 3);
		Assert.Equal (9.5f, shark.f_boosterMilage, 3);
	}

	[Fact]
	public void LevelSelection () {
		PlayerPrefs.SetInt ("Shark_TotalCoins", 1234);
		// Three opened levels in world 1 leave Lock_4 shown.
		PlayerPrefs.SetInt ("Shark_UnlockedLevels1", 3);
		Type ("scene SharkSelection");
		Assert.Equal ("1234", TextOf ("CoinText"));
		Assert.False (Active ("Lock_3"));
		Assert.True (Active ("Lock_4"));

		// Locked level 4 and locked world 2 are both refused, so level 1 of world 1 stays
		// selected.
		Type ("click LevelSelection LevelSelectionHandler.OnButtonClick 4", "click LevelSelection LevelSelectionHandler.OnButtonClick World2");
		Assert.Equal (1, StaticVariables._iCurrentLevel);
		Assert.Equal (1, StaticVariables._iCurrentWorld);
		Type ("click LevelSelection LevelSelectionHandler.OnButtonClick 3");
		Assert.Equal (3, StaticVariables._iCurrentLevel);

		// Unlock all levels, bought from the shop the page opens.
		BtnAct_AdsRelated.answerPaid = true;
		// Shop button 8 buys every level, which hides the last lock and closes the shop.
		Type ("click LevelSelection LevelSelectionHandler.EnableShop", "frames 30", "click Shop ShopPageHandler.OnShopButtonClick 8", "frames 30");
		Assert.False (Active ("Lock_20"));
		Assert.False (Active ("Shop"));
		Type ("click LevelSelection LevelSelectionHandler.OnButtonClick World2");
		Assert.Equal (1, StaticVariables._iCurrentLevel);		// the new world's first level
		// Level numbers run on across worlds, so world 2 holds level 20.
		Type ("click LevelSelection LevelSelectionHandler.OnButtonClick 20");
		Assert.Equal (2, StaticVariables._iCurrentWorld);
		Assert.Equal (20, StaticVariables._iCurrentLevel);
	}

	[Fact]
	public void CoinsAddedShownAndBought () {
		BtnAct_AdsRelated.answerPaid = true;
		// With billing paid, FreeCash adds 500 coins, shown at once in the label.
		Type ("scene SharkSelection", "click SharkSelection SharkSelectionHandler.onButtonClick FreeCash");
		Assert.Equal (500, Coins);
		Assert.Equal ("500", TextOf ("CoinText"));

		// Shark 3 costs more, so Buy opens the shop; its third button buys product 5, the 18500 pack.
		Type ("click SharkSelection SharkSelectionHandler.onButtonClick Next", "frames 30",
			"click SharkSelection SharkSelectionHandler.onButtonClick Next", "frames 30",
			"click SharkSelection SharkSelectionHandler.onButtonClick Buy", "frames 50",
			"click Shop ShopPageHandler.OnShopButtonClick 3");
		// 500 + 18500 = 19000.
		Assert.Equal (19000, Coins);
		Assert.Equal ("19000", TextOf ("CoinText"));
	}
}
