// Stand-in for the game's Android Activity: startActivity of a share Intent prints what it would send.
namespace UnityEngine
{
	internal class ActivityStandIn : JavaStandIn
	{
		internal override object Call(string aMethod, object[] aArgs)
		{
			if (aMethod == "startActivity")
			{
				IntentStandIn lIntent = (IntentStandIn)aArgs[0];
				EngineHost.Out.WriteLine("share: " + lIntent.Extra(IntentStandIn.cEXTRA_SUBJECT) + " | "
					+ lIntent.Extra(IntentStandIn.cEXTRA_TEXT) + " | " + lIntent.Extra(IntentStandIn.cEXTRA_STREAM));
				return null;
			}
			throw NoSuchMember(aMethod);
		}
	}
}
