/*
 * Holds the game's shared run state in static value-type fields, together with the fixed settings
 * the rest of the game reads. clGameData.mReset rebuilds the score, run and player records to
 * their start values, taking the speed from clGameDefs and the player id from the profile manager.
 * clGameData.mInitiate reads the device locale on Android and maps language and country to a
 * language index. clGameDefs supplies compile-time constants for app info, tags, layers, prefab
 * and particle paths, and sound and music ids, plus a table of step positions around the four
 * sides of the tower.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/***************************************************
*              SINGLETON STATIC
***************************************************/
public class clGameData
{
	#region CONSTANTS
	public const string cLANGUAGE_CODE_ENGLISH = "en";
	public const string cLANGUAGE_CODE_PORTUGUES = "pt";
	public const string cLANGUAGE_CODE_SPANISH = "es";
	public const string cLANGUAGE_CODE_FRENCH = "fr";
	public const string cLANGUAGE_CODE_CHINESE = "zh";

	public const int cLANGUAGE_IDX_EN = 0;
	public const int cLANGUAGE_IDX_PT = 1;
	/// <summary>
	/// Brazilian Portuguese has its own index, separate from Portuguese, even though both share the
	/// "pt" language code.
	/// </summary>
	public const int cLANGUAGE_IDX_BR = 2;
	public const int cLANGUAGE_IDX_ES = 3;
	public const int cLANGUAGE_IDX_FR = 4;
	public const int cLANGUAGE_IDX_CN = 5;	
	#endregion

	#region VARIABLES - GAME
	/// <summary>
	/// This flag is separate from pGame.pPaused; mReset clears both, the struct one because pGame
	/// is replaced with a zeroed struct.
	/// </summary>
	public static bool pPaused = false;
	#endregion

	#region STRUCTS	

	public enum enGameMode
	{
		Null = 0,
		Tutorial = 1,
		Normal = 2
	}
	/// <summary>
	/// Run-level flags and speed; a fresh instance has every flag false, pMode Null and pSpeed 0
	/// until mReset sets the speed.
	/// </summary>
	public struct stGame
	{
		public enGameMode pMode;
		public bool pRunning;
		public bool pActive;
		public bool pRated;
		public bool pPaused;
		public float pSpeed;
		public bool pFirstTouch;
		public bool pPatternLoop;
		public bool pPatternIncSpeed;
	}

	public struct stProperties
	{
		public int pScore;
		public int pTokens;
		public int pFloor;
	}

	public struct stPlayer
	{
		public int pID;
		public bool pMove;
		public int pSideNum;
		public int pStepNum;
		public int pStepCount;
		public int pStepsTaken;
	}

	public struct stLocalization
	{
		public string pCountry;
		public string pLanguage;
		public int pLanguageIdx;
	}

	#endregion
		
	#region FIELDS	
	/// <summary>
	/// These are structs, so edits must go through the static field itself (clGameData.pGame.pSpeed
	/// = x); copying one into a local and changing the copy leaves the shared state untouched.
	/// </summary>
	public static stProperties pProperties = new stProperties ();
	public static stGame pGame = new stGame ();
	public static stPlayer pPlayer = new stPlayer ();
	public static stLocalization pLocalization = new stLocalization ();
	private static Dictionary<string, int> pLanguageIndices = null;
	private static Dictionary<string, int> pLocaleIndices = null;
	/// <summary>
	/// Set from the Chinese index, 5, when the type is first used, so it marks the highest index
	/// mInitiate can produce.
	/// </summary>
	public static int cLANGUAGE_LAST_IDX = cLANGUAGE_IDX_CN;
	#endregion

