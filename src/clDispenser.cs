/*
 * Builds an ordered list of obstacle groups when the scene starts, then hands one group to the
 * asset manager each time a release is requested, while slowly raising its own transform so later
 * groups appear higher. In normal mode the list holds seven entries, each taken from a randomly
 * chosen normal table, followed by every extra-table row in shuffled order. In tutorial mode it
 * holds the seven tutorial rows in order. Each release places the group's hazards on the current
 * side at their step positions, then advances the side (0 to 3) and the path index. Start must run
 * before any release, and nothing is released or moved until mEnabled(true) is called, which
 * itself releases the first group.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;

public class clDispenser : MonoBehaviour
{
	/// <summary>
	/// One slot of the release order: pPatternIdx selects a table in cPATTERNS, where the last
	/// table is the extra one, and pEntryIdx selects a row of hazards within it; tutorial releases
	/// read only pEntryIdx.
	/// </summary>
	public struct stPath
	{
		public int pPatternIdx;
		public int pEntryIdx;
	}

	/// <summary>
	/// One obstacle in a group: pID chooses the trap asset and pStepNum indexes the step positions
	/// of a side, while speed, delay and behavior are passed unchanged to mSetAssetDefaults.
	/// </summary>
	struct stHazard
	{
		public int pID;
		public int pStepNum;
		public float pSpeed;
		public float pDelay;
		public int pBehavior;

		/// <summary>
		/// The third argument is the delay and the fourth is the speed, the opposite of the field
		/// order, so stHazard(0,2,0.5f,2.2f) means delay 0.5 and speed 2.2; behavior is 0 when it
		/// is left out.
		/// </summary>
		public stHazard(int aID, int aStepNum, float aDelay, float aSpeed, int aBehavior = 0)
		{
			pID = aID;
			pStepNum = aStepNum;
			pDelay = aDelay;
			pSpeed = aSpeed;
			pBehavior = aBehavior;
		}
	}

	/// <summary>
	/// Wraps one jagged table of hazard rows; the ref parameter only passes the array variable, and
	/// the struct keeps a reference to that same array, so no rows are copied.
	/// </summary>
	struct stPattern
	{
		public stHazard[][] pPattern;

		public stPattern(ref stHazard[][] aPattern)
		{
			pPattern = aPattern;
		}
	}

	private const float cPOSITION_OFFSET = 1.6f;
	private const float cRELEASE_DELAY_MAX = 1f;
	private const float cRELEASE_DELAY_MIN = 0.5f;
	/// <summary>
	/// Index in pPath where the extra entries begin, equal to the number of normal entries added
	/// first; mNormal jumps back here after the last entry.
	/// </summary>
	private const int cPATH_EXTRA_INDEX = 7;
	/// <summary>
	/// Exclusive upper bound for Random.Range in mPatternMixer, so the normal part picks tables 0
	/// to 7 and never the extra table at index 8.
	/// </summary>
	private const int cNUM_PATTERNS = 8;
	private const int cNUM_ENTRY = 7;
	
	/// <summary>
	/// Indices 0 to 7 must stay the normal tables and the last element must stay the extra table,
	/// because mPatternMixer tags extra entries with cPATTERNS.Length - 1. This instance
	/// initializer can read the static arrays because static fields are set before any instance
	/// exists.
	/// </summary>
	private stPattern[] cPATTERNS = new stPattern[]
	{
		new stPattern(ref cPATTERN_NORMAL_A),
		new stPattern(ref cPATTERN_NORMAL_B),
		new stPattern(ref cPATTERN_NORMAL_C), 
		new stPattern(ref cPATTERN_NORMAL_D), 
		new stPattern(ref cPATTERN_NORMAL_E), 
		new stPattern(ref cPATTERN_NORMAL_F), 
		new stPattern(ref cPATTERN_NORMAL_G), 
		new stPattern(ref cPATTERN_NORMAL_H),
		new stPattern(ref cPATTERN_EXTRA)
	};

	/// <summary>
	/// Extra-table row indices that mPatternMixer keeps from being released back to back.
	/// </summary>
	private readonly int[] cPATTERN_EXTRA_DUPLICATES = new int[] { 0, 7, 14, 20, 26, 33 };

	/// <summary>
	/// Seven two-hazard rows read only by mTutorial, indexed by the path entry's pEntryIdx.
	/// </summary>
	static private stHazard[][] cPATTERN_TUTORIAL = new stHazard[cNUM_ENTRY][]
	{
		new stHazard[2]{new stHazard(0,2,0.5f,2.2f), new stHazard(0,8,1.6f,2.2f)},
		new stHazard[2]{new stHazard(0,2,1.2f,2.4f), new stHazard(0,8,2.5f,2.3f)},
		new stHazard[2]{new stHazard(0,2,1.3f,2.3f), new stHazard(0,8,2.4f,2.3f)},
		new stHazard[2]{new stHazard(0,2,1.2f,2.3f), new stHazard(0,8,2.4f,2.3f)},
		new stHazard[2]{new stHazard(0,2,1.2f,2.4f), new stHazard(0,8,2.4f,2.4f)},
		new stHazard[2]{new stHazard(0,2,1.3f,2.3f), new stHazard(0,8,2.4f,2.3f)},
		new stHazard[2]{new stHazard(0,2,1.2f,2.3f), new stHazard(0,8,2.4f,2.3f)},
	};
	static private stHazard[][] cPATTERN_NORMAL_A = new stHazard[cNUM_ENTRY][]
	{
		new stHazard[2]{ new stHazard(0,3,0.5f,2f), new stHazard(0,7,1f,2f) },
		new stHazard[3]{ new stHazard(0,2,1f,2.1f), new stHazard(0,5,1.5f,2.3f), new stHazard(0,8,2.2f,2f) },
		new stHazard[3]{ new stHazard(1,3,0f,0f,0), new stHazard(0,6,2f,2.5f), new stHazard(0,9,2.8f,2f) },
		new stHazard[3]{ new stHazard(1,1,0f,0f,0), new stHazard(0,4,2f,2.5f), new stHazard(1,9,0f,0f,0)},
		new stHazard[3]{ new stHazard(0,3,1f,2.25f), new stHazard(1,5,0f,0f,0), new stHazard(6,9,0f,0f,0) },
		new stHazard[3]{ new stHazard(0,3,0.5f,2.25f), new stHazard(0,5,1f,2f), new stHazard(1,9,0f,0f,0) },
		new stHazard[3]{ new stHazard(1,3,0.5f,0f,0), new stHazard(1,6,1f,0f,0), new stHazard(0,9,2f,2.2f) }
	};
	static private stHazard[][] cPATTERN_NORMAL_B = new stHazard[cNUM_ENTRY][]
	{
		new stHazard[2]{ new stHazard(0,1,0.5f,2f), new stHazard(0,6,1f,2.2f) },
		new stHazard[3]{ new stHazard(0,0,0.5f,2.1f), new stHazard(0,4,1.2f,2.3f), new stHazard(0,8,2.2f,2.5f) },
		new stHazard[3]{ new stHazard(0,2,1f,2.5f), new stHazard(6,6,0f,0f,0), new stHazard(0,9,2.1f,2.5f) },
		new stHazard[3]{ new stHazard(1,0,0f,0f,0), new stHazard(1,4,0f,0f,0), new stHazard(0,8,1.5f,2.2f) },
		new stHazard[3]{ new stHazard(0,1,0.5f,2.1f), new stHazard(3,5,0f,0f,0), new stHazard(3,9,0f,0f,0) },
		new stHazard[3]{ new stHazard(0,3,0.5f,2.25f), new stHazard(1,5,0f,0f,0), new stHazard(1,9,0f,0f,0) },
		new stHazard[3]{ new stHazard(3,2,0f,0f,0), new stHazard(0,5,1f,2.25f), new stHazard(3,8,0f,0f,0) }
	};
	static private stHazard[][] cPATTERN_NORMAL_C = new stHazard[cNUM_ENTRY][]
	{
		new stHazard[2]{ new stHazard(0,0,0.5f,2f), new stHazard(0,7,1f,2.2f) },
		new stHazard[3]{ new stHazard(0,2,0.5f,2.1f), new stHazard(0,5,1.2f,2.3f), new stHazard(0,9,2.2f,2.5f) },
		new stHazard[3]{ new stHazard(0,1,1f,2.5f), new stHazard(3,5,0f,0f,0), new stHazard(0,9,2.2f,2.5f) },
		new stHazard[3]{ new stHazard(1,0,0f,0f,0), new stHazard(1,5,0f,0f,0), new stHazard(0,8,2.2f,2.5f) },
		new stHazard[3]{ new stHazard(6,2,0f,0f,0), new stHazard(0,5,2f,2.2f), new stHazard(6,9,0f,0f,0) },
		new stHazard[3]{ new stHazard(0,2,1f,2.5f), new stHazard(6,5,0f,0f,0), new stHazard(3,9,0f,0f,0) },
		new stHazard[3]{ new stHazard(0,2,1f,2.5f), new stHazard(3,5,0f,0f,0), new stHazard(3,9,1f,0f,0) }
	};
	static private stHazard[][] cPATTERN_NORMAL_D = new stHazard[cNUM_ENTRY][]
	{
		new stHazard[2]{ new stHazard(0,2,0f,2f), new stHazard(0,6,1f,2.2f) },
		new stHazard[3]{ new stHazard(0,3,0.5f,2.1f), new stHazard(0,5,1.2f,2.3f), new stHazard(0,9,2.2f,2.5f) },
		new stHazard[3]{ new stHazard(0,1,1f,2.5f), new stHazard(5,5,0f,0f,1), new stHazard(0,8,2.2f,2.5f) },
		new stHazard[3]{ new stHazard(0,0,1.5f,2.2f), new stHazard(5,3,0f,0f,1), new stHazard(5,7,0f,0f,1) },
		new stHazard[3]{ new stHazard(0,1,0f,2.2f), new stHazard(3,4,0f,0f,0), new stHazard(3,8,1f,0f) },
		new stHazard[3]{ new stHazard(0,1,0.5f,2.2f), new stHazard(0,5,1f,2.2f), new stHazard(1,9,0f,0f,0) },
		new stHazard[3]{ new stHazard(1,2,0f,0f,0), new stHazard(1,5,1f,0f,0), new stHazard(0,8,2f,2.2f) }
	};
	static private stHazard[][] cPATTERN_NORMAL_E = new stHazard[cNUM_ENTRY][]
	{
		new stHazard[2]{ new stHazard(0,2,0f,2f), new stHazard(0,8,1f,2.2f) },
		new stHazard[3]{ new stHazard(0,1,0.5f,2.1f), new stHazard(0,5,1.2f,2.3f), new stHazard(0,8,2.2f,2.5f) },
		new stHazard[3]{ new stHazard(0,0,0.5f,2f), new stHazard(4,5,0.5f,0f,3), new stHazard(0,8,2.2f,2.5f) },
		new stHazard[3]{ new stHazard(4,1,0.5f,0f,3), new stHazard(4,5,0.5f,0f,3), new stHazard(0,9,2f,2.2f) },
		new stHazard[3]{ new stHazard(0,2,1f,2.2f), new stHazard(3,5,0f,0f,0), new stHazard(5,9,0f,0f,0) },
		new stHazard[3]{ new stHazard(0,1,1f,2.2f), new stHazard(6,4,0f,0f,0), new stHazard(0,8,2f,2.4f) },
		new stHazard[3]{ new stHazard(5,1,0f,0f,0), new stHazard(3,5,0f,0f,0), new stHazard(5,9,0f,0f,0) }
	};
	static private stHazard[][] cPATTERN_NORMAL_F = new stHazard[cNUM_ENTRY][]
	{
		new stHazard[2]{ new stHazard(0,3,0f,2f), new stHazard(0,8,1f,2.2f) },
		new stHazard[3]{ new stHazard(0,0,0.5f,2.1f), new stHazard(0,5,1.2f,2.5f), new stHazard(0,9,2.2f,2.5f) },
		new stHazard[3]{ new stHazard(5,2,0f,0f,0), new stHazard(0,5,1f,2f), new stHazard(0,8,2.2f,2.5f) },
		new stHazard[3]{ new stHazard(3,2,0f,0f,0), new stHazard(1,6,0.25f,0f,0), new stHazard(0,9,2.2f,2.5f) },
		new stHazard[2]{ new stHazard(4,2,0f,0f,3), new stHazard(4,6,0f,0f,3) },
		new stHazard[3]{ new stHazard(0,1,0.5f,2.1f), new stHazard(5,4,0f,0f,0), new stHazard(5,8,0f,0f,0) },
		new stHazard[2]{ new stHazard(4,2,0f,0f,1), new stHazard(4,6,0.25f,0f,1) }
	};
	static private stHazard[][] cPATTERN_NORMAL_G = new stHazard[cNUM_ENTRY][]
	{
		new stHazard[2]{ new stHazard(0,1,0f,2f), new stHazard(0,7,1.5f,2.2f) },
		new stHazard[3]{ new stHazard(0,1,0.5f,2.1f), new stHazard(0,6,1.2f,2.3f), new stHazard(0,8,2.2f,2.5f) },
		new stHazard[3]{ new stHazard(4,1,0f,0f,1), new stHazard(0,5,1.2f,2.3f), new stHazard(0,8,2.2f,2.5f) },
		new stHazard[3]{ new stHazard(0,1,0.5f,2.3f), new stHazard(5,5,0f,0f,3), new stHazard(0,8,2.2f,2.5f) },
		new stHazard[3]{ new stHazard(0,0,1f,2.3f), new stHazard(6,4,0f,0f,0), new stHazard(6,8,0f,0f,0) },
		new stHazard[3]{ new stHazard(0,1,0.5f,2.3f), new stHazard(4,4,0.5f,0f,3), new stHazard(0,8,2f,2.5f) },
		new stHazard[3]{ new stHazard(4,1,0f,0f,1), new stHazard(0,5,1f,2.5f), new stHazard(4,8,0f,0f,1) }
	};
	static private stHazard[][] cPATTERN_NORMAL_H = new stHazard[cNUM_ENTRY][]
	{
		new stHazard[2]{ new stHazard(0,4,0.5f,2f), new stHazard(0,9,1.7f,2.2f) },
		new stHazard[3]{ new stHazard(0,1,0.5f,2.1f), new stHazard(0,4,1.2f,2.3f), new stHazard(0,9,2.2f,2.5f) },
		new stHazard[3]{ new stHazard(0,2,0.5f,2.1f), new stHazard(1,5,0f,0f,0), new stHazard(0,8,2.2f,2.5f) },
		new stHazard[3]{ new stHazard(6,1,0f,0f,0), new stHazard(6,4,0f,0f,0), new stHazard(0,8,2.2f,2.5f) },
		new stHazard[3]{ new stHazard(5,2,0f,0f,0), new stHazard(0,5,1.5f,2.4f), new stHazard(5,8,0f,0f,0) },
		new stHazard[3]{ new stHazard(3,1,0f,0f,0), new stHazard(3,5,0f,0f,0), new stHazard(0,9,2.2f,2.5f) },
		new stHazard[3]{ new stHazard(0,0,0.5f,2.4f), new stHazard(5,5,0f,0f,0), new stHazard(5,9,0f,0f,0) }
	};

	/// <summary>
	/// Its length is not tied to cNUM_ENTRY, and mPatternMixer uses whatever length it has, so
	/// adding or removing a row changes how many entries the normal path gets.
	/// </summary>
	static private stHazard[][] cPATTERN_EXTRA = new stHazard[][]
	{
		new stHazard[5]{ new stHazard(0,0,0.25f,2.4f), new stHazard(0,2,0.5f,2.4f), new stHazard(0,4,0.75f,2.4f), new stHazard(0,6,1f,2.4f), new stHazard(0,8,1.25f,2.4f) },
		new stHazard[3]{ new stHazard(6,1,0f,0f,0), new stHazard(6,5,0.5f,0f,0), new stHazard(1,8,0f,0f,0) },
		new stHazard[3]{ new stHazard(0,1,0.5f,2.4f), new stHazard(1,4,0f,0f,0), new stHazard(1,8,1f,0f,0) },
		new stHazard[3]{ new stHazard(1,2,0f,0f,0), new stHazard(1,5,0.5f,0f,0), new stHazard(1,8,1f,0f,0) },
		new stHazard[4]{ new stHazard(4,2,0f,0f,3), new stHazard(4,4,0f,0f,3), new stHazard(4,6,0f,0f,3), new stHazard(4,8,0f,0f,3) },
		new stHazard[3]{ new stHazard(4,0,0f,0f,1), new stHazard(4,5,0.5f,0f,1), new stHazard(4,9,1f,0f,1) },
		new stHazard[3]{ new stHazard(4,1,0f,0f,1), new stHazard(6,5,0f,0f,0), new stHazard(6,8,1f,0f,0) },
		new stHazard[5]{ new stHazard(0,0,0.25f,2.4f), new stHazard(0,2,0.5f,2.4f), new stHazard(0,4,0.75f,2.4f), new stHazard(0,6,1f,2.4f), new stHazard(0,8,1.25f,2.4f) },
		new stHazard[3]{ new stHazard(0,1,0.5f,2.4f), new stHazard(6,4,0f,0f,0), new stHazard(6,8,1f,0f,0) },
		new stHazard[3]{ new stHazard(3,0,0.25f,0f), new stHazard(3,5,0.5f,0f), new stHazard(3,9,0.75f,0f) },
		new stHazard[3]{ new stHazard(0,1,0.5f,2.4f), new stHazard(3,4,0f,0f,0), new stHazard(3,8,1f,0f,0) },
		new stHazard[3]{ new stHazard(1,1,0f,0f,0), new stHazard(1,5,0.5f,0f,0), new stHazard(6,9,0f,0f,0) },
		new stHazard[3]{ new stHazard(5,0,0f,0f,0), new stHazard(5,5,0.5f,0f,0), new stHazard(5,9,0f,0f,0) },
		new stHazard[3]{ new stHazard(0,1,0.5f,2.4f), new stHazard(4,4,0f,0f,1), new stHazard(4,8,1f,0f,1) },
		new stHazard[5]{ new stHazard(0,0,0.25f,2.4f), new stHazard(0,2,0.5f,2.4f), new stHazard(0,4,0.75f,2.4f), new stHazard(0,6,1f,2.4f), new stHazard(0,8,1.25f,2.4f) },
		new stHazard[3]{ new stHazard(4,1,0f,0f,1), new stHazard(4,5,0.2f,0f,1), new stHazard(4,9,0.4f,0f,1) },
		new stHazard[5]{ new stHazard(1,0,0.25f,2.4f), new stHazard(1,2,0.5f,2.4f), new stHazard(1,4,0.75f,2.4f), new stHazard(1,6,1f,2.4f), new stHazard(1,8,1.25f,2.4f) },
		new stHazard[3]{ new stHazard(0,1,0.5f,2.4f), new stHazard(5,4,0f,0f,2), new stHazard(5,8,0.5f,0f,2) },
		new stHazard[3]{ new stHazard(4,1,0f,0f,3), new stHazard(4,5,0f,0f,3), new stHazard(4,8,0f,0f,3) },
		new stHazard[3]{ new stHazard(0,1,0.5f,2.4f), new stHazard(1,4,0f,0f,0), new stHazard(1,8,0f,0f,0) },
		new stHazard[5]{ new stHazard(0,0,0.25f,2.4f), new stHazard(0,2,0.5f,2.4f), new stHazard(0,4,0.75f,2.4f), new stHazard(0,6,1f,2.4f), new stHazard(0,8,1.25f,2.4f) },
		new stHazard[3]{ new stHazard(6,2,0f,0f,0), new stHazard(0,5,1.5f,2.4f), new stHazard(6,8,1f,0f,0) },
		new stHazard[4]{ new stHazard(3,1,0f,0f,0), new stHazard(3,2,0f,0f,0), new stHazard(3,7,0.5f,0f,0), new stHazard(3,8,0.5f,0f,0) },
		new stHazard[3]{ new stHazard(5,1,0f,0f,0), new stHazard(1,4,0f,0f,0), new stHazard(1,8,1f,0f,0) },
		new stHazard[3]{ new stHazard(0,1,0.5f,2.4f), new stHazard(6,4,0f,0f,0), new stHazard(6,8,0f,0f,0) },
		new stHazard[3]{ new stHazard(4,0,0f,0f,1), new stHazard(4,5,0f,0f,1), new stHazard(4,9,0f,0f,1) },
		new stHazard[5]{ new stHazard(0,0,0.25f,2.4f), new stHazard(0,2,0.5f,2.4f), new stHazard(0,4,0.75f,2.4f), new stHazard(0,6,1f,2.4f), new stHazard(0,8,1.25f,2.4f) },
		new stHazard[3]{ new stHazard(0,1,0.5f,2.4f), new stHazard(3,4,0f,0f,0), new stHazard(3,8,0f,0f,0) },
		new stHazard[4]{ new stHazard(5,1,0f,0f,0), new stHazard(5,2,0f,0f,0), new stHazard(5,7,0.4f,0f,0), new stHazard(5,8,0.4f,0f,0) },
		new stHazard[3]{ new stHazard(1,1,0f,0f,0), new stHazard(6,6,0f,0f,0), new stHazard(6,7,0f,0f) },
		new stHazard[3]{ new stHazard(0,1,0.5f,2.4f), new stHazard(4,4,0f,0f,1), new stHazard(4,8,0f,0f,1) },
		new stHazard[5]{ new stHazard(1,2,0f,0f,0), new stHazard(1,3,0f,0f,0), new stHazard(1,4,0.2f,0f,0), new stHazard(1,5,0.2f,0f,0), new stHazard(0,8,2f,2.4f) },
		new stHazard[3]{ new stHazard(0,1,0.5f,2.4f), new stHazard(5,4,0f,0f,2), new stHazard(5,8,0f,0f,2) },
		new stHazard[5]{ new stHazard(0,0,0.25f,2.4f), new stHazard(0,2,0.5f,2.4f), new stHazard(0,4,0.75f,2.4f), new stHazard(0,6,1f,2.4f), new stHazard(0,8,1.25f,2.4f) },
		new stHazard[3]{ new stHazard(4,0,0f,0f,3), new stHazard(4,5,1f,0f,3), new stHazard(4,9,2f,0f,3) },
		new stHazard[4]{ new stHazard(0,2,1f,2.4f), new stHazard(1,6,0f,0f,0), new stHazard(1,7,0.2f,0f,0), new stHazard(1,8,0.4f,0f,0) },
		new stHazard[4]{ new stHazard(1,2,0f,0f,0), new stHazard(1,3,0f,0f,0), new stHazard(1,7,0.5f,0f,0), new stHazard(1,8,0.5f,0f,0) },
		new stHazard[3]{ new stHazard(6,0,0f,0f,0), new stHazard(6,5,0.5f,0f,0), new stHazard(6,9,0f,0f,0) }
	};

	private Transform pTransform;
	private bool pEnabled;
	/// <summary>
	/// Seconds spent in the current 1.1-unit climb step; mMove resets it to zero when the step
	/// completes.
	/// </summary>
	private float pTimeMove;
	private List<stPath> pPath;
    /// <summary>
    /// Side (0 to 3) for the next group; Start sets it to 1, and each release advances it modulo 4.
    /// </summary>
    private int pSideNum;
    /// <summary>
    /// Index of the next pPath entry to release.
    /// </summary>
    private int pPathIdx;
    /// <summary>
    /// Base height the transform climbs from; it grows by 1.1 for each completed step.
    /// </summary>
    private float pPosY;

	private void mMove()
	{
		pTimeMove += Time.deltaTime;

        // pSpeed acts as the length of one step in seconds; for example, with pSpeed 0.5 and 0.25
        // s elapsed, lTimePct is 0.5 and the offset is 0.55.
        float lTimePct = pTimeMove / clGameData.pGame.pSpeed;
        // Mathf.Lerp clamps its t to the range 0 to 1, so the offset never exceeds 1.1 even when a
        // frame overshoots.
        float lStepOffset = Mathf.Lerp(0f, 1.1f, lTimePct);
        pTransform.position = new Vector3(0, pPosY + lStepOffset, 0f);

        // When a step completes, the full 1.1 is folded into pPosY and the timer restarts from
        // zero, so time past the end of the step is dropped rather than carried over.
        if (lTimePct >= 1f)
        {
            pTimeMove = 0f;
            pPosY += lStepOffset;
        }
	}

	/// <summary>
	/// Fills pPath for normal mode: first seven entries for rows 0 to 6 in order, each from a
	/// random normal table, then every extra row in random order, giving 7 + 38 = 45 entries.
	/// </summary>
	private void mPatternMixer() 
	{
		// Seeds Unity's global generator from the clock; the unchecked cast keeps only the low 32
		// bits of the tick count.
		UnityEngine.Random.seed = (int)DateTime.Now.Ticks;
		for(int i = 0; i < cNUM_ENTRY; i++)
		{
			var lPatternNum = UnityEngine.Random.Range(0, cNUM_PATTERNS);
			pPath.Add(new stPath{pPatternIdx = lPatternNum, pEntryIdx = i});
		}

		var lPatternIndexes = new List<int>();
		for (int i = 0; i < cPATTERN_EXTRA.Length; i++) {
			lPatternIndexes.Add (i);
		}

		// lLast starts at -1, which is in no list, so the first pick is never redirected.
		var lLast = -1;
		while(lPatternIndexes.Count > 0) {
			var lIndex = UnityEngine.Random.Range (0, lPatternIndexes.Count);
			var lPattern = lPatternIndexes [lIndex];
			// If the picked row and the previous one are both in cPATTERN_EXTRA_DUPLICATES, the
			// pick is replaced by the first remaining row that is not in that list. For example, a
			// previous row of 7, a pick of 14 and remaining rows 1 and 3 give row 1. When only
			// listed rows remain, the random pick stays.
			for (int i = 0; i < cPATTERN_EXTRA_DUPLICATES.Length; i++) {
				if (lPattern == cPATTERN_EXTRA_DUPLICATES [i]) {
					for (int j = 0; j < cPATTERN_EXTRA_DUPLICATES.Length; j++) {
						if (lLast == cPATTERN_EXTRA_DUPLICATES [j]) {
							for (int k = 0; k < lPatternIndexes.Count; k++) {
								bool lIsDuplicate = false;
								for (int m = 0; m < cPATTERN_EXTRA_DUPLICATES.Length; m++) {
									if (lPatternIndexes [k] == cPATTERN_EXTRA_DUPLICATES [m]) {
										lIsDuplicate = true;
										break;
									}
								}
								if (lIsDuplicate == false) {
									lIndex = k;
									break;
								}
							}
							break;
						}
					}
					break;
				}
			}
			// The chosen index is removed afterward, so this is a draw without replacement and
			// every extra row appears exactly once.
			lLast = lPatternIndexes [lIndex]; 
			pPath.Add (new stPath { pPatternIdx = cPATTERNS.Length - 1, pEntryIdx = lPatternIndexes [lIndex] });
			lPatternIndexes.RemoveAt (lIndex);
		}
	}

	/// <summary>
	/// Turns releasing and climbing on or off. Enabling also releases one group at once, so calling
	/// this with true while already enabled releases an extra group.
	/// </summary>
	public void mEnabled(bool aEnable)
	{
		pEnabled = aEnable;
        if (pEnabled)
        {
            mRelease();
        }
	}

	/// <summary>
	/// Releases the next tutorial row on the current side; after the last row it disables itself
	/// and rewinds pPathIdx to 0, so the tutorial sequence runs only once per enable.
	/// </summary>
	public void mTutorial()
	{
        if (pEnabled == false) return;

		var lEntryNum = pPath[pPathIdx].pEntryIdx;

		// Only pEntryIdx matters here; the table is always cPATTERN_TUTORIAL.
		var lHazards = cPATTERN_TUTORIAL[lEntryNum];

		for(int i = 0; i < lHazards.Length; i++)
		{
			var lID = lHazards[i].pID;
			var lStepNum = lHazards[i].pStepNum;
			var lSpeed = lHazards[i].pSpeed;
			var lDelay = lHazards[i].pDelay;
			var lBehavior = lHazards[i].pBehavior;

			// Each hazard is tagged with the current floor plus one.
			var lFloor = clGameData.pProperties.pFloor + 1;
			// The side's step table supplies the position, and its y is replaced by the
			// dispenser's current height, so the group spawns where the dispenser has climbed to.
			var lPosition = clGameDefs.cSIDE_POSITIONS[pSideNum][lStepNum];
			lPosition.y = pTransform.position.y;

			// For each hazard the three asset-manager calls run in this order: create a trap of
			// type lID, position it, then hand it the spawn parameters.
			clGameRefs.pAssetManager.pScript.mCreateAsset((int)clGameDefs.enTypeIndex.Trap, lID);
			clGameRefs.pAssetManager.pScript.mSetAssetProperties((int)clGameDefs.enTypeIndex.Trap, lID, lPosition);
            clGameRefs.pAssetManager.pScript.mSetAssetDefaults((int)clGameDefs.enTypeIndex.Trap, lID, lPosition, Vector3.zero, lFloor, pSideNum, lStepNum, lSpeed, lDelay, lBehavior);
		}

		// Groups rotate through four sides; starting from side 1, releases go to sides 1, 2, 3, 0,
		// 1 and so on.
		pSideNum = (pSideNum + 1) % 4;
        pPathIdx++;

        if (pPathIdx >= pPath.Count)
        {
            pEnabled = false;
            pPathIdx = 0;
        }
	}

	/// <summary>
	/// Releases the next normal-mode group from whichever table the path entry names, then advances
	/// the side and the index.
	/// </summary>
	public void mNormal()
	{
        if (pEnabled == false) return;

		var lPatternNum = pPath[pPathIdx].pPatternIdx;
		var lEntryNum = pPath[pPathIdx].pEntryIdx;

		// For the first seven entries this is row i of a random normal table; for the rest it is a
		// shuffled row of the extra table.
		var lHazards = cPATTERNS[lPatternNum].pPattern[lEntryNum];

		for(int i = 0; i < lHazards.Length; i++)
		{
			var lID = lHazards[i].pID;
			var lStepNum = lHazards[i].pStepNum;
			var lSpeed = lHazards[i].pSpeed;
			var lDelay = lHazards[i].pDelay;
			var lBehavior = lHazards[i].pBehavior;

			var lFloor = clGameData.pProperties.pFloor + 1;
			var lPosition = clGameDefs.cSIDE_POSITIONS[pSideNum][lStepNum];
			lPosition.y = pTransform.position.y;
			
			clGameRefs.pAssetManager.pScript.mCreateAsset((int)clGameDefs.enTypeIndex.Trap, lID);
			clGameRefs.pAssetManager.pScript.mSetAssetProperties((int)clGameDefs.enTypeIndex.Trap, lID, lPosition);
            clGameRefs.pAssetManager.pScript.mSetAssetDefaults((int)clGameDefs.enTypeIndex.Trap, lID, lPosition, Vector3.zero, lFloor, pSideNum, lStepNum, lSpeed, lDelay, lBehavior);
		}

        pSideNum = (pSideNum + 1) % 4;
        pPathIdx++;

        //Unlimited pattern path
        if (pPathIdx >= pPath.Count) 
		{
			// A path with fewer than cPATH_EXTRA_INDEX entries has no extra part to loop over, so
			// releasing stops there.
			if (cPATH_EXTRA_INDEX > pPath.Count)
			{
				pEnabled = false;
                return;
            }

			//After pattern path it makes a LOOP in patterns 7 that are exclusive patterns
			pPathIdx = cPATH_EXTRA_INDEX;

			// Both game flags are set again each time the path wraps; for example, after entry 44
			// of 45 the index returns to 7.
			clGameData.pGame.pPatternLoop = true;
			clGameData.pGame.pPatternIncSpeed = true; 
		}
	}

	/// <summary>
	/// Chooses the release routine by game mode, and any other mode releases nothing; both routines
	/// return at once while releasing is disabled.
	/// </summary>
	public void mRelease()
	{
		switch(clGameData.pGame.pMode)
		{
		case clGameData.enGameMode.Normal:
			mNormal();
			break;
		case clGameData.enGameMode.Tutorial:
			mTutorial();
			break;
		}
	}

	/// <summary>
	/// Walks the path, treating entry i as starting at step 11 + 10·i, and returns at the first
	/// hazard whose step plus that offset reaches the player's pStepCount; for example, a step-3
	/// hazard in entry 0 maps to step 14. It changes no state and needs pPath from Start.
	/// </summary>
	public void mMissionPathAnalise()
	{
		int lStep = 11;
		for(int i = 0; i < pPath.Count; i++)
		{
			var lPatternNum = pPath[i].pPatternIdx;
			var lEntryNum = pPath[i].pEntryIdx;
			var lHazards = cPATTERNS[lPatternNum].pPattern[lEntryNum];
			for(int j = 0; j < lHazards.Length; j++)
			{
				int lHazardStep = lHazards[j].pStepNum+lStep;

				if(lHazardStep >= clGameData.pPlayer.pStepCount) return;
			}
			lStep +=10;
		}
	}

	// Use this for initialization
	void Awake () 
	{
		// Cached for the per-frame position writes in mMove and for the spawn heights used by the
		// release routines.
		pTransform = transform;
	}

	void Start()
	{
        // The base height is half the camera view height plus one; for example, a view 10 units
        // high starts the dispenser at 6.
        pPosY = (clGameRefs.pMainCamera.pScript.pViewSize.pHeight / 2f) + 1f;
        pTransform.position = new Vector3(0, pPosY, 0f);

        pPath = new List<stPath>();
		switch(clGameData.pGame.pMode)
		{
		case clGameData.enGameMode.Normal: 
			mPatternMixer(); 
			break;
		case clGameData.enGameMode.Tutorial:
			for (int i = 0; i < cPATTERN_TUTORIAL.Length; i++) 
				pPath.Add(new stPath{pPatternIdx = 0, pEntryIdx = i});
			break;
		}

        // The first group goes to side 1, and nothing is released or moved until mEnabled(true) is
        // called.
        pSideNum = 1;
        pEnabled = false;
    }

	// Update is called once per frame
	void Update () 
	{
		// Climbing waits while the game is paused or the player is not moving; pTimeMove keeps its
		// value, so the current step resumes where it stopped.
		if(pEnabled && !clGameData.pPaused)
		{
			if (!clGameData.pPlayer.pMove)
                return;

			mMove();
		}
	}
}
