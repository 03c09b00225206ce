// Stand-in for Android's android.net.Uri (written from Android's public docs): holds the parsed string.
namespace UnityEngine
{
	internal class UriStandIn : JavaStandIn
	{
		string pText;

		internal override object CallStatic(string aMethod, object[] aArgs)
		{
			if (aMethod == "parse")
			{
				UriStandIn lUri = new UriStandIn();
				lUri.pText = (string)aArgs[0];
				return lUri;
			}
			throw NoSuchMember(aMethod);
		}

		public override string ToString()
		{
			return pText;
		}
	}
}
