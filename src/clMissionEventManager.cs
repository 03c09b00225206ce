/*
 * Mission events the menus raise, numbered as the clMissionDefs.MISSION_EVENT_* they stand for: a
 * cube unlocked and the score shared.
 */
public class clMissionEventManager
{
	public enum enBroadcastEvents
	{
		EVENT_SHOP_PURCHASE_CONFIRMED = 4,
		EVENT_FB_SHARE_HISCORE_COMPLETED = 7
	}
}