	#region METHODS - GAME
	/// <summary>
	/// Returns all run state to its start values by replacing each record with a zeroed struct and
	/// then filling in the few non-zero fields.
	/// </summary>
	public static void mReset()
	{
		pPaused = false;
		pProperties = new stProperties ();
		pGame = new stGame ();
		// Must follow the new stGame above, since that assignment zeroes the speed; without this
		// line a reset run would start at speed 0.
		pGame.pSpeed = clGameDefs.cGAME_SPEED_DEFAULT;
		pPlayer = new stPlayer ();
		// Requires clGameRefs.pProfileManager to be assigned before mReset runs, otherwise this
		// line throws a NullReferenceException.
		pPlayer.pID = clGameRefs.pProfileManager.mGetShopIndex ();
		pPlayer.pMove = false;
		pProperties.pScore = 0;
		pProperties.pTokens = 0;
	}

	/// <summary>
	/// Picks pLocalization.pLanguageIdx from the stored language and country codes, falling back to
	/// English for anything it does not recognise.
	/// </summary>
	public static void mInitiate()
	{
		// On other platforms the codes keep their earlier values; on a first call both are null,
		// and a null string matches no case, so the index becomes English.
		if (Application.platform == RuntimePlatform.Android) {
			#pragma warning disable 219
			pLocalization.pCountry = clAndroidTools.mGetAndroidLocaleCountryCode ();
			pLocalization.pLanguage = clAndroidTools.mGetAndroidLocaleLanguageCode ();
			#pragma warning restore 219
		}

		switch (pLocalization.pLanguage) {
		case cLANGUAGE_CODE_PORTUGUES:
			// The country match is case-sensitive, so only "pt" with "PT" gives index 1; "pt" with
			// "BR", any other country, or a null country gives 2.
			switch (pLocalization.pCountry) {
			case "PT":
				pLocalization.pLanguageIdx = cLANGUAGE_IDX_PT;
				break;
			default:
				pLocalization.pLanguageIdx = cLANGUAGE_IDX_BR;
				break;
			}
			break;
		case cLANGUAGE_CODE_SPANISH:
			pLocalization.pLanguageIdx = cLANGUAGE_IDX_ES;
			break;
		case cLANGUAGE_CODE_FRENCH:
			pLocalization.pLanguageIdx = cLANGUAGE_IDX_FR;
			break;		
		case cLANGUAGE_CODE_CHINESE:
			pLocalization.pLanguageIdx = cLANGUAGE_IDX_CN;
			break;		
		// Covers English, a null language, and any unsupported code, for example "de" gives 0.
		default:
			pLocalization.pLanguageIdx = cLANGUAGE_IDX_EN;
			break;
		}
	}
	#endregion
}

/***************************************************
*              SINGLETON STATIC
***************************************************/
public class clGameDefs
{
	#region CONSTANTS
	public const int cAPP_ID = 16;
	public const string cVERSION = "1.0.0";
	public const string cAPP_NAME = "Spiral Tower";
	/// <summary>
	/// Joined at compile time from cVERSION, so changing cVERSION also updates this text.
	/// </summary>
	public const string cAPP_COPYRIGHT = "copyright (c) 2016 calvora (v" + cVERSION + ")";

	public const int cSCREEN_VIRTUAL_WIDTH = 768;
	public const int cSCREEN_VIRTUAL_HEIGHT = 1024;
	public const float cASPECT_RATIO = 0.7496617f;
	public const int cTARGET_FRAME_RATE = 60;

	public const int cNUMBER_PRODUCTS = 46;
	public const int cSCORE_MULTIPLIER = 10;
	public const int cDEFAULT_TIME_COUNTER = 30;

	public const float cGAME_SPEED_DEFAULT = 1.4f;
	public const float cGAME_SPEED_MAXIMAL = 1.2f;

	public const bool cSOUND_HAZARDS = true;

	public const string cITUNES_APP_ID = "YOUR_ITUNES_APP_ID";
	public const string cRATE_APP_URL_IOS = "https://itunes.apple.com/app/spiral-tower/idYOUR_ITUNES_APP_ID";
	public const string cRATE_APP_URL_ADR = "market://details?id=com.telbetor.spiraltower";
	public const string cTELBETOR_TWITTER_PAGE = "https://twitter.com/telbetorgames";
		
