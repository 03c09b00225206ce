// Stand-in for Android's android.content.Intent (written from Android's public docs): action, extras and type.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Constructor arguments reach only the empty base Construct, so new Intent(action) leaves
	/// pAction null, unlike Android, which sets the action.
	/// </summary>
	internal class IntentStandIn : JavaStandIn
	{
		internal const string cACTION_SEND = "android.intent.action.SEND";
		internal const string cEXTRA_STREAM = "android.intent.extra.STREAM";
		internal const string cEXTRA_TEXT = "android.intent.extra.TEXT";
		internal const string cEXTRA_SUBJECT = "android.intent.extra.SUBJECT";

		readonly Dictionary<string, object> pExtras = new Dictionary<string, object>();
		internal string pAction;
		internal string pType;

		internal string Extra(string aName)
		{
			object lValue;
			return pExtras.TryGetValue(aName, out lValue) && lValue != null ? lValue.ToString() : string.Empty;
		}

		internal override object GetStatic(string aField)
		{
			switch (aField)
			{
				case "ACTION_SEND": return cACTION_SEND;
				case "EXTRA_STREAM": return cEXTRA_STREAM;
				case "EXTRA_TEXT": return cEXTRA_TEXT;
				case "EXTRA_SUBJECT": return cEXTRA_SUBJECT;
			}
			throw NoSuchMember(aField);
		}

		// Each setter returns the Intent itself, as in Java.
		internal override object Call(string aMethod, object[] aArgs)
		{
			switch (aMethod)
			{
				case "setAction":
					pAction = (string)aArgs[0];
					return this;
				case "putExtra":
					pExtras[(string)aArgs[0]] = aArgs[1];
					return this;
				case "setType":
					pType = (string)aArgs[0];
					return this;
			}
			throw NoSuchMember(aMethod);
		}
	}
}
