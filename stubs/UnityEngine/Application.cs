// Stand-in for the Unity engine's Application on an Android device (written from the callers and Unity's public docs).
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static int targetFrameRate { get; set; }

		public static string persistentDataPath
		{
			get
			{
				Directory.CreateDirectory(EngineHost.DataPath);
				return EngineHost.DataPath;
			}
		}

		public static void OpenURL(string url) { EngineHost.Out.WriteLine("url: " + url); }
	}
}
