// Stand-in for the Unity engine's SpriteRenderer (written from the callers and Unity's public docs).
namespace UnityEngine
{
	public class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
		public Sprite sprite { get; set; }
	}
}
