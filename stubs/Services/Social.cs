// Stand-in for the leaderboard (sign-in) service, in the shape of the Unity engine's Social API.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// Keeps the best reported score of each board and prints the boards when the leaderboard is shown.
	public static class Social
	{
		static readonly List<string> sBoards = new List<string>();
		static readonly Dictionary<string, long> sBest = new Dictionary<string, long>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			long lBest;
			if (!sBest.TryGetValue(board, out lBest))
			{
				sBoards.Add(board);
				sBest[board] = score;
			}
			else if (score > lBest)
				sBest[board] = score;
			callback?.Invoke(true);
		}

		public static void ShowLeaderboardUI()
		{
			if (sBoards.Count == 0)
				EngineHost.Out.WriteLine("leaderboard: empty");
			foreach (string lBoard in sBoards)
				EngineHost.Out.WriteLine("leaderboard: " + lBoard + " " + sBest[lBoard]);
		}

		internal static void ResetState()
		{
			sBoards.Clear();
			sBest.Clear();
		}
	}
}
