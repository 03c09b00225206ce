// Stand-in for the Unity engine's Time; EngineHost.Step advances it (written from the callers and Unity's public docs).

namespace UnityEngine
{
	public static class Time
	{
		internal static float sDeltaTime;
		internal static float sUnscaledDeltaTime;
		internal static float sTime;
		internal static float sUnscaledTime;
		static float sTimeScale = 1f;

		public static float deltaTime { get { return sDeltaTime; } }
		public static float unscaledDeltaTime { get { return sUnscaledDeltaTime; } }
		public static float time { get { return sTime; } }
		public static float unscaledTime { get { return sUnscaledTime; } }
		/// <summary>
		/// Any value is taken here, even a negative one; Unity rejects a scale outside 0 to 100.
		/// </summary>
		public static float timeScale { get { return sTimeScale; } set { sTimeScale = value; } }

		internal static void mAdvance(float aDeltaTime)
		{
			sUnscaledDeltaTime = aDeltaTime;
			sDeltaTime = aDeltaTime * sTimeScale;
			sTime += sDeltaTime;
			sUnscaledTime += aDeltaTime;
		}

		internal static void mReset()
		{
			sDeltaTime = sUnscaledDeltaTime = sTime = sUnscaledTime = 0f;
			sTimeScale = 1f;
		}
	}
}
