// Stand-in for the Unity engine's Animator (written from the callers and Unity's public docs).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		// Parameters are runtime state: made on first use, so copies of a prefab (whose animator never runs) do not share them.
		Dictionary<string, int> pIntegers;

		// No state machine runs.
		public void Play(string stateName, int layer, float normalizedTime)
		{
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
	}
}
