using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Base of the tests: each test gets its own data folder and launches the example's scene on it,
// as the start command does; what the stand-ins print is kept in pOut.
public abstract class GameTest : IDisposable
{
	protected readonly string pData = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	protected StringWriter pOut;
	protected Host pHost;

	protected GameTest()
	{
		mLaunch();
	}

	// launches (or relaunches) the game on the test's data folder and waits for the main menu
	protected void mLaunch()
	{
		pOut = new StringWriter();
		EngineHost.Out = pOut;
		pHost = new Host(pData);
		pHost.Wait(3);
	}

	// runs the commands a user would type; returns what they printed
	protected string mRun(params string[] aCommands)
	{
		string lPrinted = string.Empty;
		foreach (string lCommand in aCommands)
			lPrinted += pHost.Command(lCommand);
		return lPrinted;
	}

	protected int mMenu()
	{
		return clMenuManager.GetInstance().activeSubMenuIndex;
	}

	public void Dispose()
	{
		EngineHost.Out = Console.Out;
		try { Directory.Delete(pData, true); } catch (IOException) { }
	}
}
