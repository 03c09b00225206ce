/*
 * Registers the game-side prefabs under the resource paths that SceneBuilder.mResource creates.
 * mRegister makes them in a fixed sequence: engine, HUD, tower, stairway, 46 player cubes with
 * their shop showcases, shadow, dispenser, hazards, items, particle effects, managers and
 * playfield. Each helper creates a root, adds the game's script to it and fills that script's
 * public fields with the child transforms, renderers, colliders and clips it makes. Numbered
 * resources and materials take two-digit suffixes from mNN, so that names such as Player_07 and
 * matPlayer_07 pair up.
 */
using UnityEngine;

// The prefabs Resources.Load serves (blank art): engine, HUD, tower, stairway, players, shadow,
// dispenser, hazards, items, particles, managers and playfield.
public class PrefabsGame
{
	//--
	private const int cPRODUCT_COUNT = 46;
	private const int cSOUND_COUNT = 27;
	/// <summary>
	/// Step i of a stair has its top at 0.1·(i+1), so step 10 reaches 1.1. That is exactly
	/// cSTAIR_RISE, so each new stair continues the climb at the same 0.1 pitch. Stair s's corner
	/// sits at 1.1·(s+1), and the fourth stair tops out at 4.4.
	/// </summary>
	private const float cSTEP_RISE = 0.1f;
	private const float cSTAIR_RISE = 1.1f;
	//--


	//--
	private static string mNN(int aID)
	{
		// The "00" format pads to at least two digits: 7 gives "07", 12 gives "12" and 100 gives
		// "100".
		return aID.ToString("00");
	}
	//--


	//--
	private static void mHUD()
	{
		GameObject lRoot = SceneBuilder.mResource("HUD");
		clHUD lHUD = SceneBuilder.mAdd<clHUD>(lRoot);

		// the HUD has its own camera, as large as the main one, looking at the origin
		GameObject lCamObj = SceneBuilder.mChild(lRoot, "HUDCamera", new Vector3(0f, 0f, -50f));
		Camera lCamera = SceneBuilder.mAdd<Camera>(lCamObj);
		lCamera.orthographic = true;
		lCamera.orthographicSize = SceneBuilder.cCAMERA_SIZE;

		// clHUD puts the score's anchor past the screen's left edge and the pause button's on its right
		// edge; the text and the button sit inside them
		GameObject lScore = SceneBuilder.mChild(lRoot, "ScoreAnchor", Vector3.zero);
		lHUD.pScore = new clHUD.clEntry();
		lHUD.pScore.pTransform = lScore.transform;
		// The score text sits 1.6 right of and 0.2 below its anchor, which puts it on screen while
		// the anchor is off the left edge.
		lHUD.pScore.pValue = SceneBuilder.mText(lScore, "Score", new Vector3(1.6f, -0.2f, 0f));

		GameObject lAnchor = SceneBuilder.mChild(lRoot, "PauseAnchor", Vector3.zero);
		// The button sits 0.45 left of and 0.45 below its anchor, and its collider is 0.8 square,
		// so it lies inside the top right corner.
		GameObject lButton = SceneBuilder.mChild(lAnchor, "BtPause", new Vector3(-0.45f, -0.45f, 0f));
		SceneBuilder.mAdd<SpriteRenderer>(lButton).sprite = SceneBuilder.mSpriteAsset("BtPause");
		SceneBuilder.mAdd<BoxCollider2D>(lButton).size = new Vector2(0.8f, 0.8f);
		lHUD.pBtPause = new clHUD.clBtPause();
		lHUD.pBtPause.pTransform = lAnchor.transform;
		lHUD.pBtPause.pScript = SceneBuilder.mAdd<clButton>(lButton);
		// The HUD camera is given to the button's clButton; Host.mFindButton uses that camera to
		// project the button to the screen.
		lHUD.pBtPause.pScript.pCamera = lCamera;
	}
	//--


