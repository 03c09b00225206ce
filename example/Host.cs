/*
 * Runs the game without a player: the constructor resets EngineHost, points it at a data folder,
 * builds the scene and steps one frame. After that, each Command call splits a typed line into a
 * verb and an argument and turns it into touches, GUI clicks, focus messages, online or ad
 * switches, a wait, or a state report. Every simulated input moves time forward only through
 * EngineHost.Step in fixed 1/60 s frames, so a script of commands always replays the same way. The
 * one shared state is pHolding, which models a single finger: tap and swipe lift a held finger
 * first, and hold and release act only when the flag changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

// Plays Unity's part: builds the scene (SceneBuilder), runs the frame loop at 60 frames a second and
// turns the commands a user types into touches, GUI clicks and device settings.
public class Host
{
	//--
	private const float cFRAME = 1f / 60f;
	/// <summary>
	/// Both points are screen pixels, the same space as the points mFindButton gets from
	/// WorldToScreenPoint, because all of them go to EngineHost.TouchDown.
	/// </summary>
	private static readonly Vector2 cPLAY_AREA = new Vector2(384f, 300f);		// hits no menu button
	/// <summary>
	/// The swipe's start, and the reference point mFindButton measures from when several objects
	/// match one name.
	/// </summary>
	private static readonly Vector2 cMIDDLE = new Vector2(384f, 512f);
	//--

	//--
	private bool pHolding;		// a finger rests on the play area (hold)
	//--


	//--
	public Host(string aDataPath)
	{
		// The writer is saved before Reset and put back afterwards, falling back to Console.Out
		// when none was set, so a writer chosen before construction is kept.
		TextWriter lOut = EngineHost.Out;
		EngineHost.Reset();
		EngineHost.Out = lOut ?? Console.Out;

		// CreateDirectory does nothing when the folder already exists, so reusing a data path
		// keeps the files saved there.
		Directory.CreateDirectory(aDataPath);
		EngineHost.DataPath = aDataPath;

		SceneBuilder.mBuild();
		// One frame is stepped, so the built scene has run once before the first command arrives.
		EngineHost.Step(cFRAME);
	}
	//--


	//--
	public void Wait(float aSeconds)
	{
		// The time is rounded to whole frames: 0.5 gives 30 frames and 0.005 gives 0. A negative
		// time gives a negative count, and the loop then does not run.
		int lFrames = (int)Math.Round(aSeconds * 60f);

		for (int i = 0; i < lFrames; i++)
		{
			EngineHost.Step(cFRAME);
		}
	}
	//--


	//--
	// runs one command; returns what it prints (the game's own output goes to EngineHost.Out as it happens)
	public string Command(string aLine)
	{
		// The verb ends at the first space and the trimmed rest is the argument: "wait  1.5" gives
		// "wait" and "1.5", and "state" gives an empty argument. Verbs are case-sensitive.
		string lLine = aLine.Trim();
		int lSpace = lLine.IndexOf(' ');
		string lVerb = lSpace < 0 ? lLine : lLine.Substring(0, lSpace);
		string lArg = lSpace < 0 ? string.Empty : lLine.Substring(lSpace + 1).Trim();
		float lValue;

		switch (lVerb)
		{
			case "":
			case "quit":
				return string.Empty;

			case "wait":
				// Parsing uses the invariant culture, so "1.5" reads the same on any machine
				// locale. An argument that does not parse breaks out to the "unknown" reply.
				if (!float.TryParse(lArg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out lValue))
					break;
				Wait(lValue);
				return string.Empty;

			case "hold":
				// A second hold sends no second TouchDown. No frame is stepped here, so the touch
				// takes effect during the next command that steps.
				if (!pHolding)
					EngineHost.TouchDown(cPLAY_AREA);
				pHolding = true;
				return string.Empty;

			case "release":
				if (pHolding)
					mLift();
				return string.Empty;

			case "tap":
				return mTap(lArg);

			case "swipe":
				if (!float.TryParse(lArg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out lValue))
					break;
				mSwipe(lValue);
				return string.Empty;

			case "gui":
				EngineHost.QueueGuiClick(lArg);
				// One frame is stepped right after queuing, so the click lands in that frame and
				// does not wait for a later command that steps.
				EngineHost.Step(cFRAME);
				return string.Empty;

			case "focus":
				// Only the exact words "on" and "off" are accepted. Anything else falls through to
				// the "unknown" reply.
				if (lArg != "on" && lArg != "off")
					break;
				EngineHost.SendMessageToAll("OnApplicationFocus", lArg == "on");
				EngineHost.Step(cFRAME);
				return string.Empty;

			case "online":
				if (lArg != "on" && lArg != "off")
					break;
				// Online and ads only set flags and step no frame. The change shows once the game
				// next runs.
				EngineHost.Online = (lArg == "on");
				return string.Empty;

			case "ads":
				if (lArg != "on" && lArg != "off")
					break;
				EngineHost.AdsFill = (lArg == "on");
				return string.Empty;

			case "state":
				return State();
		}

		// The reply echoes the raw, untrimmed line.
		return "unknown: " + aLine + "\n";
	}
	//--


	//--
	// lifts the finger over the frame its touch ends in and a frame with no touch, as a user would;
	// one finger: a held one is lifted before a tap or a swipe
	private void mLift()
	{
		EngineHost.TouchUp();
		EngineHost.Step(cFRAME);
		EngineHost.Step(cFRAME);
		// Clearing the flag here also suits tap and swipe, which call mLift to end their own touch
		// even when no hold was active.
		pHolding = false;
	}

	// a touch and a lift over two frames on the button, then a frame for what it starts
	private string mTap(string aName)
	{
		Vector2 lPoint;

		if (pHolding)
			mLift();
		// The held finger is lifted before the search, so a tap on a missing button still ends a
		// hold.
		if (!mFindButton(aName, out lPoint))
			return "no button: " + aName + "\n";

		// A tap takes three frames in all: the frame with the finger down, the frame the touch
		// ends, and a frame with no touch.
		EngineHost.TouchDown(lPoint);
		EngineHost.Step(cFRAME);
		mLift();
		return string.Empty;
	}

	// menu buttons by notification or object name, HUD buttons (clButton) by object name; of several,
	// the enabled one on screen nearest the middle
	private bool mFindButton(string aName, out Vector2 aPoint)
	{
		aPoint = Vector2.zero;
		// lBest stays at MaxValue when nothing qualifies. The method then returns false with
		// aPoint left at zero.
		float lBest = float.MaxValue;

		foreach (GameObject lObj in EngineHost.AllSceneObjects())
		{
			if (lObj == null || !lObj.activeInHierarchy)
				continue;

			Camera lCamera = null;
			bool lEnabled = true;
			clMenuTouchComponent lTouch = lObj.GetComponent<clMenuTouchComponent>();
			clButton lButton = lObj.GetComponent<clButton>();

			// A menu touch component matches by its notification or by its object name, and uses
			// the main camera or the menu manager's camera. A clButton matches by object name only
			// and uses its own camera.
			if (lTouch != null && (lTouch.touchUpNotification == aName || lObj.name == aName))
			{
				lCamera = lTouch.useGameCamera ? Camera.main : clMenuManager.GetInstance().pMenuCameraObject;
				lEnabled = lTouch.isInputEnabled;
			}
			else if (lButton != null && lObj.name == aName)
			{
				lCamera = lButton.pCamera;
			}

			// Objects that match neither kind get no camera and are skipped.
			if (lCamera == null)
				continue;

			Vector3 lScreen = lCamera.WorldToScreenPoint(lObj.transform.position);
			// Points projected outside the screen are skipped, so a button moved off screen is
			// never picked.
			if (lScreen.x < 0f || lScreen.x > Screen.width || lScreen.y < 0f || lScreen.y > Screen.height)
				continue;

			// A disabled button gets 100000 px added, so any enabled match on screen wins. For
			// example, an enabled button 300 px from the middle beats a disabled one 10 px away,
			// which scores 100010. A disabled button is still picked when it is the only match.
			float lDistance = (new Vector2(lScreen.x, lScreen.y) - cMIDDLE).magnitude + (lEnabled ? 0f : 100000f);
			if (lDistance < lBest)
			{
				lBest = lDistance;
				// Only the screen x and y are kept; the depth in z is dropped.
				aPoint = new Vector2(lScreen.x, lScreen.y);
			}
		}

		return lBest < float.MaxValue;
	}
	//--


	//--
	private void mSwipe(float aPixels)
	{
		if (pHolding)
			mLift();
		// The swipe touches the middle, then moves in 6 equal horizontal steps, one per frame, and
		// lifts: "swipe -300" moves 50 px left each frame and ends at (84, 512). Counting the
		// lift, that is 9 frames.
		EngineHost.TouchDown(cMIDDLE);
		EngineHost.Step(cFRAME);

		for (int i = 1; i <= 6; i++)
		{
			EngineHost.TouchMove(cMIDDLE + new Vector2(aPixels * i / 6f, 0f));
			EngineHost.Step(cFRAME);
		}

		mLift();
	}
	//--


	//--
	private static string mText(object aTarget, string aField)
	{
		// GetField with no flags finds only public fields. A missing field, or one that is not a
		// TextMesh, gives an empty string, and newlines become spaces so each popup stays on one
		// output line.
		FieldInfo lField = aTarget.GetType().GetField(aField);
		TextMesh lText = (lField == null) ? null : lField.GetValue(aTarget) as TextMesh;
		return (lText == null) ? string.Empty : lText.text.Replace('\n', ' ');
	}

	private static string mOnOff(bool aOn)
	{
		return aOn ? "on" : "off";
	}

	public string State()
	{
		StringBuilder lOut = new StringBuilder();
		clMenuManager lMenus = clMenuManager.GetInstance();
		clProfileManager lProfile = clGameRefs.pProfileManager;
		clThemeManager lThemes = clThemeManager.GetInstance();

		//-- menu and popups
		string lMenu = "-1";
		// The menu line reads "-1" when there is no manager or no active index. Otherwise it shows
		// the index and the concrete type name of the clSubMenu component on the prefab at that
		// index.
		if (lMenus != null && lMenus.activeSubMenuIndex >= 0)
		{
			lMenu = lMenus.activeSubMenuIndex + " " + lMenus.subMenuPrefabs[lMenus.activeSubMenuIndex].GetComponent<clSubMenu>().GetType().Name;
		}
		lOut.Append("menu: ").Append(lMenu).Append('\n');

		List<string> lPopups = new List<string>();
		foreach (GameObject lObj in EngineHost.AllSceneObjects())
		{
			clPopup lPopup = (lObj != null && lObj.activeInHierarchy) ? lObj.GetComponent<clPopup>() : null;
			// Only active popups whose managerRef is set are listed. "none" is added when there
			// are none, so at least one popup line always appears.
			if (lPopup != null && lPopup.managerRef != null)
			{
				lPopups.Add(lPopup.popupType + " | " + mText(lPopup, "caption") + " | " + mText(lPopup, "message"));
			}
		}
		if (lPopups.Count == 0)
			lPopups.Add("none");
		foreach (string lPopup in lPopups)
			lOut.Append("popup: ").Append(lPopup).Append('\n');

		//-- the run
		lOut.Append("mode: ").Append(clGameData.pGame.pMode).Append('\n');
		lOut.Append("running: ").Append(clGameData.pGame.pRunning ? "yes" : "no").Append('\n');
		lOut.Append("paused: ").Append(clGameData.pPaused ? "yes" : "no").Append('\n');
		string lScore = "-";
		// The score is the text the HUD shows, or "-" when the HUD or its script is missing.
		if (clGameRefs.pHUD != null && clGameRefs.pHUD.pScript != null)
			lScore = clGameRefs.pHUD.pScript.pScore.pValue.text;
		lOut.Append("score: ").Append(lScore).Append('\n');
		lOut.Append("floor: ").Append(clGameData.pProperties.pFloor).Append('\n');

		//-- the profile
		if (lProfile != null)
		{
			int lOwned = 0;
			// Counts the products, out of cNUMBER_PRODUCTS, whose purchase state is true.
			for (int i = 0; i < clGameDefs.cNUMBER_PRODUCTS; i++)
			{
				if (lProfile.mGetShopPurchaseState(i))
					lOwned++;
			}
			lOut.Append("tokens: ").Append(lProfile.mGetShopTokens()).Append('\n');
			lOut.Append("best: ").Append(lProfile.mGetScoreBest()).Append('\n');
			lOut.Append("cube: ").Append(lProfile.mGetShopIndex()).Append('\n');
			lOut.Append("owned: ").Append(lOwned).Append('\n');
		}

		// The theme, sound and music lines are left out when their managers are missing, so the
		// number of lines in the report can vary.
		if (lThemes != null)
			lOut.Append("theme: ").Append(lThemes.currentTheme).Append(' ').Append(lThemes.GetMode()).Append('\n');

		if (clGameRefs.pSoundManager != null)
		{
			lOut.Append("sound: ").Append(mOnOff(clGameRefs.pSoundManager.mGetSoundCapabilities())).Append('\n');
			lOut.Append("music: ").Append(mOnOff(clGameRefs.pSoundManager.mGetMusicCapabilities())).Append('\n');
		}

		lOut.Append("missions: ").Append(clMissionSystem.GetMissionsAcomplishedCount()).Append('\n');
		lOut.Append("language: ").Append(clGameData.pLocalization.pLanguageIdx).Append('\n');

		lOut.Append("banner: ").Append(Heyzap.HZBannerAd.Showing ? "shown" : "hidden").Append('\n');

		return lOut.ToString();
	}
	//--
}
