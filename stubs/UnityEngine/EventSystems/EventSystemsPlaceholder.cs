// Stand-in for the Unity engine's UnityEngine.EventSystems namespace: the game imports it but uses none of its members.

namespace UnityEngine.EventSystems
{
	internal static class EventSystemsPlaceholder
	{
	}
}
