// Stand-in for the Unity engine's AndroidJavaObject (written from the callers and Unity's public docs).
using System;

namespace UnityEngine
{
	// Calls go to a small C# replacement of the Java class (JavaStandIn), not to a Java VM.
	public class AndroidJavaObject : IDisposable
	{
		internal readonly JavaStandIn pStandIn;

		public AndroidJavaObject(string className, params object[] args)
		{
			pStandIn = JavaStandIn.Create(className);
			pStandIn.Construct(Unwrap(args));
		}

		internal AndroidJavaObject(JavaStandIn aStandIn)
		{
			pStandIn = aStandIn;
		}

		public void Call(string methodName, params object[] args)
		{
			pStandIn.Call(methodName, Unwrap(args));
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return Wrap<T>(pStandIn.Call(methodName, Unwrap(args)));
		}

		public void CallStatic(string methodName, params object[] args)
		{
			pStandIn.CallStatic(methodName, Unwrap(args));
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return Wrap<T>(pStandIn.CallStatic(methodName, Unwrap(args)));
		}

		public T GetStatic<T>(string fieldName)
		{
			return Wrap<T>(pStandIn.GetStatic(fieldName));
		}

		public void Dispose()
		{
		}

		// Java objects passed as arguments reach the replacements as their JavaStandIn.
		static object[] Unwrap(object[] aArgs)
		{
			if (aArgs == null)
				return new object[0];
			object[] lArgs = (object[])aArgs.Clone();
			for (int i = 0; i < lArgs.Length; i++)
				if (lArgs[i] is AndroidJavaObject lObject)
					lArgs[i] = lObject.pStandIn;
			return lArgs;
		}

		// A Java object returned by a replacement reaches the game as a new AndroidJavaObject, as in Unity.
		static T Wrap<T>(object aResult)
		{
			if (aResult is JavaStandIn lStandIn)
				return (T)(object)new AndroidJavaObject(lStandIn);
			return aResult == null ? default(T) : (T)aResult;
		}
	}
}
