/// <summary>
/// Popup kinds; each value indexes clPopupManager.popupPrefabs, so the prefab array order must
/// match.
/// </summary>
public class clPopupManagerDefs
{
	//--
	// index into clPopupManager.popupPrefabs
	public enum enPopupType
	{
		INFO = 0,
		YES_NO = 1,
		YES_NO_CANCEL = 2,
		NO_BUTTONS = 3,
		INCENTIVISED = 4,
		EARNING_STARS = 5,
		FUN_UNLOCK = 6,
		MISSION_REWARD = 9
	}
	//--
}
