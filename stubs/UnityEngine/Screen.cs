// Stand-in for the Unity engine's Screen: a 768 x 1024 portrait device (written from the callers and Unity's public docs).

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 768; } }
		public static int height { get { return 1024; } }
	}
}