	//--
	// 4 stairs of 11 steps (10 straight, 1 corner) round the tower, each stair 1.1 above the one before,
	// each step's top 0.1 above the one before; a shadow under each straight step. Steps are on layer
	// Ground, with a collider under the player's line (1.8 from the centre) and the hazards' (1.6).
	private static void mStairway()
	{
		GameObject lRoot = SceneBuilder.mResource("Game/Stairway");
		clStairway lStairway = SceneBuilder.mAdd<clStairway>(lRoot);
		lStairway.pStairs = new GameObject[4];
		int lGround = LayerMask.NameToLayer("Ground");

		for (int s = 0; s < 4; s++)
		{
			GameObject lStair = SceneBuilder.mChild(lRoot, "Stair_" + s, new Vector3(0f, cSTAIR_RISE * s, 0f));
			lStairway.pStairs[s] = lStair;

			for (int i = 0; i < 11; i++)
			{
				// x and z come from the table for each stair and step. The table's y is
				// overwritten by the rise.
				Vector3 lPos = clGameDefs.cSIDE_POSITIONS[s][i];
				lPos.y = cSTEP_RISE * (i + 1);
				GameObject lStep = SceneBuilder.mChild(lStair, "Step_" + mNN(i), lPos);
				lStep.layer = lGround;
				SceneBuilder.mModel(lStep, SceneBuilder.pMatSteps, 8);

				// 0.8 across the stair, 0.3 along it (0.8 for the corner), top at the step's position
				bool lAlongZ = (s % 2) == 0;
				float lAlong = (i == 10) ? 0.8f : 0.3f;
				Vector3 lSize = lAlongZ ? new Vector3(0.8f, 1f, lAlong) : new Vector3(lAlong, 1f, 0.8f);
				// The box is 1 high and centred 0.5 down, so its top face lies at the step's
				// position and it reaches 1 below it.
				SceneBuilder.mBox(lStep, new Vector3(0f, -0.5f, 0f), lSize, false);

				if (i < 10)
				{
					// Only the ten straight steps get a shadow child, 3.36 below the step.
					SceneBuilder.mChild(lStep, "Shadow", new Vector3(0f, -3.36f, 0f));
				}
			}
		}
	}
	//--


	//--
	private static void mPlayers()
	{
		for (int i = 0; i < cPRODUCT_COUNT; i++)
		{
			// One player root per product, Player_00 to Player_45, each with the material of the
			// same number.
			GameObject lRoot = SceneBuilder.mResource("Game/Players/Player_" + mNN(i));
			lRoot.tag = "Player";
			clPlayer lPlayer = SceneBuilder.mAdd<clPlayer>(lRoot);
			SceneBuilder.mBox(lRoot, Vector3.zero, new Vector3(0.2f, 0.2f, 0.2f), true);
			// In Unity, trigger and collision messages need a Rigidbody on one of the two bodies.
			// A kinematic one lets contacts report while only scripts move the cube.
			SceneBuilder.mAdd<Rigidbody>(lRoot).isKinematic = true;
			GameObject lMesh = SceneBuilder.mChild(lRoot, "Mesh", Vector3.zero);
			SceneBuilder.mModel(lMesh, SceneBuilder.mMaterial("matPlayer_" + mNN(i)), 8);
			lPlayer.pMesh = lMesh.transform;

			// the shop's showcase cube: a mesh renderer on its root
			GameObject lShop = SceneBuilder.mResource("Game/Shop/Player_" + mNN(i));
			// The showcase cube carries its model on the root and has no Mesh child.
			SceneBuilder.mModel(lShop, SceneBuilder.mMaterial("matPlayer_" + mNN(i)), 8);
		}
	}
	//--


	//--
	// a hazard: its script on the root, the moving part "Mesh" with a collider tagged Hazard, and "Shadow"
	private static GameObject mHazard<T>(string aLetter, out T aScript, out GameObject aMesh) where T : clHazard
	{
		// Builds the shared parts of a hazard and returns its root, with the added script and the
		// Mesh child passed out. G takes the shared pMatHazardG, while every other letter takes
		// matHazard_ followed by that letter.
		GameObject lRoot = SceneBuilder.mResource("Game/Hazards/Hazard_" + aLetter);
		aScript = SceneBuilder.mAdd<T>(lRoot);
		aMesh = SceneBuilder.mChild(lRoot, "Mesh", Vector3.zero);
		SceneBuilder.mModel(aMesh, aLetter == "G" ? SceneBuilder.pMatHazardG : SceneBuilder.mMaterial("matHazard_" + aLetter), 8);
		return lRoot;
	}

	private static GameObject mHazardCollider(GameObject aParent)
	{
		// The collider is a child of the Mesh object, so it follows whatever moves the mesh. It is
		// tagged Hazard with a 0.4 box.
		GameObject lObj = SceneBuilder.mChild(aParent, "Collider", Vector3.zero);
		lObj.tag = "Hazard";
		SceneBuilder.mBox(lObj, Vector3.zero, new Vector3(0.4f, 0.4f, 0.4f), true);
		return lObj;
	}

