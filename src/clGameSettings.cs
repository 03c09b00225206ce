/*
 * Mission events the game manager raises, numbered as the clMissionDefs.MISSION_EVENT_* they stand
 * for: a coin, an item (with its id), the final score, the start of a run with the selected cube
 * (PLAY_WITH_CHARACTER) and a game played (PLAY_GAME).
 */
public class clGameSettings
{
	public enum enEventType
	{
		TYPE_COLLECT_COINS = 0,
		Player_Colect_Item = 1,
		TYPE_SCORE_POINTS = 2,
		TYPE_RUN_STARTED = 8,
		TYPE_FLOOR_START = 13
	}
}
