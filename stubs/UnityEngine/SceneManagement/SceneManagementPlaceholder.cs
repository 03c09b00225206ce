// Stand-in for the Unity engine's UnityEngine.SceneManagement namespace: the game imports it but uses none of its members.

namespace UnityEngine.SceneManagement
{
	internal static class SceneManagementPlaceholder
	{
	}
}