	private static void mHazards()
	{
		GameObject lMesh;
		GameObject lRoot;

		clHazard_A lA;
		lRoot = mHazard("A", out lA, out lMesh);
		mHazardCollider(lMesh);
		lA.pMesh = lMesh.transform;
		// Of the hazards, only A gets a floor shadow with its own renderer field, and only A gets
		// a tutorial trigger.
		lA.pShadow = SceneBuilder.mChild(lRoot, "Shadow", Vector3.zero).transform;
		GameObject lFloor = SceneBuilder.mChild(lRoot, "ShadowFloor", Vector3.zero);
		lA.pShadowFloor = lFloor.transform;
		lA.pShadowRenderer = SceneBuilder.mModel(lFloor, SceneBuilder.mMaterial("matShadowFloor"), 4);
		// what the tutorial's player stops in front of
		GameObject lTrigger = SceneBuilder.mChild(lRoot, "TutorialTrigger", Vector3.zero);
		// The trigger is on layer Trigger and not tagged Hazard, so it is told apart from the
		// hazard's own collider.
		lTrigger.layer = LayerMask.NameToLayer("Trigger");
		SceneBuilder.mBox(lTrigger, Vector3.zero, new Vector3(0.4f, 0.4f, 0.4f), true);

		clHazard_B lB;
		lRoot = mHazard("B", out lB, out lMesh);
		mHazardCollider(lMesh);
		lB.pMesh = lMesh.transform;
		lB.pShadow = SceneBuilder.mChild(lRoot, "Shadow", Vector3.zero).transform;

		clHazard_D lD;
		lRoot = mHazard("D", out lD, out lMesh);
		mHazardCollider(lMesh);
		lD.pMesh = lMesh.transform;
		lD.pShadow = SceneBuilder.mChild(lRoot, "Shadow", Vector3.zero).transform;

		clHazard_E lE;
		lRoot = mHazard("E", out lE, out lMesh);
		mHazardCollider(lMesh);
		lE.pMesh = lMesh.transform;
		lE.pShadow = SceneBuilder.mChild(lRoot, "Shadow", Vector3.zero).transform;

		clHazard_F lF;
		lRoot = mHazard("F", out lF, out lMesh);
		mHazardCollider(lMesh);
		// F gets no shadow child.
		lF.pMesh = lMesh.transform;

		// C and G: rising spikes, a mesh of 48 vertices (the code lifts up to index 42) and a switched collider
		foreach (string lLetter in new string[] { "C", "G" })
		{
			clHazard_C lC;
			// C and G both use the clHazard_C script and differ in material only. The model's mesh
			// is then replaced by the 48-vertex spikes mesh.
			lRoot = mHazard(lLetter, out lC, out lMesh);
			lMesh.GetComponent<MeshFilter>().mesh = SceneBuilder.mMesh("Spikes", 48);
			lC.pMesh = lMesh.GetComponent<MeshFilter>();
			// pCollider takes the BoxCollider from the child that mHazardCollider returns.
			lC.pCollider = mHazardCollider(lMesh).GetComponent<BoxCollider>();
		}
	}
	//--


	//--
	// A coin (clItem_A) and three gems (clItem_B); the trigger tagged Item on the root
	private static void mItems()
	{
		string[] lLetters = new string[] { "A", "B", "C", "D" };

		for (int i = 0; i < lLetters.Length; i++)
		{
			// Items A to D each have a trigger box of 0.3 on a root tagged Item, and a Mesh child
			// with the material of the same letter.
			GameObject lRoot = SceneBuilder.mResource("Game/Items/Item_" + lLetters[i]);
			lRoot.tag = "Item";
			SceneBuilder.mBox(lRoot, Vector3.zero, new Vector3(0.3f, 0.3f, 0.3f), true);
			GameObject lMesh = SceneBuilder.mChild(lRoot, "Mesh", Vector3.zero);
			SceneBuilder.mModel(lMesh, SceneBuilder.mMaterial("matItem_" + lLetters[i]), 8);

			// Index 0 (A) alone gets clItem_A. B, C and D get clItem_B, which is handed the mesh
			// transform.
			if (i == 0)
			{
				SceneBuilder.mAdd<clItem_A>(lRoot);
			}
			else
			{
				SceneBuilder.mAdd<clItem_B>(lRoot).pMesh = lMesh.transform;
			}
		}
	}
	//--


