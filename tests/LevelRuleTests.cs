/*
 * Checks level rules by calling the game's components directly, not by steering the shark. Each
 * test sets the chosen shark and level in StaticVariables and loads a scene through Level. It then
 * calls LevelManager, a shark handler, ClampControl, UIHandler or GameManager, and reads the
 * result from the mission Text, the LevelComplete panel, PlayerPrefs, StaticVariables or the log.
 * StaticVariables.mGameState is shared by all of these, and several tests set it by hand to show
 * which calls it gates. The expected damage figures count one frame as 0.02 s.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using F = e_TYPES_OF_FISH;

// The rules a level rests on: LevelManager's goals, the sharks' eat and damage tables,
// ClampControl, UIHandler's coin checks and GameManager's gate.
public class LevelRuleTests : Play {

	/// <summary>
	/// Both statics are set before the scene command so that the new scene starts with them; each
	/// call loads a fresh scene for the next case.
	/// </summary>
	static void Level (int shark, int level, string scene = "GamePlay") {
		StaticVariables._iCurrentShark = shark;
		StaticVariables._iCurrentLevel = level;
		Type ("scene " + scene);
	}

	static LevelManager Levels => LevelManager.Instance;

	static string Mission => Get<Text> ("Mission").text;

	static bool Completed => Find ("LevelComplete").activeSelf;

	/// <summary>
	/// Counts log lines that are exactly "Sound: LevelWin" after trimming, so comparing the count
	/// before and after a call shows whether that call completed a level.
	/// </summary>
	int Wins => Log.Split ('\n').Count (l => l.Trim () == "Sound: LevelWin");

	// The level runs through every step but the last, which completes it; a repeat completes nothing more.
	void CompletesOnLast (int level, params Action<LevelManager>[] steps) {
		Level (1, level);
		// Taken before any step, because the log may already hold wins from levels loaded earlier
		// in the same test.
		int wins = Wins;
		// Take(Length - 1) runs every step but the last, and each is checked not to complete the
		// level; with a single step the loop runs none.
		foreach (Action<LevelManager> step in steps.Take (steps.Length - 1)) {
			step (Levels);
			Assert.False (Completed);
		}
		steps.Last () (Levels);
		Assert.True (Completed);
		// Completing the level moves the game state from GamePlay to None.
		Assert.Equal (eGAME_STATE.None, StaticVariables.mGameState);
		// The last step is repeated, and the count must rise by exactly one in all, so a second
		// completion plays no second win sound.
		steps.Last () (Levels);
		Assert.Equal (wins + 1, Wins);
	}

	[Fact]
	public void LevelManager_CountsEachKindOfGoalDownAndCompletesOnce () {
		// On level 2 a diamond box and a diver kill leave the level running and only the coin box
		// completes it; on level 3 the diamond box completes it.
		CompletesOnLast (2, m => m.OnFindingDiamondTreasure (), m => m.OnKillScubaDivers (), m => m.OnFindingCoinTreasure ());
		CompletesOnLast (3, m => m.OnFindingCoinTreasure (), m => m.OnFindingDiamondTreasure ());
		// Score goals add up: 99 leaves level 4 one short of its 100, and 5 more makes 104, so
		// passing the target completes it as well as reaching it.
		CompletesOnLast (4, m => m.OnEatIncreaseScore (99), m => m.OnEatIncreaseScore (5));
		// A score of 500 does not complete level 5; the diver kill does.
		CompletesOnLast (5, m => m.OnEatIncreaseScore (500), m => m.OnKillScubaDivers ());
		// The diver kill is also stored in PlayerPrefs under ScubaDiverNO.
		Assert.Equal (1, PlayerPrefs.GetInt ("ScubaDiverNO"));
		// Level 6 wants a golden small fish: neither a golden mackerel nor an ordinary small fish
		// counts.
		CompletesOnLast (6, m => m.OnfinidingTreasureSpecies (F.Mackerel), m => m.OnEatingFishes (F.Smallfish),
			m => m.OnfinidingTreasureSpecies (F.Smallfish));
		// Level 7 wants two ordinary small fish; the squid and the golden small fish between them
		// are ignored, so the second OnEatingFishes(Smallfish) completes it.
		CompletesOnLast (7, m => m.OnEatingFishes (F.Smallfish), m => m.OnEatingFishes (F.Squid),
			m => m.OnfinidingTreasureSpecies (F.Smallfish), m => m.OnEatingFishes (F.Smallfish));
	}

	[Fact]
	public void LevelManager_RemovesAMetGoalAndCompletesOnlyInPlay () {
		Level (1, 8);		// survive 20 s and eat a small fish
		// The survival check is false while the small fish is still to be eaten.
		Assert.False (Levels.CheckLevelCompletedInSurvivalMode ());
		Levels.OnEatingFishes (F.Smallfish);
		// A met goal drops out of the mission text, leaving only the survival line.
		Assert.Equal ("* Survive for 20 Secs.\n", Mission);
		Assert.True (Levels.CheckLevelCompletedInSurvivalMode ());
		// The survival check now passes, yet this call does not complete the level.
		Assert.False (Completed);

		Level (1, 2);
		// A goal met while the game is in the Store state does not complete the level and leaves
		// the state at Store.
		StaticVariables.mGameState = eGAME_STATE.Store;
		Levels.OnFindingCoinTreasure ();
		Assert.False (Completed);
		Assert.Equal (eGAME_STATE.Store, StaticVariables.mGameState);
	}

	[Fact]
	public void LevelManager_MissionTextListsWhatIsLeftAndSurvivalWantsTheOtherGoalsMet () {
		// Each level's text right after load, one line per goal, each ending in a newline.
		var texts = new Dictionary<int, string> {
			[2] = "* Find 1 Treasure Box which has Coins. Search for it closer to the bottom of the Ocean.\n",
			[3] = "* Find 1 Treasure Box which has Diamonds. Search for it closer to the bottom of the Ocean.\n",
			[5] = "* Kill 1 Scuba Divers.\n",
			[6] = "* Find and Eat 1 Golden Small Fishes.\n",
			[7] = "* Have 2 Small Fishes to Satisfy your Hunger.\n",
		};
		foreach (var level in texts) {
			Level (1, level.Key);
			Assert.Equal (level.Value, Mission);
			// Each of these levels still has a goal open, so the survival check is false right
			// after load.
			Assert.False (Levels.CheckLevelCompletedInSurvivalMode ());
		}
		// Level 7 is the last level the loop loads, so this eat counts its two fish down to one.
		Levels.OnEatingFishes (F.Smallfish);
		Assert.Equal ("* Have 1 Small Fishes to Satisfy your Hunger.\n", Mission);

		Level (1, 4);
		// 46 of the 100 target leaves 54 in the text.
		Levels.OnEatIncreaseScore (46);
		Assert.Equal ("* Score 54 by eating Fishes.\n", Mission);

		Level (1, 1);		// the full time stays in the text while the clock runs
		// 100 frames, 2 s of the 20, pass; a coin box on a level without that goal changes
		// nothing, and the check passes because survival is level 1's only goal.
		Type ("frames 100");
		Levels.OnFindingCoinTreasure ();
		Assert.Equal ("* Survive for 20 Secs.\n", Mission);
		Assert.True (Levels.CheckLevelCompletedInSurvivalMode ());
	}

	// What each shark may eat, in the order of Kinds: 1 eatable, 0 not.
	static readonly F[] Kinds = { F.Smallfish, F.Crab_Small, F.Crab_Med, F.Turtle, F.Stingray, F.Mackerel, F.Angler,
		F.Dolphin, F.BlowFish, F.Lobster, F.ScubaDiver, F.Kobra_Fish, F.Squid, F.Crab_Large, F.Jellyfish_Small, F.None };

	[Fact]
	public void SharkHandlers_EatTablesFollowTheSharkName () {
		// Digits follow the order of Kinds. Shark 1 eats the first two kinds and each next shark
		// one more. Shark 5's side table runs through Kobra_Fish, while its swim table stops after
		// Angler. Squid, Crab_Large, Jellyfish_Small and None are 0 in every row.
		string[] side = { "1100000000000000", "1110000000000000", "1111000000000000", "1111100000000000", "1111111111110000" };
		string[] swim = { "1100000000000000", "1110000000000000", "1111000000000000", "1111100000000000", "1111111000000000" };
		for (int shark = 1; shark <= 5; shark++) {
			// Every shark is checked on level 5, and both handlers are looked up under the same
			// Shark_n root.
			Level (shark, 5);
			GameObject root = Find ("Shark_" + shark);
			SharkHandlerTwoD twoD = root.GetComponentInChildren<SharkHandlerTwoD> ();
			SharkHandler handler = root.GetComponentInChildren<SharkHandler> ();
			// Each CheckFishEatable result is turned to text and joined, which gives one digit per
			// kind.
			Assert.Equal (side [shark - 1], string.Concat (Kinds.Select (k => twoD.CheckFishEatable (k))));
			Assert.Equal (swim [shark - 1], string.Concat (Kinds.Select (k => handler.CheckFishEatable (k))));
		}
	}

	// Health lost per second of a hit, by kind: the eat table's amount times the kind's factor.
	static readonly Dictionary<F, float> Damage = new Dictionary<F, float> {
		[F.Jellyfish_Large] = 200, [F.Jellyfish_Small] = 150, [F.Stingray] = 80, [F.BlowFish] = 90, [F.Whale] = 0,
		[F.Dolphin] = 0, [F.Squid] = 0, [F.Mackerel] = 150, [F.Angler] = 120, [F.Crab_Small] = 80, [F.Crab_Med] = 140,
		[F.Crab_Large] = 250, [F.Lobster] = 140, [F.ScubaDiver] = 1000, [F.Spear_Fish] = 360, [F.Striped_Marlin] = 540,
		[F.Kobra_Fish] = 700,
	};

	[Fact]
	public void SharkHandlers_DamageIsTheTableAmountTimesTheKindsFactor () {
		// One DamageTaken call is one frame's hit, the per-second amount times 0.02: a diver's
		// 1000 takes 20 of 100, and F.None costs 2500 on the side shark, so 50.
		Level (1, 5);
		SharkSideScrollerControls side = Get<SharkSideScrollerControls> ("Shark_1");
		SharkHandlerTwoD twoD = Find ("Shark_1").GetComponentInChildren<SharkHandlerTwoD> ();
		foreach (var hit in Damage.Append (new KeyValuePair<F, float> (F.None, 2500))) {
			// Health is reset on each pass so that every hit is measured alone from 100.
			side.f_PlayerHealth = 100f;
			twoD.DamageTaken (hit.Key);
			Assert.Equal (100f - hit.Value * 0.02f, side.f_PlayerHealth, 3);
		}

		// The 3D handler expects the same table, except that F.None costs 750 there, 15 per hit.
		Level (1, 5, "Swim3D");
		PlayerController player = Get<PlayerController> ("Shark_1");
		SharkHandler handler = Find ("Shark_1").GetComponentInChildren<SharkHandler> ();
		foreach (var hit in Damage.Append (new KeyValuePair<F, float> (F.None, 750))) {
			player.f_PlayerHealth = 100f;
			handler.DamageTaken (hit.Key);
			Assert.Equal (100f - hit.Value * 0.02f, player.f_PlayerHealth, 3);
		}
	}

	[Fact]
	public void ClampAngle_KeepsAnglesInPlainAndWrappedRangesAndSendsOthersToTheNearerBound () {
		// Plain range 0 to 70: 30 stays, and 100 goes to 70. 350 is 10 below 0, so it goes to 0,
		// and 430 wraps to 70.
		Assert.Equal (30f, ClampControl.ClampAngle (30f, 0f, 70f));
		Assert.Equal (70f, ClampControl.ClampAngle (100f, 0f, 70f));
		Assert.Equal (0f, ClampControl.ClampAngle (350f, 0f, 70f));
		Assert.Equal (70f, ClampControl.ClampAngle (430f, 0f, 70f));
		// A min of 290 above a max of 70 is a range across 0: 300 and 10 stay, -30 comes back as
		// 330, 100 is nearer 70, and 250 is nearer 290.
		Assert.Equal (300f, ClampControl.ClampAngle (300f, 290f, 70f));
		Assert.Equal (10f, ClampControl.ClampAngle (10f, 290f, 70f));
		Assert.Equal (330f, ClampControl.ClampAngle (-30f, 290f, 70f));
		Assert.Equal (70f, ClampControl.ClampAngle (100f, 290f, 70f));
		Assert.Equal (290f, ClampControl.ClampAngle (250f, 290f, 70f));
		// 180 lies 110 from both -70 and 70 and comes back as 290, so this tie goes to the lower
		// bound, returned in 0 to 360.
		Assert.Equal (290f, ClampControl.ClampAngle (180f, -70f, 70f));
		// A zero-width range sends the angle to its one bound.
		Assert.Equal (0f, ClampControl.ClampAngle (45f, 0f, 0f));
	}

	[Fact]
	public void UIHandler_ExtraTimeAndSkipWithTooFewCoinsOpenTheShopAndSpendNothing () {
		// One coin short of the 5000 a skip costs.
		PlayerPrefs.SetInt (StaticVariables._sTotalCoins, 4999);
		Level (1, 5);
		Get<SharkSideScrollerControls> ("Shark_1").f_PlayerHealth = 10f;
		Get<UIHandler> ("UI").CheckForSkipOrExtraTimePopUP ();
		Type ("frames 60", "click UI UIHandler.OnButtonClick Skip", "frames 60");
		Assert.True (Find ("Shop").activeSelf);
		Assert.True (Find ("LevelFailed").activeSelf);
		Assert.False (Completed);
		// No unlock key is written for world 1, so the level is not passed.
		Assert.False (PlayerPrefs.HasKey (StaticVariables._sUnlockedLevelsInWorld + 1));

		// One coin short of the 2000 extra time costs.
		PlayerPrefs.SetInt (StaticVariables._sTotalCoins, 1999);
		Type ("click UI UIHandler.OnButtonClick Back", "frames 30", "click UI UIHandler.OnButtonClick ExtraTime", "frames 60");
		Assert.True (Find ("Shop").activeSelf);
		Assert.Equal (eGAME_STATE.Store, StaticVariables.mGameState);
		// Coins and health are untouched, so no time was bought.
		Assert.Equal (1999, Coins);
		Assert.Equal (10f, Get<SharkSideScrollerControls> ("Shark_1").f_PlayerHealth);
	}

	[Fact]
	public void GameManager_PassesEventsOnlyWhileALevelRuns () {
		Level (1, 4);		// score 100
		// Level 4's goal is a score of 100, and 46 reaches both the reward and the mission.
		GameManager.Instance.OnScoreByEating (46);
		Assert.Equal (46, StaticVariables._iRewardsByEatting);
		// With the state at None the call is dropped: neither the reward nor the mission moves.
		StaticVariables.mGameState = eGAME_STATE.None;
		GameManager.Instance.OnScoreByEating (60);
		Assert.Equal (46, StaticVariables._iRewardsByEatting);
		Assert.Equal ("* Score 54 by eating Fishes.\n", Mission);

		StaticVariables.mGameState = eGAME_STATE.GamePlay;
		// With LevelManager gone the events are dropped even in GamePlay; Unity carries out the
		// Destroy at the end of the frame, hence one frame.
		UnityEngine.Object.Destroy (Find ("LevelManager"));
		Type ("frames 1");
		GameManager.Instance.OnScoreByEating (60);
		GameManager.Instance.OnEatingFishes (F.Smallfish);
		Assert.Equal (46, StaticVariables._iRewardsByEatting);

		// The eat that completes the level is scored after its report and still pays; a later one does not.
		Level (1, 7);		// eat two small fish
		// Each pass reports an eat and then scores it; the second report completes level 7, and
		// the score after it still pays, 2 × 46 = 92.
		for (int i = 0; i < 2; i++) {
			GameManager.Instance.OnEatingFishes (F.Smallfish);
			GameManager.Instance.OnScoreByEating (46);
		}
		// After a frame the third score is dropped, since completing the level left the game state
		// at None.
		Type ("frames 1");
		GameManager.Instance.OnScoreByEating (46);
		Assert.Equal (92, Coins);
		Assert.Equal (92, StaticVariables._iRewardsByEatting);
	}
}
