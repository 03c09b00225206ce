// Stand-in for the Unity engine's DeviceType (written from Unity's public docs).

namespace UnityEngine
{
	public enum DeviceType
	{
		Unknown,
		Handheld,
		Console,
		Desktop
	}
}