	//--
	private static void mParticles()
	{
		foreach (string lName in new string[] { "PlayerExplode", "Hazard_A_Explode", "Item_A_Explode", "MenuRewardCollect" })
		{
			GameObject lRoot = SceneBuilder.mResource("Particles/PAR_" + lName);
			// Each effect gets an empty particles array rather than null.
			SceneBuilder.mAdd<clAutoDestructParticleSystem>(lRoot).particles = new clParticleData[0];
		}
	}
	//--


	//--
	private static void mManagers()
	{
		SceneBuilder.mAdd<clProfileManager>(SceneBuilder.mResource("Managers/ProfileManager"));
		SceneBuilder.mAdd<clAdManager>(SceneBuilder.mResource("Managers/AdManager"));
		SceneBuilder.mAdd<clIAPManager>(SceneBuilder.mResource("Managers/IAPManager"));
		SceneBuilder.mAdd<clAssetManager>(SceneBuilder.mResource("Managers/AssetManager"));
		SceneBuilder.mAdd<clGameManager>(SceneBuilder.mResource("Managers/GameManager"));

		clSoundManager lSound = SceneBuilder.mAdd<clSoundManager>(SceneBuilder.mResource("Managers/SoundManager"));
		lSound.pSounds = new AudioClip[cSOUND_COUNT];
		// 27 clips named Sound_00 to Sound_26, each 22050 samples at 44100 Hz in mono, which is
		// half a second.
		for (int i = 0; i < cSOUND_COUNT; i++)
		{
			lSound.pSounds[i] = AudioClip.Create("Sound_" + mNN(i), 22050, 1, 44100, false);
		}
		// Two looping-length music clips, default first and game second, each 44100·60 samples in
		// stereo (60 s), created as streamed.
		lSound.pMusics = new AudioClip[]
		{
			AudioClip.Create(clGameDefs.cMUSIC_NAME_DEFAULT, 44100 * 60, 2, 44100, true),
			AudioClip.Create(clGameDefs.cMUSIC_NAME_GAME, 44100 * 60, 2, 44100, true)
		};

		GameObject lPlayfield = SceneBuilder.mResource("Playfield");
		// Nine empty children, one for each folder field of clPlayfield.clTransform, all placed at
		// the playfield's origin.
		clPlayfield.clTransform lFolder = new clPlayfield.clTransform();
		lFolder.pPlayers = SceneBuilder.mChild(lPlayfield, "Players", Vector3.zero).transform;
		lFolder.pPlatforms = SceneBuilder.mChild(lPlayfield, "Platforms", Vector3.zero).transform;
		lFolder.pItems = SceneBuilder.mChild(lPlayfield, "Items", Vector3.zero).transform;
		lFolder.pBarriers = SceneBuilder.mChild(lPlayfield, "Barriers", Vector3.zero).transform;
		lFolder.pHazards = SceneBuilder.mChild(lPlayfield, "Hazards", Vector3.zero).transform;
		lFolder.pEnemies = SceneBuilder.mChild(lPlayfield, "Enemies", Vector3.zero).transform;
		lFolder.pProps = SceneBuilder.mChild(lPlayfield, "Props", Vector3.zero).transform;
		lFolder.pProjectiles = SceneBuilder.mChild(lPlayfield, "Projectiles", Vector3.zero).transform;
		lFolder.pParticles = SceneBuilder.mChild(lPlayfield, "Particles", Vector3.zero).transform;
		SceneBuilder.mAdd<clPlayfield>(lPlayfield).pFolder = lFolder;
	}
	//--


	//--
	public static void mRegister()
	{
		SceneBuilder.mAdd<clEngine>(SceneBuilder.mResource("Engine"));
		mHUD();

		GameObject lTower = SceneBuilder.mResource("Game/Tower");
		// The tower carries its model and clTower on its root and has no children.
		SceneBuilder.mModel(lTower, SceneBuilder.pMatTower, 8);
		SceneBuilder.mAdd<clTower>(lTower);

		mStairway();
		mPlayers();

		GameObject lShadow = SceneBuilder.mResource("Game/Shadow");
		SceneBuilder.mModel(lShadow, SceneBuilder.mMaterial("matShadow"), 8);
		// pMeshFilter is read back from the root after mModel, which put the MeshFilter there.
		SceneBuilder.mAdd<clShadow>(lShadow).pMeshFilter = lShadow.GetComponent<MeshFilter>();

		SceneBuilder.mAdd<clDispenser>(SceneBuilder.mResource("Game/Dispenser"));
		mHazards();
		mItems();
		mParticles();
		mManagers();
	}
	//--
}
