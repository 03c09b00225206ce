// Stand-in for the game's promotion plug-in (Java class Unity3dHelper): showPromotion prints that it was shown.
namespace UnityEngine
{
	internal class PromotionHelperStandIn : JavaStandIn
	{
		internal override object CallStatic(string aMethod, object[] aArgs)
		{
			if (aMethod == "showPromotion")
			{
				EngineHost.Out.WriteLine("promo: shown");
				return null;
			}
			throw NoSuchMember(aMethod);
		}
	}
}
