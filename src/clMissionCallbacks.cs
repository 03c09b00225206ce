/*
 * Evaluation callbacks of the mission table (clMissionDefs.EvalFunction) plus the run hooks they
 * need. clMissionSystem.NotifyMissionEvent calls a mission's callback for every event of its type
 * while the mission is open; the callback advances missionSlots[slot].executedAmount in place and
 * answers 1 when the target is reached, 0 when not yet, and -1 when the event is not its concern.
 * Slot index equals mission id.
 */
using UnityEngine;

public static class clMissionCallbacks
{
	/// <summary>
	/// Set when the player stops during the current floor; cleared as each floor (and run) starts.
	/// </summary>
	private static bool pPlayerStopped;

	//--------------------------------------------------------------
	private static int mAdvance(int aSlotID, int aAmount)
	{
		clMissionSystem.missionSlots[aSlotID].executedAmount += aAmount;

		if (clMissionSystem.missionSlots[aSlotID].executedAmount >= mGetDefinition(aSlotID).targetAmount)
		{
			return clMissionDefs.MISSION_RESULT_COMPLETED;
		}
		return clMissionDefs.MISSION_RESULT_NOT_COMPLETED;
	}

	private static clMissionDefs.stMissionDefinition mGetDefinition(int aSlotID)
	{
		return clMissionDefs.missionDefinitions[clMissionSystem.missionSlots[aSlotID].missionID];
	}

	//--------------------------------------------------------------
	// Counts paramCount: one per orb, stop, fall, theme, share, unlock or game, and the number of
	// missions completed in a frame for the "complete N missions" rows.
	public static int MCB_Execute_X_Times(int aEventName, int aParamCount, Object aParamData, int aSlotID)
	{
		return mAdvance(aSlotID, aParamCount);
	}

	//--------------------------------------------------------------
	// paramCount is the collected item's id; only the gem the row asks for counts.
	public static int MCB_Get_X_Collectables(int aEventName, int aParamCount, Object aParamData, int aSlotID)
	{
		if (aParamCount != mGetDefinition(aSlotID).specialGameItemRequest)
		{
			return clMissionDefs.MISSION_RESULT_NOT_RELEVANT;
		}
		return mAdvance(aSlotID, 1);
	}

	//--------------------------------------------------------------
	// Score rows count a run that scored at least targetSubType; hazard rows count the hazard
	// whose id is targetSubType.
	public static int MCB_Execute_X_Times_Subtype(int aEventName, int aParamCount, Object aParamData, int aSlotID)
	{
		int lSubType = mGetDefinition(aSlotID).targetSubType;
		bool lCounts = (aEventName == clMissionDefs.MISSION_EVENT_SCORE) ? aParamCount >= lSubType : aParamCount == lSubType;

		if (!lCounts)
		{
			return clMissionDefs.MISSION_RESULT_NOT_RELEVANT;
		}
		return mAdvance(aSlotID, 1);
	}

	//--------------------------------------------------------------
	// Counts only with the cube the row names selected, and at least targetSubType (points for
	// the score rows, 0 for the run-start rows).
	public static int MCB_Execute_X_Times_With_Character(int aEventName, int aParamCount, Object aParamData, int aSlotID)
	{
		clMissionDefs.stMissionDefinition lDefinition = mGetDefinition(aSlotID);

		if (clGameData.pPlayer.pID != lDefinition.specialGameItemRequest || aParamCount < lDefinition.targetSubType)
		{
			return clMissionDefs.MISSION_RESULT_NOT_RELEVANT;
		}
		return mAdvance(aSlotID, 1);
	}

	//--------------------------------------------------------------
	// Counts consecutive floors completed without a stop; a floor with a stop starts the count
	// again.
	public static int MCB_Execute_X_Times_No_Stopping(int aEventName, int aParamCount, Object aParamData, int aSlotID)
	{
		if (pPlayerStopped)
		{
			clMissionSystem.missionSlots[aSlotID].executedAmount = 0;
			return clMissionDefs.MISSION_RESULT_NOT_COMPLETED;
		}
		return mAdvance(aSlotID, 1);
	}

	//--------------------------------------------------------------
	public static void NotifyPlayerStop()
	{
		pPlayerStopped = true;
	}

	public static void NotifyPlayerFloor()
	{
		pPlayerStopped = false;
	}

	//--------------------------------------------------------------
	// True while an open "collect gems" mission still wants gems of this type.
	public static bool CanSpawnGemOfType(int aGemType)
	{
		if (clMissionSystem.disableSystem)
		{
			return false;
		}

		for (int i = 0; i < clMissionDefs.MISSION_COUNT; i++)
		{
			if (clMissionSystem.missionSlots[i].slotActive == 0 || clMissionSystem.missionSlots[i].missionDone == 1)
			{
				continue;
			}

			clMissionDefs.stMissionDefinition lDefinition = mGetDefinition(i);
			if (lDefinition.missionEvent == clMissionDefs.MISSION_EVENT_GOT_COLLECTABLE && lDefinition.specialGameItemRequest == aGemType)
			{
				return true;
			}
		}
		return false;
	}
}
