// Stand-in for the Unity engine's Debug: every log line goes to EngineHost.Out as "log: <message>" (written from Unity's public docs).

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { EngineHost.Out.WriteLine("log: " + (message == null ? "Null" : message.ToString())); }
		public static void LogError(object message) { Log(message); }
	}
}
