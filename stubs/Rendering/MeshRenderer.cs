// Stand-in for the Unity engine's MeshRenderer (written from the callers and Unity's public docs).
namespace UnityEngine
{
	public class MeshRenderer : Renderer
	{
	}
}
