/*
 * Holds game-wide state in static fields that last for the whole app session and are shared by
 * every scene: state enums, level and world progress, prices, and the names of saved keys.
 * mGameState starts at None, and the squid and stingray triggers ignore the player until it is
 * GamePlay. The values here are only starting values, and any script can change them at runtime.
 */
using UnityEngine;

public static class StaticVariables {

	public static eSHARK_TYPE	mSharkType					= 	eSHARK_TYPE.Shark_1;
	public static eSCENE_STATE	mCurrentScene				=	eSCENE_STATE.GamePlay;
	public static eGAME_STATE	mGameState					=	eGAME_STATE.None;
	public static ePLAYERSTATE	mPlayerState				= 	ePLAYERSTATE.None;
	public static eMENU_STATE	mMenuState					=	eMENU_STATE.None;
	
	public static string		_sSceneToLoad				= 	"MenuScene";
	public static string		_sSelectedControlTag		=	"Shark_controlsSelected";
	public static string		_sSoundState				=	"Shark_SoundState";

	public static int			_iSelectedControlVal		=	0;
	public static int			_iTotalShark				=	5;
	public static int			_iCurrentShark				=	1;

	/* Keys for PlayerPref To access the level of the upgrade for sharks. */
	public static string		_sBoosterUpgrade 			= 	"Shark_BoosterUpgrade_";
	public static string		_sHealthUpgrade 			= 	"Shark_HealthUpgrade_";
	public static string		_sSpeedUpgrade 				= 	"Shark_SpeedUpgrade_";
	public static string		_sSharkUnlockVal			=	"Shark_UnlockedValues";

	public static string		_sHealthTimerVal 			= 	"Shark_HealthTimer_";
	public static string		_sSpeedTimerVal 			= 	"Shark_SpeedTimer_";
	public static string		_sBoosterTimerVal 			= 	"Shark_BoosterTimer_";

	public static string		_sSharkUnlockVideoAdsCount	=	"Shark_UnlockVideoAdCount";

	public static string		_sUnlockedWorld				=	"Shark_UnlockedWorld";
	public static string		_sUnlockedLevelsInWorld		=	"Shark_UnlockedLevels";
	public static string		_sTotalCoins				=	"Shark_TotalCoins";
	public static string		_sTotalDiamonds				=	"Shark_TotalDiamonds";

	public static string		_backButtonString			= 	"Shark_BackButton";

	public static float			_fButtonClickDelay			= 	0.5f;

	/* Stat Upgrade Values that will be Calculated on the Basis of the Upgrade. */
	public static float			_fHealthUpgradedValue		=	0f;
	/// <summary>
	/// All three start at zero each session, and nothing in this class recalculates them, so they
	/// stay zero until another script assigns them.
	/// </summary>
	public static float			_fSpeedUpgradedValue		=	0f;
	public static float			_fBoosterUpgradedValue		=	0f;

	/// <summary>
	/// Each session starts with the survival flag off and the world-selection flag on.
	/// </summary>
	public static bool			_bIsSurvivalBasedGame		= 	false;
	public static bool			_bIsShowWorldSelection		=   true;

	public static int			_iHealthDecreaseValue		=	1;
	public static float			_fTimerForLevels			=	0f;

	/// <summary>
	/// The current level and world counters start at 1, while the failure, target and reward
	/// counters start at 0.
	/// </summary>
	public static int			_iCurrentLevel				=	1;
	public static int			_iCurrentWorld				=	1;
	public static int			_iTotalLevels				=	20;
	public static int			_iTotalWorlds				=	2;
	public static int			_iLevelTarget				=	0;
	public static int			_iLastPlayedLevel			= 	0;
	public static int			_iSameLevelFailedCount		=	0;
	public static int			_iRewardsByEatting			=	0;
	
	//Total Coins/Rewards Collected int the Level.
	public static string		_sTotalRewardsInLevel		=	"Shark_RewardsInLevels";
	public static string		_sStarsInLevel				=	"Shark_StarsInLevels";
	public static string		_sTotalStarsInGame			=	"Shark_TotalStarsInGame";

	
	public static int			_iExtraTimeCoinCount		=	2000;
	public static int			_iSkipLevelCoinCount		=	5000;

	/// <summary>
	/// The shop amounts rise with the tier number, from 500 at tier 1 to 35000 at tier 7.
	/// </summary>
	public static int			_iShop1Coin					=	500;
	public static int		   _iShop2Coin					=	3300;
	public static int			_iShop3Coin					=	5700;
	public static int			_iShop4Coin					=	8500;
	public static int		   _iShop5Coin					=	11150;
	public static int		   _iShop6Coin					=	18500;
	public static int		   _iShop7Coin					=	35000;

	/// <summary>
	/// The unlock amounts are listed by shark number and are not sorted by cost, so no code can
	/// assume the next shark costs more. For example, shark 5 is 80000 and shark 6 is 75000. Shark
	/// 1's value is 0.
	/// </summary>
	public static int			_iShark1Unlock				=	0;
	public static int			_iShark2Unlock				=	500;
	public static int			_iShark3Unlock				=	30000;
	public static int			_iShark4Unlock				=	50000;
	public static int			_iShark5Unlock				=	80000;
	public static int			_iShark6Unlock				=	75000;
	public static int			_iShark7Unlock				=	100000;
	public static int			_iShark8Unlock				=	32000;
	public static int		   _iShark9Unlock				=	40000;
	public static int		   _iShark10Unlock				=	50000;

	public static int		   _iSharkSelectionCount		=	0;
	public static int			_iLevelFailedCount			=	0;
	public static int		   _iDesignedShareCount			=	0;
	
	public static bool			b_IsMenuPageShare			=	false;
	public static int			_iContentToShare			=	0;
	public static int		   _iContentShareCoin			=	0;

	public static string		_sIsSharkUnlocked			=   "Shark_AllSharkUnlocked";
	public static string		_sIsLevelsUnlocked			=	"Shark_AllLevelsUnlocked";

	/// <summary>
	/// There are five entries, so any index into this array must be 0 to 4, or the access throws
	/// IndexOutOfRangeException.
	/// </summary>
	public static string[]		_ContentToShare	= 	{	
														"Megalodon is a term derived from ancient Greek terms, literally translates into \"Big Tooth\".",
														"The Megalodon was a prehistoric shark that lived some 15.9 to 2.6 million years ago. We call it the Cenozoic Era.",
														"The Megalodon is considered to be most powerful and largest predator to have ever lived on planet Earth.",
														"Sharks have an astounding sense of smell, so powerful that they can detect a single drop of blood in an Olympic-sized pool.",
														"The Great White Shark is considered to be the closest living relative of Megalodon, It can go for months without eating."
													};
	
	
	public static bool			isContentShare				=	false;

	public static string		_sFactShareCountNo			=	"Shark_ShareCount";

	/// <summary>
	/// b_IsRated and b_IsShared hold string key names, not bool values.
	/// </summary>
	public static string		b_IsRated					=	"Shark_IsRated";
	public static string		b_IsShared					=	"Shark_IsShared";
}
