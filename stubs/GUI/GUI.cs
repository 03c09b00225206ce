// Stand-in for the Unity engine's immediate-mode GUI (GUI): keeps the depth and colour set and draws nothing.
namespace UnityEngine
{
	public static class GUI
	{
		public static int depth;
		public static Color color = Color.white;

		public static void DrawTexture(Rect aPosition, Texture aImage)
		{
		}
	}
}
