// Stand-in for the Unity engine's UnityEngine.Assertions namespace: the game imports it but uses none of its members.

namespace UnityEngine.Assertions
{
	internal static class AssertionsPlaceholder
	{
	}
}
