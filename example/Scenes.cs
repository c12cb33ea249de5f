// The host's scenes: each builder makes the objects, components, names, tags and inspector references an
// editor would have set in that scene, with blank art (named sprites and clips, prefabs of plain objects).
// Objects are made in an order that lets each script's Awake and OnEnable find what it reads. No game logic.
using TouchControlsKit;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	public static void Load (string name) {
		switch (name) {
		case "Menu":
			Host.LoadScene (name, Menu);
			break;
		case "SharkSelection":
			Host.LoadScene (name, SharkSelection);
			break;
		case "GamePlay":
			Host.LoadScene (name, GamePlay);
			break;
		case "Swim3D":
			Host.LoadScene (name, Swim3D);
			break;
		default:
			System.Console.WriteLine ("There is no scene " + name + "; the scenes are Menu, SharkSelection, GamePlay and Swim3D.");
			break;
		}
	}

	// ---- Menu ----

	public static void Menu () {
		SoundHanlder sound = Services (MyAdsManager.PopUpTypes.Native);
		sound._SoundBtn = On<Image> ("SoundButton");
		sound._SoundOn = Asset<Sprite> ("SoundOn");
		sound._SoundOff = Asset<Sprite> ("SoundOff");
		GameObject shop = Shop (null, false);
		On<MenuPageHandler> ("Menu").mPopUp_Shop = shop.GetComponent<MenuPopUpEffects> ();

		On<DailyBonusScript> ("DailyBonus");
		OffersHandler offers = On<OffersHandler> ("Offers");
		offers._OfferBtn = Obj ("OfferButton", offers.transform);
		offers._InAppOffersPopUp = Obj ("OffersPopUp", offers.transform);
		offers._InAppOffersPopUp.AddComponent<Image> ();
		offers._Offers = new[] { Asset<Sprite> ("Offer1"), Asset<Sprite> ("Offer2"), Asset<Sprite> ("Offer3") };
		offers._BuyCost1 = Label ("OfferPrice", offers._InAppOffersPopUp.transform, "Buy");
		offers._InAppOffersPopUp.SetActive (false);

		Pageanim page = On<Pageanim> ("Pageanim");
		page.Allobjs = new[] { Obj ("PlayButton", page.transform), Obj ("ShopButton", page.transform), Obj ("MoreButton", page.transform) };
		Random_bubbles bubbles = On<Random_bubbles> ("Bubbles");
		bubbles.myParticle = On<ParticleEmitter> ("Bubbles1", bubbles.transform);
		bubbles.myParticle2 = On<ParticleEmitter> ("Bubbles2", bubbles.transform);
		bubbles.DelayTime = 1f;
		On<PoolManager> ("Pool").mg_particlePrefabs = new[] { Host.Prefab ("BloodEffect"), Host.Prefab ("BubbleEffect"), Host.Prefab ("InkEffect") };
	}

	// ---- Shark and level selection ----

	public static void SharkSelection () {
		Services (MyAdsManager.PopUpTypes.Native);
		GameObject shop = Shop (null, false);
		// Before the page: its OnEnable reads the hint's static, set in the hint's OnEnable.
		UpgradeSharkDisplay hint = On<UpgradeSharkDisplay> ("UpgradeHint");
		hint.mg_UpgradeMsg = Obj ("UpgradeMsg", hint.transform);

		LevelSelectionHandler levels = On<LevelSelectionHandler> ("LevelSelection");
		levels.mTxt_Coins = Label ("CoinText", levels.transform);
		levels.mPopUp_Shop = shop.GetComponent<MenuPopUpEffects> ();
		levels.mg_LevelLocks = new GameObject[20];
		for (int i = 0; i < 20; i++)
			levels.mg_LevelLocks [i] = Obj ("Lock_" + (i + 1), levels.transform);

		GameObject page = Obj ("SharkSelection");
		Transform t = page.transform;
		SharkSelectionHandler sharks = page.AddComponent<SharkSelectionHandler> ();
		sharks._Sharks = new GameObject[5];
		for (int i = 0; i < 5; i++)
			sharks._Sharks [i] = Obj ("Shark_" + (i + 1), t, 10f);
		sharks._PlayButton = Obj ("PlayButton", t);
		sharks._BuyButton = Obj ("BuyButton", t);
		Label ("BuyPrice", sharks._BuyButton.transform);
		sharks._FBButton = Obj ("FBButton", t);
		sharks._VideoAdButton = Obj ("VideoAdButton", t);
		sharks._VideoAdButton.AddComponent<Image> ();
		sharks._VideoAdButton.AddComponent<Button> ();
		sharks.txt_VideoAdCount = Label ("VideoAdCount", sharks._VideoAdButton.transform);
		sharks._UnlockAllSharkButton = Obj ("UnlockAllSharks", t);
		sharks._NextBtn = Obj ("NextButton", t);
		sharks._PrevBtn = Obj ("PrevButton", t);
		sharks._LockImg = Obj ("Lock", t);
		sharks._SharkNames = Label ("SharkName", t);
		sharks._Description = Label ("Description", t).gameObject;
		sharks._Size = Label ("Size", t).gameObject;
		sharks._Speed = Label ("Speed", t).gameObject;
		sharks._Prey = Label ("Prey", t).gameObject;
		sharks._SharkTitle = Label ("SharkTitle", t).gameObject;

		UpgradeHandlerSharkSelection upgrades = page.AddComponent<UpgradeHandlerSharkSelection> ();
		upgrades.mBtn_HealthUpgrade = On<Button> ("HealthUpgrade", t);
		upgrades.mBtn_SpeedUpgrade = On<Button> ("SpeedUpgrade", t);
		upgrades.mBtn_BoosterUpgrade = On<Button> ("BoosterUpgrade", t);
		upgrades.mg_HealthSpeedUp = Obj ("HealthSpeedUp", t);
		upgrades.mg_SpeedSpeedUp = Obj ("SpeedSpeedUp", t);
		upgrades.mg_BoosterSpeedUp = Obj ("BoosterSpeedUp", t);
		upgrades._SliderHealth = On<Slider> ("HealthSlider", t);
		upgrades._SliderSpeed = On<Slider> ("SpeedSlider", t);
		upgrades._SliderBooster = On<Slider> ("BoosterSlider", t);

		SliderScript sliders = On<SliderScript> ("Sliders");
		sliders.mslider_health = upgrades._SliderHealth;
		sliders.mslider_speed = upgrades._SliderSpeed;
		sliders.mslider_boost = upgrades._SliderBooster;
		On<SharkUpgradeManager> ("UpgradeManager");
	}

	// ---- The level scenes ----

	public static void GamePlay () {
		Level (false);
	}

	public static void Swim3D () {
		Level (true);
	}

	// What the sharks' handlers and the creatures share.
	class Rig {
		public AutoCam cam;
		public Transform killCam;
		public GameObject blood;
		public Image bloodScreen, blind;
	}

	// The side-scroller (GamePlay) and the 3D swim (Swim3D) differ in the sharks' controls, the divers,
	// and the 3D scene's aim point, water mesh and character.
	static void Level (bool threeD) {
		Services (MyAdsManager.PopUpTypes.Design);
		On<MapHandler> ("Map");		// before LevelManager, whose Awake hands it the level's targets
		On<GameManager> ("GameManager");
		if (!threeD)
			On<TCKJoystick> ("Joystick").transform.position = new Vector3 (100f, 100f, 0f);
		Rig rig = new Rig ();
		rig.cam = On<AutoCam> ("CamRig");
		Obj ("Camera", rig.cam.transform);
		rig.killCam = Obj ("KillCam", null, 0f, 4f, -8f).transform;
		rig.blood = Host.Prefab ("Blood");
		UIHandler ui = Interface ();
		rig.bloodScreen = ui.mImg_BloodScreen;
		rig.blind = On<Image> ("Blind", ui.transform);
		rig.blind.color = new Color (0f, 0f, 0f, 0f);

		GameObject[] marks = Creatures (rig, threeD);
		GameObject[] sharks = new GameObject[5];
		for (int i = 0; i < 5; i++)
			sharks [i] = Shark (i + 1, threeD, rig);
		LevelManager levels = On<LevelManager> ("LevelManager");
		levels._Sharks = sharks;
		levels._LevelDatas = Levels (marks);

		Camera main = On<Camera> ("MainCamera");
		main.tag = "MainCamera";
		main.transform.position = new Vector3 (0f, 0f, -10f);
		if (threeD) {
			Obj ("DiverAimPoint", null, -60f, 0f, 0f, "DiverAimPoint");
			Obj ("InfiniteWaterMesh", null, 0f, 20f, 0f);
			GameObject character = Obj ("Character", null, 0f, -100f, 0f);
			character.AddComponent<CharacterController> ();
			character.AddComponent<PlayerCharacterController> ();
		} else {
			SideScrollerCamera follow = main.gameObject.AddComponent<SideScrollerCamera> ();
			follow._Sharks = sharks;
			follow.distance = 10f;
			follow.height = 0f;
		}
		GameObject seabed = Obj ("Seabed", null, 0f, -40f, 0f, "Environment");
		seabed.layer = 8;
		Sphere (seabed, 24f, false);
	}

	// The level's screen: texts, bars, the blood flash and the closed pop-ups.
	static UIHandler Interface () {
		UIHandler ui = On<UIHandler> ("UI");
		Transform t = ui.transform;
		ui.mTxt_Mission = Label ("Mission", t);
		ui.mTxt_Timer = Label ("Timer", t);
		ui.mTxt_Coins = Label ("Coins", t);
		ui._SliderHealth = On<Slider> ("HealthBar", t);
		ui._SliderBooster = On<Slider> ("BoosterBar", t);
		ui.mImg_BloodScreen = On<Image> ("BloodScreen", t);
		ui.mImg_BloodScreen.color = new Color (1f, 1f, 1f, 0f);
		ui.mPopUp_LevelComplete = PopUp ("LevelComplete", t);
		ui.mTxt_Reward = Label ("Reward", ui.mPopUp_LevelComplete.transform);
		ui.mPopUp_LevelFailed = PopUp ("LevelFailed", t);
		ui.mTxt_ExtraTimeCost = Label ("ExtraTimeCost", ui.mPopUp_LevelFailed.transform);
		ui.mTxt_SkipCost = Label ("SkipCost", ui.mPopUp_LevelFailed.transform);
		ui.mPopUp_Shop = Shop (t, true).GetComponent<PopUpEffects> ();
		ui.mPopUp_Rate = PopUp ("RatePopUp", t);
		GameObject share = Obj ("SharePopUp", t);
		PopUpEffectsShare effects = share.AddComponent<PopUpEffectsShare> ();
		effects.BG_Panel = Back (share);
		effects.PopUpObjects = Items (share);
		effects._CloseBtn = Obj ("ShareClose", share.transform);
		ui.mTxt_ShareContent = Label ("ShareText", share.transform);
		ui.mPopUp_Share = effects;
		share.SetActive (false);
		return ui;
	}

	// A level shark, inactive until LevelManager picks it. Child 0 "EatZone" eats; child 1 "Body" is
	// what creatures, mines and divers meet. The root's CharacterController is off, so only they touch.
	static GameObject Shark (int n, bool threeD, Rig rig) {
		GameObject root = Obj ("Shark_" + n, null, 0f, 0f, 0f, "Player");
		SharkSideScrollerControls side = root.AddComponent<SharkSideScrollerControls> ();
		side.mf_camSpeedAtNormal = 1f;
		side.mf_camSpeedAtBoost = 2f;
		side.enabled = !threeD;		// off in 3D, but it still wakes and sets its static for LevelManager
		PlayerController player = root.AddComponent<PlayerController> ();
		player.f_velocitySpeed = 5f;
		player.f_PlayerRotationSpeed = 60f;
		player.enabled = threeD;
		root.AddComponent<Animator> ();
		SharkAnimationController anim = root.AddComponent<SharkAnimationController> ();
		anim.mb_sideScrollerGame = !threeD;
		root.AddComponent<SharkSideScrollerAnimator> ();
		root.AddComponent<Rigidbody> ();
		root.AddComponent<CharacterController> ().enabled = false;

		GameObject eat = Obj ("EatZone", root.transform, 0f, 0f, 0f, "EatZone");
		Sphere (eat, 1f, true);
		GameObject body = Obj ("Body", root.transform, 0f, 0f, 0f, "Player");
		Sphere (body, 0.8f, false);
		ParticleSystem dust = On<ParticleSystem> ("Dust", root.transform);
		Wire ((threeD ? eat : body).AddComponent<SharkHandler> (), anim, player, dust, rig);
		Wire ((threeD ? body : eat).AddComponent<SharkHandlerTwoD> (), anim, player, dust, rig);
		root.SetActive (false);
		return root;
	}

	// The two handlers are twins with the same inspector fields.
	static void Wire (MonoBehaviour handler, SharkAnimationController anim, PlayerController player, ParticleSystem dust, Rig rig) {
		dynamic h = handler;
		h.mscript_animControl = anim;
		h.mscript_camControl = rig.cam;
		h.prefab_blood = rig.blood;
		h.mt_killCam = rig.killCam;
		h.mscript_Controls = player;
		h.mImg_bloodScreen = rig.bloodScreen;
		h.particle_dustImpact = dust;
		h._layer = (LayerMask)(1 << 8);
	}

	// Twenty levels, the seven kinds in turn, each with a small target, the objects its map marks and a
	// start facing +x. Survival levels after the first also want one small fish eaten.
	// marks: the first school, the golden school, the coin box, the diamond box, a diver.
	static GameObject[] Levels (GameObject[] marks) {
		GameObject[] levels = new GameObject[20];
		for (int i = 0; i < 20; i++) {
			GameObject level = Obj ("Level_" + (i + 1));
			LevelTargets targets = level.AddComponent<LevelData> ()._LevelTargets;
			targets._startPos = Obj ("Start_" + (i + 1), level.transform);
			targets._startPos.transform.rotation = Quaternion.Euler (0f, 90f, 0f);
			eLEVELTYPE kind = (eLEVELTYPE)(i % 7);
			LevelObjects goal = Goal (kind, 1);
			GameObject mark = marks [0];
			switch (kind) {
			case eLEVELTYPE.Survival:
				targets._iTimerVal_in_sec = 20;
				goal = Goal (kind, 0);
				break;
			case eLEVELTYPE.Treasure_Coins:
				mark = marks [2];
				break;
			case eLEVELTYPE.Treasure_Diamond:
				mark = marks [3];
				break;
			case eLEVELTYPE.Score:
				goal = Goal (kind, 100);
				break;
			case eLEVELTYPE.Kill_Scuba_Divers:
				mark = marks [4];
				break;
			case eLEVELTYPE.Treasure_Species:
				goal = Goal (kind, 1, e_TYPES_OF_FISH.Smallfish);
				mark = marks [1];
				break;
			case eLEVELTYPE.Target_Based:
				goal = Goal (kind, 2, e_TYPES_OF_FISH.Smallfish);
				break;
			}
			targets._LevelTargetObjects = kind == eLEVELTYPE.Survival && i > 0
				? new[] { goal, Goal (eLEVELTYPE.Target_Based, 1, e_TYPES_OF_FISH.Smallfish) } : new[] { goal };
			targets._TargetObjectsForMap = new[] { mark };
			level.SetActive (false);
			levels [i] = level;
		}
		return levels;
	}

	static LevelObjects Goal (eLEVELTYPE kind, int count, e_TYPES_OF_FISH fish = e_TYPES_OF_FISH.None) {
		LevelObjects goal = new LevelObjects ();
		goal._LevelType = kind;
		goal._iTargetCount = count;
		if (fish != e_TYPES_OF_FISH.None)
			goal._FishesForLevels = new[] { new FishesForLevels { _FishType = fish, _iCount = count } };
		return goal;
	}

	// ---- Creatures ----

	// Every kind, away from the start at (0, 0): schools to the right, biters and divers to the left,
	// crabs, lobster, stingray and treasure below, mines above. Returns the levels' map marks.
	static GameObject[] Creatures (Rig rig, bool threeD) {
		GameObject school = School ("School_1", 6f, false);
		GameObject golden = School ("GoldenSchool", 16f, true);

		Creature ("Mackerel", e_TYPES_OF_FISH.Mackerel, "MediumFish", -12f, 0f).gameObject.AddComponent<MackerelBehaviour> ();
		AiBehaviourScript_m squid = Creature ("Squid", e_TYPES_OF_FISH.Squid, "MediumFish", -24f, 0f, true);
		SquidBehaviour ink = squid.gameObject.AddComponent<SquidBehaviour> ();
		ink.mImg_blind = rig.blind;
		ink.meffct_inkSquirt = On<ParticleSystem> ("SquidInk", squid.transform);
		AiBehaviourScript_m blowFish = Creature ("BlowFish", e_TYPES_OF_FISH.BlowFish, "MediumFish", -36f, 0f);
		blowFish.mscript_blowFish = blowFish.gameObject.AddComponent<BlowFIshBehaviour> ();
		Creature ("JellyFish", e_TYPES_OF_FISH.Jellyfish_Small, "JellyFish", -48f, 0f);

		Creature ("SmallCrab", e_TYPES_OF_FISH.Crab_Small, "MediumFish", 0f, -12f);
		Creature ("MedCrab", e_TYPES_OF_FISH.Crab_Med, "MediumFish", 12f, -12f);
		Creature ("LargeCrab", e_TYPES_OF_FISH.Crab_Large, "LargeFish", 24f, -12f);
		Creature ("Lobster", e_TYPES_OF_FISH.Lobster, "MediumFish", 36f, -12f);
		AiBehaviourScript_m ray = Creature ("Stingray", e_TYPES_OF_FISH.Stingray, "LargeFish", 48f, -12f);
		ray.gameObject.AddComponent<StingrayBehaviour> ().anim_control = ray.gameObject.AddComponent<Animator> ();

		GameObject coin = Box ("CoinBox", -12f, -12f, false);
		GameObject diamond = Box ("DiamondBox", -24f, -12f, true);
		Mine ("Mine_1", 0f, 12f);
		Mine ("Mine_2", 12f, 12f);

		GameObject diver;
		if (threeD) {
			GameObject spear = Host.Prefab ("Spear");
			spear.AddComponent<Rigidbody> ();
			Sphere (spear, 0.2f, false);
			spear.AddComponent<SpearHandler> ().prefab_sharkBlood = rig.blood;
			diver = Diver3D ("Diver3D", -60f, true, spear);
			Diver3D ("FleeingDiver3D", -75f, false, spear);
		} else {
			diver = Diver2D ("Diver2D", -60f, rig.blood);
		}
		return new[] { school, golden, coin, diamond, diver };
	}

	// A small-fish school: the parent wanders with its AI; its children are the fish, one a frame apart
	// when the shark swims through, so the school goes with its last fish.
	static GameObject School (string name, float x, bool golden) {
		GameObject school = Obj (name, null, x, 0f, 0f);
		AiBehaviourScript_m ai = school.AddComponent<AiBehaviourScript_m> ();
		ai.enum_FishType = e_TYPES_OF_FISH.Smallfish;
		ai.isTreasureSpecies = golden;
		ai._followSpeed = 4f;
		ai._playerMovePointArray = Points (name, x, 0f);
		for (int i = 0; i < 3; i++)
			Sphere (Obj (name + "_Fish" + (i + 1), school.transform, 2f * i, 0f, 0f, "Fish"), 0.4f, true);
		return school;
	}

	// A creature as the fish scripts expect it: a holder (eating destroys the parent), the creature with
	// its AI, tag, animation and collider, and a larger child that notices the shark.
	static AiBehaviourScript_m Creature (string name, e_TYPES_OF_FISH type, string tag, float x, float y, bool flees = false) {
		GameObject holder = Obj (name + "Holder", null, x, y, 0f);
		GameObject body = Obj (name, holder.transform, 0f, 0f, 0f, tag);
		Sphere (body, 0.6f, true);
		AiBehaviourScript_m ai = body.AddComponent<AiBehaviourScript_m> ();
		ai.enum_FishType = type;
		ai.mf_health = 100f;
		ai.mf_speed = 2f;
		ai.mf_atkPower = 10f;
		ai._lookSpeed = 2f;
		ai._followSpeed = 4f;
		ai.mb_TurnAwayFromPlayer = flees;
		ai._playerMovePointArray = Points (name, x, y);
		ai.mAnimation = body.AddComponent<Animation> ();
		ai.animClip_swim = Asset<AnimationClip> ("Swim");
		ai.animClip_attack = Asset<AnimationClip> ("Attack");
		Sphere (Obj (name + "Sense", body.transform), 3f, true).gameObject.AddComponent<ChildTriggerDetection> ();
		return ai;
	}

	// Two waypoints 1.5 to either side, in the scene (not under the creature, which moves).
	static GameObject[] Points (string name, float x, float y) {
		return new[] { Obj (name + "_Point1", null, x + 1.5f, y, 0f), Obj (name + "_Point2", null, x - 1.5f, y, 0f) };
	}

	// The 2D diver: its small collider is the body the shark eats; the kinematic Rigidbody takes the
	// larger untagged range child's contacts, so the range does not count as its body.
	static GameObject Diver2D (string name, float x, GameObject blood) {
		GameObject holder = Obj (name + "Holder", null, x, 0f, 0f);
		GameObject diver = Obj (name, holder.transform, 0f, 0f, 0f, "ScubaDiver");
		Sphere (diver, 0.5f, true);
		diver.AddComponent<Rigidbody> ().isKinematic = true;
		ScubaDiver2D_m ai = diver.AddComponent<ScubaDiver2D_m> ();
		ai.enumType = e_TYPES_OF_FISH.ScubaDiver;
		ai._ScubaAnimator = diver.AddComponent<Animator> ();
		ai._mgoGunpoint = Obj (name + "Gun", diver.transform, 0f, 0f, 0.2f);
		ai._mgoBloodEffect = blood;
		ai._playerMovePointArray = System.Array.ConvertAll (Points (name, x, 0f), p => p.transform);
		Sphere (Obj (name + "Range", diver.transform), 5f, true);
		return holder;
	}

	// The 3D diver: swims between its points; its sense child alerts it; the animation event on
	// "AttackGun_2" fires the spear each second while it attacks.
	static GameObject Diver3D (string name, float x, bool attacks, GameObject spear) {
		GameObject holder = Obj (name + "Holder", null, x, 0f, 0f);
		GameObject diver = Obj (name, holder.transform, 0f, 0f, 0f, "ScubaDiver");
		Sphere (diver, 0.5f, true);
		ScubaDiverBehaviour ai = diver.AddComponent<ScubaDiverBehaviour> ();
		ai.enumType = e_TYPES_OF_FISH.ScubaDiver;
		ai.anim_control = diver.AddComponent<Animator> ();
		ai.anim_control.AddEvent ("AttackGun_2", "ShootSpear", 1f);
		ai.mf_swimSpeed = 4f;
		ai.mg_prefabBullet = spear;
		ai.mt_gunPoint = Obj (name + "Gun", diver.transform, 0f, 0f, 0.6f).transform;
		ai.mb_loopSwim = true;
		ai.mb_attackPlayer = attacks;
		ai.mb_shoot = attacks;
		ai._playerMovePointArray = System.Array.ConvertAll (Points (name, x, 0f), p => p.transform);
		Sphere (Obj (name + "Sense", diver.transform), 6f, true).gameObject.AddComponent<ChildTriggerDetection> ().mscript_scuba = ai;
		return holder;
	}

	static void Mine (string name, float x, float y) {
		GameObject mine = Obj (name, null, x, y, 0f, "Mine");
		Sphere (mine, 0.6f, false);
		mine.AddComponent<MeshRenderer> ();
		mine.AddComponent<MineHandler> ();
		On<ParticleSystem> (name + "Blast", mine.transform);
	}

	static GameObject Box (string name, float x, float y, bool diamond) {
		GameObject box = Obj (name, null, x, y, 0f);
		Sphere (box, 0.6f, true);
		box.AddComponent<TreasureBoxHandler> ().isDiamondBox = diamond;
		return box;
	}

	// ---- Shared pieces ----

	// The services every scene holds, made first so their statics are set before anything reads them.
	static SoundHanlder Services (MyAdsManager.PopUpTypes popUps) {
		GameObject ads = Obj ("Ads");
		ads.AddComponent<MyAdsManager> ().PopUpType = popUps;
		AdsManager manager = ads.AddComponent<AdsManager> ();
		manager.rateLevels.Add (1);
		manager.shareLevels.Add (2);
		ads.AddComponent<BtnAct_AdsRelated> ();
		ads.AddComponent<PlayGameServicesHandler> ();
		GameObject gPlus = Obj ("GPlusButton", ads.transform);
		gPlus.SetActive (false);
		ads.AddComponent<GPlusButtonHandler> ().button = gPlus;
		ads.AddComponent<AchievementUnlockHandler> ();
		ads.AddComponent<AchivementHandler> ();

		SoundHanlder sound = On<SoundHanlder> ("Sound");
		sound.SoundSource = sound.gameObject.AddComponent<AudioSource> ();
		sound.Aud_ButtonClickSound = Asset<AudioClip> ("Click");
		sound.AudLvlFail = Asset<AudioClip> ("LevelFail");
		sound.AudLvlWin = Asset<AudioClip> ("LevelWin");
		sound.AudPopUP = Asset<AudioClip> ("PopUp");
		sound.Aud_Eat1 = Asset<AudioClip> ("Eat1");
		sound.Aud_Eat2 = Asset<AudioClip> ("Eat2");
		sound.Aud_Blast = Asset<AudioClip> ("Blast");
		sound.Aud_Attack = Asset<AudioClip> ("Attack");
		BGSoundManager music = On<BGSoundManager> ("Music");
		music.BGSource = music.gameObject.AddComponent<AudioSource> ();
		music.Aud_MenuBG = Asset<AudioClip> ("MenuMusic");
		music.Aud_GameBG = Asset<AudioClip> ("GameMusic");
		return sound;
	}

	// The shop panel, closed: the sliding base with the bundles and ten price texts, the page buttons, and
	// the menu's or the level's pop-up effect.
	static GameObject Shop (Transform parent, bool inLevel) {
		GameObject shop = Obj ("Shop", parent);
		ShopPageHandler handler = shop.AddComponent<ShopPageHandler> ();
		handler._MovePanelBase = Obj ("ShopPages", shop.transform);
		handler._MovePanelBase.AddComponent<RectTransform> ();
		Transform pages = handler._MovePanelBase.transform;
		handler._PrevButton = Obj ("ShopPrev", shop.transform);
		handler._NextButton = Obj ("ShopNext", shop.transform);
		handler._UnlockLevels = Obj ("UnlockLevels", pages);
		handler._UnlockShark = Obj ("UnlockSharks", pages);
		handler._UnlockSharkAndLevels = Obj ("UnlockSharksAndLevels", pages);
		handler._Cost = new Text[10];
		for (int i = 0; i < 10; i++)
			handler._Cost [i] = Label ("Cost" + i, pages);
		GameObject[] items = { pages.gameObject, handler._PrevButton, handler._NextButton };
		if (inLevel) {
			PopUpEffects effects = shop.AddComponent<PopUpEffects> ();
			effects.BG_Panel = Back (shop);
			effects.PopUpObjects = items;
		} else {
			MenuPopUpEffects effects = shop.AddComponent<MenuPopUpEffects> ();
			effects.BG_Panel = Back (shop);
			effects.PopUpObjects = items;
			effects.MoveObjects = new GameObject[0];
		}
		shop.SetActive (false);
		return shop;
	}

	// A closed pop-up with a background and two items that spring in.
	static PopUpEffects PopUp (string name, Transform parent) {
		GameObject g = Obj (name, parent);
		PopUpEffects effects = g.AddComponent<PopUpEffects> ();
		effects.BG_Panel = Back (g);
		effects.PopUpObjects = Items (g);
		g.SetActive (false);
		return effects;
	}

	static GameObject Back (GameObject popUp) {
		GameObject bg = Obj (popUp.name + "BG", popUp.transform);
		bg.AddComponent<Image> ();
		return bg;
	}

	static GameObject[] Items (GameObject popUp) {
		return new[] { Obj (popUp.name + "Title", popUp.transform), Obj (popUp.name + "Buttons", popUp.transform) };
	}

	static GameObject Obj (string name, Transform parent = null, float x = 0f, float y = 0f, float z = 0f, string tag = "Untagged") {
		GameObject g = new GameObject (name);
		g.tag = tag;
		if (parent != null)
			g.transform.SetParent (parent, false);
		g.transform.localPosition = new Vector3 (x, y, z);
		return g;
	}

	static T On<T> (string name, Transform parent = null) where T : Component {
		return Obj (name, parent).AddComponent<T> ();
	}

	static Text Label (string name, Transform parent, string text = "") {
		Text label = On<Text> (name, parent);
		label.text = text;
		return label;
	}

	static SphereCollider Sphere (GameObject g, float radius, bool trigger) {
		SphereCollider c = g.AddComponent<SphereCollider> ();
		c.radius = radius;
		c.isTrigger = trigger;
		return c;
	}

	static T Asset<T> (string name) where T : Object, new () {
		T asset = new T ();
		asset.name = name;
		return asset;
	}
}
