// Stand-in for the Unity engine's AndroidJNI (written from the callers and Unity's public docs): the device reports API level 23.
using System;

namespace UnityEngine
{
	public static class AndroidJNI
	{
		public static IntPtr FindClass(string name)
		{
			return new IntPtr(1);
		}

		public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig)
		{
			return new IntPtr(1);
		}

		public static int GetStaticIntField(IntPtr clazz, IntPtr fieldID)
		{
			return 23;
		}
	}
}