	/// <summary>
	/// Element type ids: -1 means none, 0 to 6 cover placed elements, and runtime-spawned kinds
	/// start at 100.
	/// </summary>
	public const int cGAME_ELEMENT_NULL = -1;
	public const int cGAME_ELEMENT_PLAYER = 0;
	public const int cGAME_ELEMENT_PLATFORM = 1;
	public const int cGAME_ELEMENT_ITEM = 2;
	public const int cGAME_ELEMENT_BARRIER = 3;
	public const int cGAME_ELEMENT_HAZARD = 4;
	public const int cGAME_ELEMENT_ENEMY = 5;
	public const int cGAME_ELEMENT_PROP = 6;

	public const int cGAME_ELEMENT_PROJECTILE = 100;
	public const int cGAME_ELEMENT_PARTICLE = 101;
	public enum enTypeIndex { Trap = cGAME_ELEMENT_HAZARD }

	/// <summary>
	/// Compared as exact strings against tags defined in the Unity project; "MainCamera" is Unity's
	/// built-in camera tag.
	/// </summary>
	public const string cTAG_PLAYER = "Player";
	public const string cTAG_PLATFORM = "Platform";
	public const string cTAG_ITEM = "Item";
	public const string cTAG_BARRIER = "Barrier";
	public const string cTAG_HAZARD = "Hazard";
	public const string cTAG_ENEMY = "Enemy";
	public const string cTAG_PROP = "Prop";
	public const string cTAG_PROJECTILE = "Projectile";
	public const string cTAG_CAMERA = "MainCamera";

	public const string cLAYERMASK_GROUND = "Ground";
	public const string cLAYERMASK_SOLID = "Solid";
	public const string cLAYERMASK_TRIGGER = "Trigger";

	public const string cPREFAB_PLAYFIELD_PATH = "Playfield";
	public const string cPREFAB_PLAYFIELD_NAME = "Playfield";
	public const string cPREFAB_MENU_MAIN = "Menus/MenuMain";
	public const string cPREFAB_MENU_PAUSED = "Menus/MenuPaused";

	public const string cPREFAB_MANAGER_PATH = "Managers/";
	public const string cPREFAB_GAME_PATH = "Game/";
	/// <summary>
	/// Resolves to "Game/Players/"; the shop path below resolves to "Game/Shop/".
	/// </summary>
	public const string cPREFAB_GAME_PLAYERS_PATH = cPREFAB_GAME_PATH + "Players/";
	public const string cPREFAB_SHOP_PLAYERS_PATH = cPREFAB_GAME_PATH + "Shop/";
	public const string cPREFAB_THEMES_TOWER_PATH = "Menus/SubMenus/";
	public const string cPREFAB_MANAGER_PROFILE_NAME = "ProfileManager";
	public const string cPREFAB_MANAGER_ASSET_NAME = "AssetManager";
	public const string cPREFAB_MANAGER_PATTERN_NAME = "PatternManager";
	public const string cPREFAB_MANAGER_SCENE_NAME = "SceneManager";
	public const string cPREFAB_MANAGER_GAME_NAME = "GameManager";
	public const string cPREFAB_MANAGER_SOUND_NAME = "SoundManager";
	public const string cPREFAB_MANAGER_AD_NAME = "AdManager";
	public const string cPREFAB_MANAGER_IAP_NAME = "IAPManager";
	public const string cPREFAB_HUD_NAME = "HUD";
	public const string cPREFAB_ENGINE_NAME = "Engine";
	public const string cPREFAB_PLAYER_NAME = "Player";
	public const string cPREFAB_SHADOW_NAME = "Shadow";
	public const string cPREFAB_TOWER_NAME = "Tower";
	public const string cPREFAB_STAIRWAY_NAME = "Stairway";
	public const string cPREFAB_DISPENSER_NAME = "Dispenser";

