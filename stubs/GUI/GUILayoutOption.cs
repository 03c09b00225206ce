// Stand-in for the Unity engine's GUILayoutOption (written from the callers and Unity's public docs).
namespace UnityEngine
{
	public sealed class GUILayoutOption
	{
		internal GUILayoutOption()
		{
		}
	}
}
