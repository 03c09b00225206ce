// Stand-in for the Unity engine's SystemInfo on a handheld device (written from the callers and Unity's public docs).

namespace UnityEngine
{
	public static class SystemInfo
	{
		public static DeviceType deviceType { get { return DeviceType.Handheld; } }
	}
}
