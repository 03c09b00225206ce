// Stand-in for the Unity player's Java class UnityPlayer: its static currentActivity.
namespace UnityEngine
{
	internal class UnityPlayerStandIn : JavaStandIn
	{
		static readonly ActivityStandIn sActivity = new ActivityStandIn();

		internal override object GetStatic(string aField)
		{
			if (aField == "currentActivity")
				return sActivity;
			throw NoSuchMember(aField);
		}
	}
}
