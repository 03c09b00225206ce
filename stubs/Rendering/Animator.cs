// Stand-in for the Unity engine's Animator (written from the callers and Unity's public docs).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		// Parameters are runtime state: made on first use, so copies of a prefab (whose animator never runs) do not share them.
		Dictionary<string, int> pIntegers;
		Dictionary<string, bool> pBools;
		HashSet<string> pTriggers;

		// Stand-in only (not Unity API): the state last passed to Play, null before any.
		public string lastPlayedState { get; private set; }

		public void Play(string stateName)
		{
			Play(stateName, -1, float.NegativeInfinity);
		}

		public void Play(string stateName, int layer, float normalizedTime)
		{
			lastPlayedState = stateName;
		}

		public void SetInteger(string name, int value)
		{
			if (pIntegers == null)
				pIntegers = new Dictionary<string, int>();
			pIntegers[name] = value;
		}

		public int GetInteger(string name)
		{
			int lValue;
			return pIntegers != null && pIntegers.TryGetValue(name, out lValue) ? lValue : 0;
		}

		public void SetBool(string name, bool value)
		{
			if (pBools == null)
				pBools = new Dictionary<string, bool>();
			pBools[name] = value;
		}

		// No state machine runs, so a trigger stays set.
		public void SetTrigger(string name)
		{
			if (pTriggers == null)
				pTriggers = new HashSet<string>();
			pTriggers.Add(name);
		}
	}
}
