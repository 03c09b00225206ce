// Stand-in for the Unity engine's TextureFormat (written from the callers and Unity's public docs).
namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24 = 3,
		RGBA32 = 4
	}
}
