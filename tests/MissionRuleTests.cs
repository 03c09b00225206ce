/*
 * Exercises the mission system both from real play and from direct calls. S reads a slot from
 * clMissionSystem.missionSlots, and N posts an event id with a parameter to NotifyMissionEvent and
 * returns its result. The tests expect 1 from the call that completes a mission. Some slots count
 * within one run and are cleared by ResetMissionSlotsForNewRun; others count over time. mLaunch
 * starts the game again from the saved files, so per-run counts read back as 0 while over-time
 * counts and completions survive. The callbacks decide which gem types may spawn and how stops
 * break a floor count.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Missions advance and complete from play, are saved to ms.dat and read back; the callbacks' rules.
// Slots equal rows of clMissionDefs.missionDefinitions (e.g. 0 "100 orbs", 4 "5 orbs in a run", 43 "play 10 times").
public class MissionRuleTests : GameTest
{
	static clMissionDefs.stMissionData S(int aSlot) { return clMissionSystem.missionSlots[aSlot]; }
	/// <summary>
	/// The result is passed on unchanged, so a test can assert 1 on the exact call that completes a
	/// mission.
	/// </summary>
	static int N(int aEvent, int aParam) { return clMissionSystem.NotifyMissionEvent(aEvent, aParam); }

	[Fact]
	public void RunsAdvanceAndCompleteMissionsThatASecondLaunchReadsBack()
	{
		// A fresh profile starts in the tutorial; NTF_GO_GAME_BTN leaves it for the counted run.
		mRun("tap NTF_BTN_PLAY", "wait 2", "tap NTF_GO_GAME_BTN", "wait 2");
		// 27 hops give the 25 stops slot 40 needs, with two to spare.
		for (int i = 0; i < 27; i++)
			mRun("hold", "wait 0.1", "release", "wait 0.1");              // short hops: a stop each
		Assert.Equal(1, S(40).missionDone);                               // "stop 25 times in a run"
		// Held with no release, the run ends on its own; polling in half-second steps gives up
		// after 20 s.
		mRun("hold");
		for (int i = 0; i < 40 && mMenu() != 2; i++)
			mRun("wait 0.5");
		mRun("wait 1.5");
		Assert.Equal(2, mMenu());
		int lStops = S(42).executedAmount, lCoins = clGameData.pProperties.pTokens;
		Assert.True(lStops >= 25 && lCoins > 0);
		// After a single run, the per-run stop count (41) and the over-time one (42) agree, and
		// the profile's pStatus mirrors slot 42.
		Assert.Equal(lStops, S(41).executedAmount);
		Assert.Equal(lStops, clMissionSystem.pProfilesMissionData.pStatus[42].pExecutedAmount);
		Assert.Equal(lCoins, S(0).executedAmount);                        // orbs over time
		Assert.Equal(lCoins, S(4).executedAmount);                        // orbs in one run
		Assert.Equal(2, S(43).executedAmount);                            // tutorial start + run start

		mRun("tap NTF_SOCIAL_SHARE_BEST_NEW", "tap NTF_SOCIAL_SHARE_DEFAULT", "wait 1");   // the one shown
		Assert.Equal(1, S(39).missionDone);
		int lDone = clMissionSystem.GetMissionsAcomplishedCount();        // saved: stop, share and what the run scored
		Assert.Equal(lDone, S(19).executedAmount);                        // "complete 10 missions"

		// Everything checked after this was read back from disk.
		mLaunch();
		Assert.True(File.Exists(Path.Combine(pData, "ms.dat")));
		Assert.Equal(lDone, clMissionSystem.GetMissionsAcomplishedCount());
		// Completed missions come back inactive.
		Assert.Equal(0, S(40).slotActive);
		Assert.Equal(0, S(39).slotActive);
		Assert.Equal(lStops, S(42).executedAmount);
		Assert.Equal(lCoins, S(0).executedAmount);
		Assert.Equal(2, S(43).executedAmount);
		Assert.Equal(lDone, S(19).executedAmount);
		// Per-run slots 41 and 4 start again at 0, while over-time slots keep their counts.
		Assert.Equal(0, S(41).executedAmount);
		Assert.Equal(0, S(4).executedAmount);
	}

	[Fact]
	public void ExecuteXTimesAddsTheCountPerRunOrOverTime()
	{
		// Slot 4 wants 5 orbs in one run, so the first four calls return 0 and the fifth completes
		// it.
		for (int i = 0; i < 4; i++)
			Assert.Equal(0, N(0, 1));
		Assert.Equal(1, N(0, 1));
		Assert.Equal(1, S(4).missionDone);
		// Slot 5 keeps counting the same orbs after slot 4 is done.
		Assert.Equal(5, S(5).executedAmount);
		// A new run clears per-run slot 5 but leaves over-time slot 0 at 5.
		clMissionSystem.ResetMissionSlotsForNewRun();
		Assert.Equal(0, S(5).executedAmount);
		Assert.Equal(5, S(0).executedAmount);

		// The parameter is added to the count: 9 and then 41 make the 50 that slot 21 asks for.
		Assert.Equal(0, N(3, 9));
		Assert.Equal(1, N(3, 41));                                        // all 50 others done
		Assert.Equal(1, S(21).missionDone);
		Assert.Equal(1, N(4, 45));                                        // every cube but the first
		Assert.Equal(1, S(24).missionDone);
	}

	[Fact]
	public void SubtypeCountsAScoreAtLeastItAndOnlyItsOwnHazard()
	{
		// A score of 19 reaches no subtype row, so nothing counts and the call returns -1.
		Assert.Equal(-1, N(2, 19));
		Assert.Equal(0, S(10).executedAmount);
		// A score of 30 meets the values of slots 10 and 11 but not slot 12.
		Assert.Equal(1, N(2, 30));
		Assert.Equal(1, S(10).missionDone);
		Assert.Equal(1, S(11).missionDone);
		Assert.Equal(0, S(12).missionDone);
		// Slot 14 advances by one for the event, not by the score.
		Assert.Equal(1, S(14).executedAmount);

		N(5, 6);                                                          // hit spikes
		Assert.Equal(1, S(32).executedAmount);
		// Slot 28 watches a different hazard, so the spikes leave it at 0.
		Assert.Equal(0, S(28).executedAmount);
		N(11, 3);                                                         // passed a ball
		Assert.Equal(1, S(33).executedAmount);
		Assert.Equal(0, S(37).executedAmount);
	}

	[Fact]
	public void WithCharacterCountsOnlyTheRowsCube()
	{
		// pPlayer.pID is the cube in play; event 8 completes slot 25, tied to cube 28, but not
		// slot 26.
		clGameData.pPlayer.pID = 28;
		Assert.Equal(1, N(8, 0));
		Assert.Equal(1, S(25).missionDone);
		Assert.Equal(0, S(26).missionDone);

		clGameData.pPlayer.pID = 37;
		// With cube 37, a score of 29 is short of slot 16's value, and 30 meets it.
		N(2, 29);
		Assert.Equal(0, S(16).executedAmount);
		N(2, 30);
		Assert.Equal(1, S(16).missionDone);
		Assert.Equal(0, S(17).missionDone);
	}

	[Fact]
	public void NoStoppingRestartsTheFloorCountAfterAStop()
	{
		// A floor reached and a stop are told to the callbacks between event 10 calls; the stop
		// breaks the run of floors.
		clMissionCallbacks.NotifyPlayerFloor();
		N(10, 1); clMissionCallbacks.NotifyPlayerFloor();
		N(10, 2); clMissionCallbacks.NotifyPlayerStop();
		N(10, 3); clMissionCallbacks.NotifyPlayerFloor();
		// Counting restarted at the stop, so slot 47 holds nothing yet.
		Assert.Equal(0, S(47).executedAmount);
		N(10, 4); clMissionCallbacks.NotifyPlayerFloor();
		N(10, 5); clMissionCallbacks.NotifyPlayerFloor();
		// After enough floors with no stop, the event completes the mission.
		Assert.Equal(1, N(10, 6));
	}

	[Fact]
	public void GemsSpawnWhileAnOpenMissionWantsThem()
	{
		// Type 1 can spawn while slot 7, which wants it, is open.
		Assert.True(clMissionCallbacks.CanSpawnGemOfType(1));
		N(1, 0);                                                          // a coin is no gem
		Assert.Equal(0, S(7).executedAmount);
		for (int i = 0; i < 15; i++)
			N(1, 1);
		Assert.Equal(1, S(7).missionDone);
		Assert.Equal(0, S(8).executedAmount);
		// Once slot 7 is done, type 1 is no longer wanted, while type 2 still is.
		Assert.False(clMissionCallbacks.CanSpawnGemOfType(1));
		Assert.True(clMissionCallbacks.CanSpawnGemOfType(2));
		// Switched off, the system wants no gem; it is switched back on afterwards so it stays
		// active.
		clMissionSystem.SetMissionSystemActive(false);
		Assert.False(clMissionCallbacks.CanSpawnGemOfType(2));
		clMissionSystem.SetMissionSystemActive(true);
	}
}
