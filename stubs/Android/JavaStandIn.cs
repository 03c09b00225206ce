// Stand-in for the Java VM behind the Android bridge: the base and registry of the C# replacements of the Java classes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// A class is looked up by its simple name (the part after the last dot), so plug-in packages are not spelled here.
	internal abstract class JavaStandIn
	{
		static readonly Dictionary<string, Func<JavaStandIn>> sClasses = new Dictionary<string, Func<JavaStandIn>>
		{
			{ "AndroidTools", () => new AndroidToolsStandIn() },
			{ "UnityPlayer", () => new UnityPlayerStandIn() },
			{ "Intent", () => new IntentStandIn() },
			{ "Uri", () => new UriStandIn() },
			{ "Unity3dHelper", () => new PromotionHelperStandIn() },
		};

		internal static JavaStandIn Create(string aClassName)
		{
			string lName = aClassName.Substring(aClassName.LastIndexOf('.') + 1);
			Func<JavaStandIn> lCreate;
			if (!sClasses.TryGetValue(lName, out lCreate))
				throw new Exception("java.lang.ClassNotFoundException: " + aClassName);
			return lCreate();
		}

		internal virtual void Construct(object[] aArgs)
		{
		}

		internal virtual object Call(string aMethod, object[] aArgs)
		{
			throw NoSuchMember(aMethod);
		}

		internal virtual object CallStatic(string aMethod, object[] aArgs)
		{
			throw NoSuchMember(aMethod);
		}

		internal virtual object GetStatic(string aField)
		{
			throw NoSuchMember(aField);
		}

		protected Exception NoSuchMember(string aName)
		{
			return new Exception("java.lang.NoSuchMethodError: " + GetType().Name + "." + aName);
		}
	}
}