	public const int cMUSIC_DEFAULT = 0;
	public const int cMUSIC_GAME = 1;

	public const string cMUSIC_NAME_DEFAULT = "00_Default";
	public const string cMUSIC_NAME_GAME = "01_Game";

	/// <summary>
	/// Sound ids run from 0 to 26 with no gaps, so a new sound needs the next free id.
	/// </summary>
	public const int cSOUND_CLICK_TAP = 0;
	public const int cSOUND_PLAYER_EXPLODE = 1;
	public const int cSOUND_COIN = 2;
	/// <summary>
	/// Step sound levels 1 to 10 map to ids 3 to 12, so level n uses id n + 2, for example level 5
	/// gives 7.
	/// </summary>
	public const int cSOUND_STEPS_LV_1 = 3;
	public const int cSOUND_STEPS_LV_2 = 4;
	public const int cSOUND_STEPS_LV_3 = 5;
	public const int cSOUND_STEPS_LV_4 = 6;
	public const int cSOUND_STEPS_LV_5 = 7;
	public const int cSOUND_STEPS_LV_6 = 8;
	public const int cSOUND_STEPS_LV_7 = 9;
	public const int cSOUND_STEPS_LV_8 = 10;
	public const int cSOUND_STEPS_LV_9 = 11;
	public const int cSOUND_STEPS_LV_10 = 12;
	public const int cSOUND_DRUMS = 13;
	public const int cSOUND_HAZARD_A_EXPLODE = 14;
	public const int cSOUND_POINTS = 15;
	public const int cSOUND_UNLOCK = 16;
	public const int cSOUND_TUTORIAL_ENTER = 17;
	public const int cSOUND_HAND_TOUCH = 18;
	public const int cSOUND_HAZARD_D_BOUNCE = 19;
	public const int cSOUND_HAZARD_F_STOMP = 20;
	public const int cSOUND_HAZARD_C_SPIKE = 21;
	public const int cSOUND_SWIPE_INDEX = 22;
	public const int cSOUND_SWIPE_SELECT = 23;
	public const int cSOUND_INGAME_MISSION_ACOMPLISHED = 24;
	public const int cSOUND_COLLECT_MENU_REWARD = 25;
	public const int cSOUND_RUBY = 26;

	/// <summary>
	/// A particle's full path is this prefix plus its name, so cPARTICLE_PLAYER_EXPLODE gives
	/// "Particles/PAR_PlayerExplode".
	/// </summary>
	public const string cPREFAB_PARTICLE_PATH = "Particles/PAR_";
	public const string cPARTICLE_NULL = "";
	public const string cPARTICLE_PLAYER_EXPLODE = "PlayerExplode";
	public const string cPARTICLE_HAZARD_A_EXPLODE = "Hazard_A_Explode";
	public const string cPARTICLE_ITEM_A_EXPLODE = "Item_A_Explode";
	public const string cPARTICLE_MENU_REWARD_COLLECT = "MenuRewardCollect";
	#endregion

	#region STRUCTS
	/// <summary>
	/// Pairs an element id with a display name and an asset path; the constructor sets all three
	/// fields.
	/// </summary>
	public struct stElementDef
	{
		public int pID;
		public string pName;
		public string pAssetPath;

		public stElementDef(int aID, string aName, string aAssetPath)
		{
			pID = aID;
			pName = aName;
			pAssetPath = aAssetPath;
		}
	}
	#endregion

