/*
 * Mission event the shop raises when it unlocks a cube, numbered as
 * clMissionDefs.MISSION_EVENT_CHARACTER_UNLOCK.
 */
public class MissionDefs
{
	public static class eMissionItemType
	{
		public const int eMIT_SHOP_BUY_ITEM = clMissionDefs.MISSION_EVENT_CHARACTER_UNLOCK;
	}
}
