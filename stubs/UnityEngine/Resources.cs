// Stand-in for the Unity engine's Resources: Load answers the assets the host registered (written from Unity's public docs).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> sAssets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object lAsset;
			return sAssets.TryGetValue(path, out lAsset) ? lAsset : null;
		}
	}
}