	#region VARIABLES - GAME
	/// <summary>
	/// Distance of each side's row of positions from the tower's centre axis, on the x or z axis.
	/// </summary>
	private const float cPOSITION_OFFSET = 1.6f;
	/// <summary>
	/// Indexed by side (0 to 3) and then by step (0 to 10); every side has ten positions 0.3 apart
	/// from -1.35 to 1.35, plus an eleventh at 1.8, which lies past the 1.6 corner. The sides run
	/// in sequence around the square: side 0 is on x = +1.6 with z increasing, side 1 on z = +1.6
	/// with x decreasing, side 2 on x = -1.6, and side 3 on z = -1.6. For example, [1][4] is (0.15,
	/// 0, 1.6).
	/// </summary>
	public static Vector3[][] cSIDE_POSITIONS = new Vector3[][]
	{
		new Vector3[] 
		{
			new Vector3 (cPOSITION_OFFSET, 0, -1.35f),
			new Vector3 (cPOSITION_OFFSET, 0, -1.05f),
			new Vector3 (cPOSITION_OFFSET, 0, -0.75f),
			new Vector3 (cPOSITION_OFFSET, 0, -0.45f),
			new Vector3 (cPOSITION_OFFSET, 0, -0.15f),
			new Vector3 (cPOSITION_OFFSET, 0, 0.15f),
			new Vector3 (cPOSITION_OFFSET, 0, 0.45f),
			new Vector3 (cPOSITION_OFFSET, 0, 0.75f),
			new Vector3 (cPOSITION_OFFSET, 0, 1.05f),
			new Vector3 (cPOSITION_OFFSET, 0, 1.35f),
			new Vector3 (cPOSITION_OFFSET, 0, 1.8f),
		},
		new Vector3[] 
		{
			new Vector3 (1.35f, 0, cPOSITION_OFFSET),
			new Vector3 (1.05f, 0, cPOSITION_OFFSET),
			new Vector3 (0.75f, 0, cPOSITION_OFFSET),
			new Vector3 (0.45f, 0, cPOSITION_OFFSET),
			new Vector3 (0.15f, 0, cPOSITION_OFFSET),
			new Vector3 (-0.15f, 0, cPOSITION_OFFSET),
			new Vector3 (-0.45f, 0, cPOSITION_OFFSET),
			new Vector3 (-0.75f, 0, cPOSITION_OFFSET),
			new Vector3 (-1.05f, 0, cPOSITION_OFFSET),
			new Vector3 (-1.35f, 0, cPOSITION_OFFSET),
			new Vector3 (-1.8f, 0, cPOSITION_OFFSET),
		},
		new Vector3[] 
		{
			new Vector3 (-cPOSITION_OFFSET, 0, 1.35f),
			new Vector3 (-cPOSITION_OFFSET, 0, 1.05f),
			new Vector3 (-cPOSITION_OFFSET, 0, 0.75f),
			new Vector3 (-cPOSITION_OFFSET, 0, 0.45f),
			new Vector3 (-cPOSITION_OFFSET, 0, 0.15f),
			new Vector3 (-cPOSITION_OFFSET, 0, -0.15f),
			new Vector3 (-cPOSITION_OFFSET, 0, -0.45f),
			new Vector3 (-cPOSITION_OFFSET, 0, -0.75f),
			new Vector3 (-cPOSITION_OFFSET, 0, -1.05f),
			new Vector3 (-cPOSITION_OFFSET, 0, -1.35f),
			new Vector3 (-cPOSITION_OFFSET, 0, -1.8f),
		},
		new Vector3[] 
		{
			new Vector3 (-1.35f, 0, -cPOSITION_OFFSET),
			new Vector3 (-1.05f, 0, -cPOSITION_OFFSET),
			new Vector3 (-0.75f, 0, -cPOSITION_OFFSET),
			new Vector3 (-0.45f, 0, -cPOSITION_OFFSET),
			new Vector3 (-0.15f, 0, -cPOSITION_OFFSET),
			new Vector3 (0.15f, 0, -cPOSITION_OFFSET),
			new Vector3 (0.45f, 0, -cPOSITION_OFFSET),
			new Vector3 (0.75f, 0, -cPOSITION_OFFSET),
			new Vector3 (1.05f, 0, -cPOSITION_OFFSET),
			new Vector3 (1.35f, 0, -cPOSITION_OFFSET),
			new Vector3 (1.8f, 0, -cPOSITION_OFFSET),
		}
	};
	#endregion
}
