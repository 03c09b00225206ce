// Stand-in for the Unity engine's Texture (written from the callers and Unity's public docs).
namespace UnityEngine
{
	public class Texture : Object
	{
		internal int pWidth;
		internal int pHeight;

		protected Texture()
		{
		}

		public int width { get { return pWidth; } }
		public int height { get { return pHeight; } }
	}
}
