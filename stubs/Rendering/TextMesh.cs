// Stand-in for the Unity engine's TextMesh (written from the callers and Unity's public docs).
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text { get; set; } = string.Empty;
		public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
	}
}
