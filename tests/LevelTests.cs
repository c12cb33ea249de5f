/*
 * Plays levels end to end by scripted input. Each test picks a shark and a level and loads the
 * GamePlay or Swim3D scene. It then moves the shark, touches the joystick or clicks handlers
 * through Type, and reads health, positions, UI panels, coins and the log. The creatures stand at
 * set points, so moving to given coordinates meets a known creature. Expected health counts each
 * hit as its per-second amount times 0.02 and adds the level's drain for every frame, for example
 * 0.01 a frame on side-scroller levels 5 and 6.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// A level played as a player plays it, through the example's scenes.
// Every level starts the shark at (0, 0, 0); README "Start" says where the creatures are.
public class LevelTests : Play {

	// The shark and level as the selection page leaves them, then the level scene.
	static void Level (int shark, int level, string scene = "GamePlay") {
		StaticVariables._iCurrentShark = shark;
		StaticVariables._iCurrentLevel = level;
		Type ("scene " + scene);
	}

	/// <summary>
	/// Shark 1's side-scroller health; Health3D reads the same shark's PlayerController in Swim3D.
	/// </summary>
	static float Health => Get<SharkSideScrollerControls> ("Shark_1").f_PlayerHealth;

	static float Health3D => Get<PlayerController> ("Shark_1").f_PlayerHealth;

	static string Mission => Get<Text> ("Mission").text;

	static bool Shown (string name) => Find (name).activeSelf;

	[Fact]
	public void LevelStartsTheChosenSharkAtItsStartWithItsTargets () {
		StaticVariables._iCurrentShark = 3;
		StaticVariables._iCurrentLevel = 8;		// survive 20 s and eat a small fish
		// The level as its designer set it: the start elsewhere, a drain of 3.
		Host.LoadScene ("GamePlay", () => {
			Scenes.GamePlay ();
			LevelTargets level = Find ("Level_8").GetComponent<LevelData> ()._LevelTargets;
			level._startPos.transform.position = new Vector3 (5f, 3f, 0f);
			level._iHealthDecreaseValue = 3;
		});
		Type ("frames 1");

		// Only the chosen third shark is active.
		Assert.Equal (new[] { false, false, true, false, false }, Enumerable.Range (1, 5).Select (i => Shown ("Shark_" + i)));
		Assert.Equal (new Vector3 (5f, 3f, 0f), Find ("Shark_3").transform.position);
		// It starts facing +x.
		Assert.True (Find ("Shark_3").transform.forward.x > 0.5f);
		Assert.Equal ("* Have 1 Small Fishes to Satisfy your Hunger.\n* Survive for 20 Secs.\n", Mission);
		Assert.True (StaticVariables._bIsSurvivalBasedGame);
		Assert.True (Shown ("Timer"));
		// One frame in, the 20 s timer reads 0:19.
		Assert.Equal ("0:19", Get<Text> ("Timer").text);
		// The map points only at the fish school.
		Assert.Equal (new[] { Find ("School_1") }, MapHandler.Instance.mList_targetObjects);
		Type ("frames 50");
		// After 51 frames with a drain value of 3: 0.5 × 3 × 0.02 × 51 = 1.53 lost.
		Assert.Equal (100f - 0.5f * 3 * 0.02f * 51, Get<SharkSideScrollerControls> ("Shark_3").f_PlayerHealth, 3);

		// The sharks as a designer may leave them, all active: LevelManager turns them off and the chosen
		// one on again, and its controls and 3D controller still serve the level.
		void SharksActive (string scene, System.Action build) {
			Host.LoadScene (scene, () => {
				build ();
				// The start is moved before the scene runs, so the position check below shows the
				// shark was placed from it.
				Find ("Start_8").transform.position = new Vector3 (5f, 3f, 0f);
				for (int i = 1; i <= 5; i++)
					Find ("Shark_" + i).SetActive (true);
			});
			Type ("frames 1");
		}
		SharksActive ("GamePlay", Scenes.GamePlay);
		Assert.Equal (new Vector3 (5f, 3f, 0f), Find ("Shark_3").transform.position);
		// Shark 1 in Swim3D checks that the 3D controller still works after the same activation.
		StaticVariables._iCurrentShark = 1;
		SharksActive ("Swim3D", Scenes.Swim3D);
		float health = Health3D;
		Type ("move Shark_1 6 0 0", "frames 1");
		// Eating at the school at (6, 0, 0) gains 60 × 0.02 = 1.2, less one frame's 0.02 drain.
		Assert.Equal (health + 60 * 0.02f - 0.02f, Health3D, 3);		// survival drains 1 a second
	}

	[Fact]
	public void JoystickSteersTheSharkTheCameraFollowsAndTheBoosterSpeedsItUp () {
		Level (1, 5);
		Transform shark = Find ("Shark_1").transform, cam = Find ("MainCamera").transform;
		// The touch at (200, 100) steers the shark along +x, and over 100 frames, 2 s, it covers
		// 2.5 to 3.5.
		Type ("touch Joystick 200 100", "frames 100");
		float x = shark.position.x;
		Assert.InRange (x, 2.5f, 3.5f);
		// The camera trails by at most 0.3 and keeps its depth of -10.
		Assert.InRange (cam.position.x, x - 0.3f, x);
		Assert.Equal (-10f, cam.position.z, 3);

		Type ("click Shark_1 SharkSideScrollerControls.BoosterState 2", "frames 100");
		// Booster state 2 covers about twice the first distance in the same 100 frames and sets
		// the camera speed to 2.
		Assert.InRange (shark.position.x - x, 1.8f * x, 2.2f * x);
		Assert.Equal (2f, Get<SharkSideScrollerControls> ("Shark_1").mf_camSpeed);

		float y = shark.position.y;
		// State 1 restores normal speed, and the touch at (100, 200) carries the shark more than 2
		// upward in 2 s.
		Type ("click Shark_1 SharkSideScrollerControls.BoosterState 1", "touch Joystick 100 200", "frames 100");
		Assert.True (shark.position.y - y > 2f);
		Assert.InRange (cam.position.y, shark.position.y - 0.3f, shark.position.y);
	}

	[Fact]
	public void ButtonsSwimTurnAndBoostThe3DShark () {
		Level (1, 5, "Swim3D");
		Transform shark = Find ("Shark_1").transform;
		PlayerController player = Get<PlayerController> ("Shark_1");
		Animator anim = Get<Animator> ("Shark_1");
		// After the move to z = 50, swimming ahead for 2 s must carry the shark past x = 2, with
		// SwimSpeed at half the move value.
		Type ("move Shark_1 0 0 50", "click Shark_1 PlayerController.SwimAheadCheck", "frames 100");
		Assert.True (shark.position.x > 2f);
		Assert.Equal (player._fMoveValue / 2, anim.GetFloat ("SwimSpeed"), 2);

		// 50 frames of boost leave 90 on the meter, 10 a second, shown as 0.9 on the bar, and
		// SwimSpeed rises to the full move value.
		Type ("click Shark_1 PlayerController.OnBoosterButtonClick", "frames 50");
		Assert.Equal (90f, player.f_boosterValue, 2);
		Assert.Equal (0.9f, Get<Slider> ("BoosterBar").value, 3);
		Assert.Equal (player._fMoveValue, anim.GetFloat ("SwimSpeed"), 2);
		// At 10 a second the 90 left runs out after 450 frames, within the 500.
		Type ("frames 500");		// the meter runs out with the button still held: back to cruise speed
		float x = shark.position.x;
		Type ("frames 10");
		// Back at cruise speed, 10 frames cover about 1.
		Assert.InRange (shark.position.x - x, 0.9f, 1.1f);

		// Releasing boost and holding left for 1 s turns the yaw to between 20 and 80 degrees.
		Type ("click Shark_1 PlayerController.OnBoosterButtonRelease", "click Shark_1 PlayerController.OnLeftBtnClick", "frames 50");
		Assert.InRange (shark.eulerAngles.y, 20f, 80f);
		// Holding up for 2 s pitches the shark to 290, that is -70, and holds it there while roll
		// stays at 0.
		Type ("click Shark_1 PlayerController.OnLeftBtnRelease", "click Shark_1 PlayerController.OnUpBtnClick", "frames 100");
		Assert.Equal (290f, shark.eulerAngles.x, 1);
		Assert.Equal (0f, Mathf.DeltaAngle (0f, shark.eulerAngles.z), 1);

		// A second SwimAheadCheck turns forward swimming off, and Character is expected past z =
		// 1.
		Type ("click Shark_1 PlayerController.SwimAheadCheck");
		Assert.False (player.b_isPlayerForwardEnabled);
		Assert.True (Find ("Character").transform.position.z > 1f);
	}

	[Fact]
	public void SharkEatsWhatItsTableAllowsScoresAndFindsTheGoldenFish () {
		Level (1, 6);		// eat a golden fish
		// Health starts at 50 so that gains are not hidden at 100.
		Get<SharkSideScrollerControls> ("Shark_1").f_PlayerHealth = 50f;
		// The small crab is eaten: 80 × 0.02 = 1.6 gained, less one frame's 0.01 drain, and a
		// reward of 61.
		Type ("move Shark_1 0 -12 0", "frames 1");
		Assert.Null (Find ("SmallCrabHolder"));
		Assert.Equal (50f + 80 * 0.02f - 0.01f, Health, 3);
		Assert.Equal (61, StaticVariables._iRewardsByEatting);
		// Shark 1's table eats only small fish and small crabs, so the medium crab stays and the
		// log says it cannot be eaten.
		Type ("move Shark_1 12 -12 0", "frames 1");
		Assert.NotNull (Find ("MedCrab"));
		Assert.Contains ("Cant Eat", Log);

		float health = Health;
		// One fish of the school gives 60 × 0.02 = 1.2 and switches the camera to KillCam.
		Type ("move Shark_1 6 0 0", "frames 1");
		Assert.Equal (health + 60 * 0.02f - 0.01f, Health, 3);
		Assert.Equal ("KillCam", Get<AutoCam> ("CamRig").target.name);
		// Two more eats clear School_1: three fish at 46 each.
		Type ("move Shark_1 8 0 0", "frames 1", "move Shark_1 10 0 0", "frames 1");
		Assert.Null (Find ("School_1"));
		Assert.Equal (61 + 3 * 46, StaticVariables._iRewardsByEatting);
		Assert.False (Shown ("LevelComplete"));
		// 75 frames, 1.5 s, later the camera is back on the shark.
		Type ("frames 75");
		Assert.Equal ("Shark_1", Get<AutoCam> ("CamRig").target.name);

		// The golden fish at (16, 0, 0) completes level 6: 61 + 4 × 46 = 245 coins.
		Type ("move Shark_1 16 0 0", "frames 1");
		Assert.True (Shown ("LevelComplete"));
		Assert.Equal (61 + 4 * 46, Coins);		// the golden fish that completes the level pays too
	}

	[Fact]
	public void CreaturesBiteStingInkSwellAndHurtWhileTouching () {
		Level (1, 5);
		float health = Health;
		// At (-14, 0, 0) the mackerel bites once in 61 frames: 100 × 1.5 = 150, its Damage figure,
		// × 0.02 = 3, plus 0.61 drain.
		Type ("move Shark_1 -14 0 0", "frames 61");
		Assert.Equal (health - 100 * 1.5f * 0.02f - 0.61f, Health, 2);	// a mackerel's bite, then it flees
		Assert.True (Get<AiBehaviourScript_m> ("Mackerel").mb_TurnAwayFromPlayer);

		health = Health;
		// At the medium crab, 60 frames hold three hits of 140 × 0.02 = 2.8, 8.4 in all, plus 0.6
		// drain.
		Type ("move Shark_1 12 -12 0", "frames 60");
		Assert.Equal (health - 3 * 140 * 0.02f - 0.6f, Health, 2);		// a crab each half second
		health = Health;
		// At (30, -30, 0) nothing touches the shark, so only the drain is lost.
		Type ("move Shark_1 30 -30 0", "frames 60");
		Assert.Equal (health - 0.6f, Health, 2);

		// At (-27, 0, 0) the Blind overlay reaches 0.85 alpha after 111 frames and has faded to 0
		// after 250 more.
		Type ("move Shark_1 -27 0 0", "frames 111");
		Assert.Equal (0.85f, Get<Image> ("Blind").color.a, 3);
		Type ("frames 250");
		Assert.Equal (0f, Get<Image> ("Blind").color.a, 3);

		// At (-39, 0, 0) the blowfish swells to scale 2 within 30 frames.
		Type ("move Shark_1 -39 0 0", "frames 30");
		Assert.Equal (2f, Find ("BlowFish").transform.localScale.x, 2);
		float smallest = 2f, turned = 0f;		// it shrinks when it calms down, and swells again on meeting the shark
		// 40 samples 10 frames apart, 8 s in all, keep the blowfish's smallest scale and the
		// jellyfish's largest absolute forward.x.
		for (int i = 0; i < 40; i++) {
			Type ("frames 10");
			smallest = Mathf.Min (smallest, Find ("BlowFish").transform.localScale.x);
			turned = Mathf.Max (turned, Mathf.Abs (Find ("JellyFish").transform.forward.x));
		}
		Assert.Equal (1f, smallest, 2);
		Assert.True (turned > 0.9f);		// the jellyfish turns along its drift, to and fro along x

		Level (1, 5, "Swim3D");
		health = Health3D;
		// At (-50, 0, 0) the 3D shark takes one frame's sting, 150 × 0.02 = 3, plus the 0.01
		// drain.
		Type ("move Shark_1 -50 0 0", "frames 1");
		Assert.Equal (health - 150 * 0.02f - 0.01f, Health3D, 3);		// a jellyfish's sting
	}

	[Fact]
	public void DiversShootTheShark () {
		Level (1, 5);
		float health = Health;
		// At (-56, 0, 0) the diver's shot costs 200 × 5 = 1000, the ScubaDiver figure, × 0.02 =
		// 20, plus 0.61 drain.
		Type ("move Shark_1 -56 0 0", "frames 61");
		Assert.Equal (health - 200 * 5 * 0.02f - 0.61f, Health, 2);		// one shot a second
		Assert.True (Vector3.Angle (Find ("Diver2D").transform.forward, Vector3.right) < 10f);		// it turns to face the shark

		Level (1, 5, "Swim3D");
		health = Health3D;
		// In 3D the shot is a spear: at 60 frames it is still in flight and only drain is lost,
		// and 20 frames later it has hit and gone for the same 20.
		Type ("move Shark_1 -56 0 0", "frames 60");
		Assert.NotNull (Find ("Spear(Clone)"));
		Assert.Equal (health - 0.6f, Health3D, 2);
		Type ("frames 20");
		Assert.Null (Find ("Spear(Clone)"));
		Assert.Equal (health - 200 * 5 * 0.02f - 0.8f, Health3D, 2);
	}

	[Fact]
	public void MineExplodesOnTheSharkHurtsItAndGoes () {
		Level (1, 5);
		float health = Health;
		// At (0, 12, 0) the mine costs 2500 × 0.02 = 50, the figure the rule tests give F.None on
		// the side shark, plus 0.01 drain.
		Type ("move Shark_1 0 12 0", "frames 1");
		Assert.Equal (health - 2500 * 0.02f - 0.01f, Health, 3);
		Assert.Contains ("Sound: Blast", Log);
		// Its renderer goes off at once, and the object is gone within 100 frames.
		Assert.False (Get<MeshRenderer> ("Mine_1").enabled);
		Type ("frames 100");
		Assert.Null (Find ("Mine_1"));
	}

	[Fact]
	public void TreasureBoxesCountOnTheirLevels () {
		Level (1, 2);		// find the coin box
		string mission = Mission;
		// The box at (-24, -12, 0) leaves level 2's mission unchanged.
		Type ("move Shark_1 -24 -12 0", "frames 1");
		Assert.Equal (mission, Mission);
		Assert.False (Shown ("LevelComplete"));
		// The coin box at (-12, -12, 0) is removed and completes the level.
		Type ("move Shark_1 -12 -12 0", "frames 1");
		Assert.Null (Find ("CoinBox"));
		Assert.True (Shown ("LevelComplete"));

		Level (1, 3);		// find the diamond box
		// On level 3 the box at (-24, -12, 0) completes it.
		Type ("move Shark_1 -24 -12 0", "frames 1");
		Assert.True (Shown ("LevelComplete"));
	}

	[Fact]
	public void LevelCompletePaysTheRewardUnlocksTheNextLevelAndDoublesOnce () {
		Level (1, 2);		// find the coin box
		// A small fish first, 46 coins, then the coin box.
		Type ("move Shark_1 6 0 0", "frames 1", "move Shark_1 -12 -12 0", "frames 1");
		Assert.True (Shown ("LevelComplete"));
		Assert.Equal (eGAME_STATE.None, StaticVariables.mGameState);
		Assert.Contains ("Sound: LevelWin", Log);
		// World 1 now has levels up to 3 unlocked, one past the level won.
		Assert.Equal (3, PlayerPrefs.GetInt (StaticVariables._sUnlockedLevelsInWorld + 1));
		Assert.Equal (46, Coins);		// a small fish's score
		Assert.Equal ("46", Get<Text> ("Reward").text);
		Assert.Contains ("Play Games: score 46 pushed to the leaderboard", Log);
		Assert.Contains ("Achievement: unlock check", Log);
		// Two DoubleReward clicks double the reward only once: 46 becomes 92, not 184.
		Type ("click UI UIHandler.OnButtonClick DoubleReward", "click UI UIHandler.OnButtonClick DoubleReward");
		Assert.Equal (92, Coins);
		Assert.Equal ("92", Get<Text> ("Reward").text);
	}

	[Fact]
	public void HealthAtZeroFailsTheLevelAndSkipCosts5000 () {
		// Exactly the 5000 a skip costs.
		PlayerPrefs.SetInt (StaticVariables._sTotalCoins, 5000);
		Level (1, 5);
		// The mine takes 50, and three frames at (12, 12, 0) take the rest, down to exactly 0.
		Type ("move Shark_1 0 12 0", "frames 1", "move Shark_1 12 12 0", "frames 3");
		Assert.Equal (0f, Health);
		Assert.True (Shown ("LevelFailed"));
		Assert.Contains ("Sound: LevelFail", Log);
		// Skip spends all 5000, replaces the failed panel with the complete one and unlocks level
		// 6 in world 1.
		Type ("click UI UIHandler.OnButtonClick Skip", "frames 30");
		Assert.Equal (0, Coins);
		Assert.False (Shown ("LevelFailed"));
		Assert.True (Shown ("LevelComplete"));
		Assert.Equal (6, PlayerPrefs.GetInt (StaticVariables._sUnlockedLevelsInWorld + 1));
	}

	[Fact]
	public void SurvivalLevelOutOfTimeFailsUntilItsFishIsEatenAndExtraTimeCosts2000 () {
		// Exactly the 2000 extra time costs.
		PlayerPrefs.SetInt (StaticVariables._sTotalCoins, 2000);
		Level (1, 8);		// survive 20 s and eat a small fish
		// 1000 frames are the full 20 s, and with the fish uneaten the level fails.
		Type ("frames 1000");
		Assert.True (Shown ("LevelFailed"));
		// Extra time spends 2000, refills health to 100 (30 frames of 0.01 drain later it reads
		// 99.7), resumes GamePlay and restarts the timer.
		Type ("click UI UIHandler.OnButtonClick ExtraTime", "frames 30");
		Assert.Equal (0, Coins);
		Assert.Equal (100f - 30 * 0.01f, Health, 2);
		Assert.False (Shown ("LevelFailed"));
		Assert.Equal (eGAME_STATE.GamePlay, StaticVariables.mGameState);
		Assert.Equal ("0:19", Get<Text> ("Timer").text);
		// Eating at the school meets the eat goal, so the next full run of the clock completes the
		// level.
		Type ("move Shark_1 6 0 0", "frames 1000");
		Assert.True (Shown ("LevelComplete"));
		Assert.False (Shown ("LevelFailed"));
	}

	[Fact]
	public void LevelOpensTheShopAndMoreGames () {
		Level (1, 5);
		// The shop opens within 60 frames in the Store state, and Back returns to GamePlay.
		Type ("click UI UIHandler.OnButtonClick Shop", "frames 60");
		Assert.True (Shown ("Shop"));
		Assert.Equal (eGAME_STATE.Store, StaticVariables.mGameState);
		Type ("click UI UIHandler.OnButtonClick Back", "frames 30");
		Assert.False (Shown ("Shop"));
		Assert.Equal (eGAME_STATE.GamePlay, StaticVariables.mGameState);
		Type ("click UI UIHandler.OnButtonClick More");
		Assert.Contains ("Ads: more games", Log);
	}

	[Fact]
	public void RateAndSharePopUpsAtTheAdServiceLevels () {
		Level (1, 1);		// a rate level: survive 20 s; a shop opened on the win still closes under the prompt
		// 1001 frames outlast the 20 s, so the level is won; the shop opened then is closed under
		// the rate prompt 110 frames later.
		Type ("frames 1001", "click UI UIHandler.OnButtonClick Shop", "frames 110");
		Assert.True (Shown ("RatePopUp"));
		Assert.False (Shown ("SharePopUp"));
		Type ("frames 60", "click UI UIHandler.OnButtonClick Back", "frames 30");
		Assert.False (Shown ("Shop"));
		// Rating logs the dialog and closes the prompt.
		Type ("click UI UIHandler.OnButtonClick Rate", "frames 30");
		Assert.Contains ("Ads: rate dialog", Log);
		Assert.False (Shown ("RatePopUp"));

		// Each share prompt shows another fact.
		string[] facts = new string[2];
		// Two runs of level 2 must each show the share prompt rather than the rate one, with text
		// taken from _ContentToShare.
		for (int i = 0; i < 2; i++) {
			Level (1, 2);		// a share level: find the coin box
			Type ("move Shark_1 -12 -12 0", "frames 110");
			Assert.False (Shown ("RatePopUp"));
			Assert.True (Shown ("SharePopUp"));
			facts [i] = Get<Text> ("ShareText").text;
			Assert.Contains (facts [i], StaticVariables._ContentToShare);
			Type ("click UI UIHandler.OnButtonClick Close", "frames 30");
			Assert.False (Shown ("SharePopUp"));
		}
		Assert.NotEqual (facts [0], facts [1]);
	}
}
