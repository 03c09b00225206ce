/*
 * Mission events the player raises, numbered as the clMissionDefs.MISSION_EVENT_* they stand for:
 * a hazard hit (with its id), a floor reached (with its number) and a fall off a missing step.
 */
public class clMissionPool
{
	public enum enType
	{
		Game_HitHazard = 5,
		Game_ReachAnyFloor = 10,
		Game_FallIntoBottomless = 12
	}
}
