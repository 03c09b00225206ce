// Stand-in for the Unity engine's Random (written from the callers and Unity's public docs).

namespace UnityEngine
{
	public static class Random
	{
		static int sSeed;
		static System.Random sRandom = new System.Random(0);

		public static int seed
		{
			get { return sSeed; }
			set { sSeed = value; sRandom = new System.Random(value); }
		}

		// The maximum is excluded (returns min when max <= min).
		public static int Range(int min, int max) { return max > min ? sRandom.Next(min, max) : min; }
	}
}
