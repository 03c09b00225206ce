// Stand-in for the Unity engine's Sprite (written from the callers and Unity's public docs).
namespace UnityEngine
{
	public class Sprite : Object
	{
		Texture2D pTexture;
		Rect pRect;

		Sprite()
		{
		}

		public Texture2D texture { get { return pTexture; } }
		public Rect rect { get { return pRect; } }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			Sprite lSprite = new Sprite();
			lSprite.pTexture = texture;
			lSprite.pRect = rect;
			return lSprite;
		}
	}
}
