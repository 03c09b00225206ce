// Stand-in for the Unity engine's Sprite (written from the callers and Unity's public docs).
namespace UnityEngine
{
	public class Sprite : Object
	{
		Sprite()
		{
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite();
		}
	}
}
