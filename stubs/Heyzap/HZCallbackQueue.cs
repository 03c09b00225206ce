// Stand-in for the Heyzap ad SDK's answers arriving later: the listeners' calls wait for the end of the frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Heyzap
{
	// Delivered on EngineHost.FrameEnd, as the SDK answers after the game's call has returned.
	internal static class HZCallbackQueue
	{
		static readonly List<Action> sPending = new List<Action>();

		internal static void Post(Action aCall)
		{
			sPending.Add(aCall);
			EngineHost.FrameEnd -= Flush;
			EngineHost.FrameEnd += Flush;
		}

		// Calls posted while flushing wait for the next frame. An exception is logged and the others go on.
		static void Flush()
		{
			EngineHost.FrameEnd -= Flush;
			Action[] lCalls = sPending.ToArray();
			sPending.Clear();
			foreach (Action lCall in lCalls)
			{
				try { lCall(); }
				catch (Exception e) { Debug.Log(e.ToString()); }
			}
			if (sPending.Count > 0)
				EngineHost.FrameEnd += Flush;
		}

		internal static void ResetState()
		{
			sPending.Clear();
			EngineHost.FrameEnd -= Flush;
		}
	}
}
