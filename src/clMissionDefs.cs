/*
 * Holds the static mission table and the constants, delegate and structs that describe missions,
 * active mission slots and saved mission progress. Each row of missionDefinitions is built through
 * the stMissionDefinition constructor, which copies its sixteen arguments into fields. Each row
 * also names an EvalFunction callback that receives the event id, a parameter count, a
 * UnityEngine.Object and a slot id, and returns an int. The integer constants below give the event
 * ids, class, reward type and reward amount that the rows and the callbacks share. stMissionData,
 * stMissionProfileData and stMissionStatus are plain value holders for per-slot and per-profile
 * progress.
 */
using UnityEngine;
using System;

public class clMissionDefs
{
    /// <summary>
    /// The table holds 51 rows, all in MISSION_CLASS_A and all paying REWARD_LV_1 with
    /// MISSION_REWARD_TYPE_COINS. Every row has displayRemaining false, an empty remainingSuffix,
    /// zero minimum and maximum range and an empty notification message. Arguments are positional
    /// in constructor order, so a row that drops or shifts one value moves every later value into
    /// the wrong field. The constants used here are const, so they can be read even though they are
    /// declared below the array.
    /// </summary>
    static public stMissionDefinition[] missionDefinitions =
    {
        // -------------------------------------------
        // Mission Class A
        // -------------------------------------------
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_COLLECT_100_ORBS,				MISSION_EVENT_GOT_ORB, 			true , false, string.Empty, 	100, 	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_COLLECT_500_ORBS,				MISSION_EVENT_GOT_ORB, 			true , false, string.Empty, 	500, 	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_COLLECT_2500_ORBS,			MISSION_EVENT_GOT_ORB, 			true , false, string.Empty, 	2500, 	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_COLLECT_5000_ORBS,			MISSION_EVENT_GOT_ORB, 			true , false, string.Empty, 	5000, 	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_COLLECT_5_ORBS_1_RUN,		MISSION_EVENT_GOT_ORB, 			false, false, string.Empty, 	5, 		0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_COLLECT_10_ORBS_1_RUN,		MISSION_EVENT_GOT_ORB, 			false, false, string.Empty, 	10, 	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_COLLECT_15_ORBS_1_RUN,		MISSION_EVENT_GOT_ORB, 			false, false, string.Empty, 	15, 	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_COLLECT_15_RED_GEMS,			MISSION_EVENT_GOT_COLLECTABLE, 	true , false, string.Empty, 	15, 	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	 1,		clMissionCallbacks.MCB_Get_X_Collectables, 				false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_COLLECT_20_GREEN_GEMS,		MISSION_EVENT_GOT_COLLECTABLE, 	true , false, string.Empty, 	20, 	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	 2,		clMissionCallbacks.MCB_Get_X_Collectables, 				false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_COLLECT_25_BLUE_GEMS,		MISSION_EVENT_GOT_COLLECTABLE, 	true , false, string.Empty, 	25, 	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	 3,		clMissionCallbacks.MCB_Get_X_Collectables, 				false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_SCORE_25_POINTS,				MISSION_EVENT_SCORE, 			false, false, string.Empty,	 	1, 	25,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times_Subtype, 			false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_SCORE_30_POINTS,				MISSION_EVENT_SCORE, 			false, false, string.Empty,		1, 	30,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times_Subtype, 			false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_SCORE_40_POINTS,				MISSION_EVENT_SCORE, 			false, false, string.Empty,		1, 	40,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times_Subtype, 			false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_SCORE_50_POINTS,				MISSION_EVENT_SCORE, 			false, false, string.Empty,		1, 	50,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times_Subtype, 			false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_SCORE_20_POINTS_5_TIMES,		MISSION_EVENT_SCORE, 			true , false, string.Empty,		5, 	20,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times_Subtype, 			false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_SCORE_35_POINTS_5_TIMES,		MISSION_EVENT_SCORE, 			true , false, string.Empty,		5, 	35,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times_Subtype, 			false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_SCORE_30_POINTS_CUBE_SPIRAL,MISSION_EVENT_SCORE, 			false, false, string.Empty,		1, 	30,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	37,		clMissionCallbacks.MCB_Execute_X_Times_With_Character, 	false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_SCORE_40_POINTS_CUBE_FLOWER,MISSION_EVENT_SCORE, 			false, false, string.Empty,		1, 	40,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	32,		clMissionCallbacks.MCB_Execute_X_Times_With_Character, 	false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_SCORE_50_POINTS_CUBE_STAR,	MISSION_EVENT_SCORE, 			false, false, string.Empty,		1, 	50,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	40,		clMissionCallbacks.MCB_Execute_X_Times_With_Character, 	false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_COMPLETE_10_CHALLENGES,		MISSION_EVENT_CHALLENGE_COMPLETED,true , false, string.Empty, 	10, 	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					true , string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_COMPLETE_25_CHALLENGES,		MISSION_EVENT_CHALLENGE_COMPLETED,true , false, string.Empty, 	25, 	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					true , string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_COMPLETE_ALL_CHALLENGES,	MISSION_EVENT_CHALLENGE_COMPLETED,true , false, string.Empty, 	50, 	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					true, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_UNLOCK_5_CHARACTERS,			MISSION_EVENT_CHARACTER_UNLOCK,	true , false, string.Empty, 	5, 		0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					true , string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_UNLOCK_20_CHARACTERS,		MISSION_EVENT_CHARACTER_UNLOCK,	true , false, string.Empty, 	20, 	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					true , string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_UNLOCK_ALL_CHARACTERS,		MISSION_EVENT_CHARACTER_UNLOCK,	true , false, string.Empty, 	45, 	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					true, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_PLAY_WITH_CUBE_DICE,		MISSION_EVENT_PLAY_WITH_CHARACTER, false, false, string.Empty,  1, 		0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	28,		clMissionCallbacks.MCB_Execute_X_Times_With_Character, 	false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_PLAY_WITH_CUBE_8_BALL,		MISSION_EVENT_PLAY_WITH_CHARACTER, false, false, string.Empty,  1, 		0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	41,		clMissionCallbacks.MCB_Execute_X_Times_With_Character, 	false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_PLAY_WITH_CUBE_INFINITY,		MISSION_EVENT_PLAY_WITH_CHARACTER, false, false, string.Empty,  1, 		0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	39,		clMissionCallbacks.MCB_Execute_X_Times_With_Character, 	false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_HIT_BALL_20_TIMES,			MISSION_EVENT_DEATH_BY_HAZARD, 	true , false, string.Empty,  	20, 	clHazardDefs.cHAZARD_D,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times_Subtype, 			false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_HIT_SMASHER_20_TIMES,		MISSION_EVENT_DEATH_BY_HAZARD, 	true , false, string.Empty,  	20, 	clHazardDefs.cHAZARD_F,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times_Subtype, 			false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_HIT_BARRIER_20_TIMES,		MISSION_EVENT_DEATH_BY_HAZARD, 	true , false, string.Empty,  	20, 	clHazardDefs.cHAZARD_B,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times_Subtype, 			false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_HIT_SPINNER_20_TIMES,		MISSION_EVENT_DEATH_BY_HAZARD, 	true , false, string.Empty,  	20, 	clHazardDefs.cHAZARD_E,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times_Subtype, 			false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_HIT_SPIKES_20_TIMES,		MISSION_EVENT_DEATH_BY_HAZARD, 	true , false, string.Empty,  	20, 	clHazardDefs.cHAZARD_G,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times_Subtype, 			false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_AVOID_HAZARD_BALL_40_TIMES,	MISSION_EVENT_AVOID_HAZARD,		true , false, string.Empty,  	40, 	clHazardDefs.cHAZARD_D,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times_Subtype, 			false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_AVOID_HAZARD_SMASHER_60_TIMES,MISSION_EVENT_AVOID_HAZARD,		true , false, string.Empty, 	60, 	clHazardDefs.cHAZARD_F,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times_Subtype, 			false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_AVOID_HAZARD_BARRIER_100_TIMES,MISSION_EVENT_AVOID_HAZARD,	true , false, string.Empty,  	100, 	clHazardDefs.cHAZARD_B,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times_Subtype, 			false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_AVOID_HAZARD_SPINNER_80_TIMES,MISSION_EVENT_AVOID_HAZARD,	true , false, string.Empty,  	80, 	clHazardDefs.cHAZARD_E,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times_Subtype, 			false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_AVOID_HAZARD_SPIKES_30_TIMES,MISSION_EVENT_AVOID_HAZARD,		true , false, string.Empty,  	30, 	clHazardDefs.cHAZARD_G,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times_Subtype, 			false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_PICK_A_THEME,				MISSION_EVENT_THEME_SELECT, 	false, false, string.Empty, 	1, 		0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					true , string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_SHARE_SCORE_WITH_FRIEND,		MISSION_EVENT_SHARE_SCORE, 		false, false, string.Empty, 	1, 		0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					true , string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_STOP_25_TIMES_1_RUN,		MISSION_EVENT_STOP_ON_STAIRS, 	false, false, string.Empty, 	25,		0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_STOP_50_TIMES_1_RUN,		MISSION_EVENT_STOP_ON_STAIRS, 	false, false, string.Empty, 	50,		0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_STOP_500_TIMES,				MISSION_EVENT_STOP_ON_STAIRS, 	true,  false, string.Empty, 	500,	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_PLAY_10_TIMES,				MISSION_EVENT_PLAY_GAME, 		true , false, string.Empty, 	10, 	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_PLAY_50_TIMES,				MISSION_EVENT_PLAY_GAME, 		true , false, string.Empty, 	50, 	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_PLAY_100_TIMES,				MISSION_EVENT_PLAY_GAME, 		true , false, string.Empty, 	100, 	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_PLAY_400_TIMES,				MISSION_EVENT_PLAY_GAME, 		true , false, string.Empty, 	400, 	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_RUN_3_FLOORS_WITHOUT_STOPPING,MISSION_EVENT_FLOOR_COMPLETE,	false, false, string.Empty,  	3, 		0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times_No_Stopping, 		false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_FALL_DOWN_THE_STAIRS_15_TIMES,MISSION_EVENT_FALL_STAIRS,   true , false, string.Empty,  	15, 	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_FALL_DOWN_THE_STAIRS_30_TIMES,MISSION_EVENT_FALL_STAIRS,   true , false, string.Empty,  	30, 	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					false, string.Empty),
        new stMissionDefinition(MISSION_CLASS_A, clMissionLocStrings.cMSTR_FALL_DOWN_THE_STAIRS_50_TIMES,MISSION_EVENT_FALL_STAIRS,   true , false, string.Empty,  	50, 	0,0,0,				MISSION_REWARD_TYPE_COINS,			REWARD_LV_1,	-1,		clMissionCallbacks.MCB_Execute_X_Times, 					false, string.Empty),
    };

    /// <summary>
    /// Read once when the class is initialised; static field initialisers run in textual order, so
    /// this works only because missionDefinitions is declared above it, and the count would not
    /// follow a later replacement of the array. With the table as written it is 51.
    /// </summary>
    static public int MISSION_COUNT = missionDefinitions.Length;

    /// <summary>
    /// A fixed bound that does not track the table; the current 51 rows sit well below 200.
    /// </summary>
    public const int	cMISSION_ABSOLUTE_MAX_COUNT = 	200;

    public const int MISSION_CLASS_A    = 0;    // Easy
    /// <summary>
    /// Only class 0 exists, so the count is 1; a new class needs both a new id and this count
    /// raised.
    /// </summary>
    public const int MISSION_CLASS_COUNT= 1;    // Number of classes

    /// <summary>
    /// Every row in the table passes this value, 0, as its rewardType.
    /// </summary>
    public const int MISSION_REWARD_TYPE_COINS = 0;
    public const int MISSION_REWARD_TYPE_NOTIFICATION_CENTER_MSG = 1;

    /// <summary>
    /// Event ids run contiguously from 0 to 13, and rows store one of them in missionEvent. Several
    /// rows may share an id; for example, seven rows use MISSION_EVENT_GOT_ORB and differ only in
    /// target amount and overTime.
    /// </summary>
    public const int MISSION_EVENT_GOT_ORB			= 0;
    public const int MISSION_EVENT_GOT_COLLECTABLE 	= 1;
    public const int MISSION_EVENT_SCORE 			= 2;
    public const int MISSION_EVENT_CHALLENGE_COMPLETED= 3;
    public const int MISSION_EVENT_CHARACTER_UNLOCK	= 4;
    public const int MISSION_EVENT_DEATH_BY_HAZARD	= 5;
    public const int MISSION_EVENT_THEME_SELECT = 6;  // User changed theme, either by changing schedule or literally changing theme or a collection.
    public const int MISSION_EVENT_SHARE_SCORE  = 7;  // User hit share in end of game menu.
    public const int MISSION_EVENT_PLAY_WITH_CHARACTER = 8;
    public const int MISSION_EVENT_STOP_ON_STAIRS = 9;
    public const int MISSION_EVENT_FLOOR_COMPLETE = 10;
    public const int MISSION_EVENT_AVOID_HAZARD = 11;
    public const int MISSION_EVENT_FALL_STAIRS = 12;
    public const int MISSION_EVENT_PLAY_GAME = 13;

    /// <summary>
    /// One more than the highest event id, 13, so it equals the number of ids while they stay
    /// contiguous from 0; adding an event id means raising this count.
    /// </summary>
    public const int KNOWN_MISSION_EVENT_TYPES_COUNT = 14;
    /// <summary>
    /// GamePass has the same value as MISSION_EVENT_AVOID_HAZARD, 11, so any comparison against one
    /// also matches the other.
    /// </summary>
    public static class enEvent { public const int GamePass = MISSION_EVENT_AVOID_HAZARD; }

    /// <summary>
    /// -1 keeps the not-relevant case apart from 0 and 1, so a test for completion has to compare
    /// against MISSION_RESULT_COMPLETED; a plain nonzero test would also accept -1.
    /// </summary>
    public const int MISSION_RESULT_NOT_RELEVANT        = -1;
    public const int MISSION_RESULT_NOT_COMPLETED       = 0;
    public const int MISSION_RESULT_COMPLETED           = 1;

    /// <summary>
    /// Both suffixes start with a space so they can follow a number directly, e.g. 5 followed by "
    /// left" gives "5 left"; the table rows pass string.Empty as remainingSuffix instead.
    /// </summary>
    public const string STR_REMAINING_SUFFIX = " remaining";
    public const string STR_LEFT_SUFFIX = " left";
    /// <summary>
    /// Passed by every row as rewardAmount, so each mission in the table carries 20 with the coin
    /// reward type.
    /// </summary>
    public const int REWARD_LV_1		= 20;

    /// <summary>
    /// Signature of the per-mission callback; every callback named in the table matches it. It
    /// takes the event id, a parameter count, a Unity object as data and the mission slot id, and
    /// returns an int.
    /// </summary>
    public delegate int EvalFunction(int eventName, int paramCount, UnityEngine.Object paramData,int missionSystemSlotID);
    /// <summary>
    /// Value type, so reading missionDefinitions[i] into a local gives a copy whose field changes
    /// leave the table untouched, while missionDesc in the copy still refers to the same string
    /// array.
    /// </summary>
    public struct stMissionDefinition
    {
        public int		    missionClass;
        public string[]     missionDesc;			// Description of this mission
        public int			missionEvent;			// What will generate the event.
        /// <summary>
        /// In the table, rows keyed with 1_RUN and the single-score rows pass false, while
        /// cumulative rows such as 5000 orbs or 400 plays pass true.
        /// </summary>
        public bool			overTime;				// Is the mission monitroed over several runs (or active untill completed)
        public bool         displayRemaining;     // Mission to display remaining amoun at the end of a run?
        public string       remainingSuffix;
        /// <summary>
        /// Count that progress is measured against; rows keyed SCORE_N_POINTS use 1, while the row
        /// keyed SCORE_20_POINTS_5_TIMES uses 5 and keeps 20 in targetSubType.
        /// </summary>
        public int			targetAmount;			// Amoum we are looking for
        /// <summary>
        /// Holds a value that the event must carry, not a count. Score rows put the point threshold
        /// here (25, 30, 40 or 50), hazard rows put a clHazardDefs constant here, and rows without
        /// a subtype pass 0. These rows pair it with MCB_Execute_X_Times_Subtype or
        /// MCB_Execute_X_Times_With_Character.
        /// </summary>
        public int			targetSubType;			// We look for a specific element of this event
        /// <summary>
        /// Every table row passes 0 for both range fields.
        /// </summary>
        public int			minimumRange;			// Scalable targets 
        public int			maximumRange;        
        public int			rewardType;
        public int			rewardAmount;			
        /// <summary>
        /// Rows pass -1 when no specific item applies. The MCB_Get_X_Collectables rows pass 1, 2
        /// and 3, and the MCB_Execute_X_Times_With_Character rows pass other non-negative values.
        /// </summary>
        public int			specialGameItemRequest;	// Tracker for special game object request (getting a gem, or destroying a specific object a given number a times, etc)
        /// <summary>
        /// Chosen per row: MCB_Execute_X_Times for plain counts, MCB_Execute_X_Times_Subtype where
        /// targetSubType carries a value, and MCB_Execute_X_Times_With_Character where
        /// specialGameItemRequest does. The collectable rows use MCB_Get_X_Collectables, and the
        /// single floor row uses MCB_Execute_X_Times_No_Stopping.
        /// </summary>
        public EvalFunction evaluateConditionsCallBack;
        /// <summary>
        /// Set true in the table only for the challenge, character-unlock, theme and share rows.
        /// </summary>
        public bool         requireImediateEvaluation;  // Is this a mission that requires imediate evaluation so GAME OVER () can process it?
        public string       notificationCenterMessage;

        /// <summary>
        /// Assigns all sixteen fields one to one from the parameters, in declaration order. No
        /// value is checked or derived, so a wrong argument in a table row is stored as given.
        /// </summary>
        public stMissionDefinition( int    pMissionClass,
                                    string[] pMissionDesc,
                                    int    pMissionEvent,
                                    bool   pOverTime,
                                    bool   pDisplayRemaining,
                                    string pRemainingSuffix,
                                    int    pTargetAmount,
                                    int	   pTargetSubType,  	
                                    int    pMinimumRange,   	
                                    int	   pMaximumRange,
                                    int    pRewardType,     
                                    int    pRewardAmount,  
                                    int    pSpecialGameItemRequest,
                                    EvalFunction pEvaluateConditionsCallBack,
                                    bool pRequireImediateEvaluation,
                                    string pNotificationCenterMessage)
        {
            missionClass           = pMissionClass;
            missionDesc            = pMissionDesc;
            missionEvent           = pMissionEvent;
            overTime               = pOverTime;

            displayRemaining       = pDisplayRemaining;
            remainingSuffix        = pRemainingSuffix;

            targetAmount           = pTargetAmount;
            targetSubType          = pTargetSubType;
            minimumRange           = pMinimumRange;
            maximumRange           = pMaximumRange;
            rewardType             = pRewardType;
            rewardAmount           = pRewardAmount;
            specialGameItemRequest = pSpecialGameItemRequest;
            evaluateConditionsCallBack = pEvaluateConditionsCallBack;
            requireImediateEvaluation = pRequireImediateEvaluation;
            notificationCenterMessage = pNotificationCenterMessage;
        }
    }; // The definition of a mission

    // Active mission data
    public struct stMissionData
    {
        /// <summary>
        /// All fields are ints, so in a new stMissionData slotActive, missionDone, executedAmount
        /// and the rest start at 0 until code sets them.
        /// </summary>
        public int  slotActive;      
        public int  missionID;
        public int  missionDone;

        public int  missionClass;

        public int  executedAmount;
        public int  displayInGameAchievement;       // achievement data that goes into the Header Bar Area when user is in game.
        public int  displayEndGameAchievement;      // achievement data that goes into the Header Bar Area when the player loses a game at the game over screen.
        public int  bufferValue;

    }; // Mission in active state

    public struct stMissionProfileData                  
    {
        /// <summary>
        /// A default stMissionProfileData has pVersion 0 and a null pStatus array, so the array
        /// must be allocated before any element is read or written.
        /// </summary>
        public int               pVersion;
        public stMissionStatus[] pStatus;
    };         // Mission  data for user logged
    
    /// <summary>
    /// Two ints that are both 0 in a default value; stMissionProfileData keeps an array of these in
    /// pStatus.
    /// </summary>
    public struct stMissionStatus              
    {
        public int               pCompleted;
        public int               pExecutedAmount;
    };
}
