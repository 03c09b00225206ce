using UnityEngine;

// Builds, with blank placeholders for the art, what the editor's scene holds: one prefab "Scene" with
// every scene object as its child, instantiated once so that the inspector fields are set before Awake
// (as in Unity). The prefabs that Resources.Load serves are registered by PrefabsGame; the menu and
// popup prefabs the scene refers to come from PrefabsMenus. Also holds the small helpers both use.
public class SceneBuilder
{
	//--
	public const float cCAMERA_SIZE = 5f;					// orthographic size of the game, HUD and menu cameras
	public const int cTHEME_COUNT = 30;
	//--

	//-- art shared by the scene and the prefabs (assets, so references to them are kept)
	public static Material pMatTower;
	public static Material pMatSteps;
	public static Material pMatHazardG;
	public static Material pMatCameraQuad;
	//--


	//-- helpers
	public static GameObject mPrefab(string aName)
	{
		return EngineHost.CreatePrefab(aName);
	}

	public static GameObject mResource(string aPath)
	{
		GameObject lObj = EngineHost.CreatePrefab(aPath.Substring(aPath.LastIndexOf('/') + 1));
		EngineHost.RegisterResource(aPath, lObj);
		return lObj;
	}

	public static GameObject mChild(GameObject aParent, string aName, Vector3 aLocalPos)
	{
		GameObject lObj = new GameObject(aName);
		lObj.transform.parent = aParent.transform;
		lObj.transform.localPosition = aLocalPos;
		lObj.transform.localRotation = Quaternion.identity;
		lObj.transform.localScale = Vector3.one;
		return lObj;
	}

	public static T mAdd<T>(GameObject aObj) where T : Component
	{
		return aObj.AddComponent<T>();
	}

	public static T mChildWith<T>(GameObject aParent, string aName, Vector3 aLocalPos) where T : Component
	{
		return mChild(aParent, aName, aLocalPos).AddComponent<T>();
	}

	public static Material mMaterial(string aName)
	{
		Material lMat = new Material(Shader.Find("Standard"));
		lMat.name = aName;
		return lMat;
	}

	public static Sprite mSpriteAsset(string aName)
	{
		Sprite lSprite = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f), 100f);
		lSprite.name = aName;
		return lSprite;
	}

	public static Mesh mMesh(string aName, int aVertexCount)
	{
		Mesh lMesh = new Mesh();
		lMesh.name = aName;
		lMesh.vertices = new Vector3[aVertexCount];
		return lMesh;
	}

	// a mesh object: MeshFilter (blank mesh) and MeshRenderer with a material
	public static MeshRenderer mModel(GameObject aObj, Material aMaterial, int aVertexCount)
	{
		mAdd<MeshFilter>(aObj).mesh = mMesh(aObj.name, aVertexCount);
		MeshRenderer lRenderer = mAdd<MeshRenderer>(aObj);
		lRenderer.material = aMaterial;
		return lRenderer;
	}

	public static BoxCollider mBox(GameObject aObj, Vector3 aCenter, Vector3 aSize, bool aTrigger)
	{
		BoxCollider lBox = mAdd<BoxCollider>(aObj);
		lBox.center = aCenter;
		lBox.size = aSize;
		lBox.isTrigger = aTrigger;
		return lBox;
	}

	public static TextMesh mText(GameObject aParent, string aName, Vector3 aPos)
	{
		GameObject lObj = mChild(aParent, aName, aPos);
		mAdd<MeshRenderer>(lObj);
		return mAdd<TextMesh>(lObj);
	}

	public static SpriteRenderer mSprite(GameObject aParent, string aName, Vector3 aPos)
	{
		SpriteRenderer lSprite = mChildWith<SpriteRenderer>(aParent, aName, aPos);
		lSprite.sprite = mSpriteAsset(aName);
		return lSprite;
	}

	// a fader on an object that holds a SpriteRenderer or a TextMesh
	public static clMenuColorFader mFader(GameObject aObj)
	{
		return mAdd<clMenuColorFader>(aObj);
	}

	// a menu button: notification posted on touch up, a 1 x 1 collider and a sprite; named after its notification
	public static clMenuTouchComponent mButton(GameObject aParent, string aNotification, Vector3 aPos)
	{
		GameObject lObj = mChild(aParent, aNotification, aPos);
		mAdd<SpriteRenderer>(lObj).sprite = mSpriteAsset(aNotification);
		mAdd<BoxCollider2D>(lObj).size = Vector2.one;
		clMenuTouchComponent lTouch = mAdd<clMenuTouchComponent>(lObj);
		lTouch.touchEventsEnabled = true;
		lTouch.touchUpNotification = aNotification;
		return lTouch;
	}

	// a springing menu pivot, placed at its hidden position (its Awake puts it there too)
	public static clMenuPositionComponent mPivot(GameObject aParent, string aName, Vector3 aHidden)
	{
		clMenuPositionComponent lPivot = mChildWith<clMenuPositionComponent>(aParent, aName, aHidden);
		lPivot.showingPosition = Vector3.zero;
		lPivot.hiddenPosition = aHidden;
		return lPivot;
	}

	public static Color32 mColor(int aSeed, int aPart)
	{
		return new Color32((byte)((aSeed * 37 + aPart * 71) % 256), (byte)((aSeed * 91 + aPart * 13) % 256), (byte)((aSeed * 53 + aPart * 29 + 64) % 256), 255);
	}
	//--


	//--
	private static Texture2D mWatermark()
	{
		// as wide as the screen grab (2 x 256 px) and far less tall: a white label on a clear ground
		Texture2D lTexture = new Texture2D(512, 64, TextureFormat.RGBA32, false);
		lTexture.name = "WaterMark";
		for (int y = 16; y < 48; y++)
			for (int x = 32; x < 480; x++)
				lTexture.SetPixel(x, y, Color.white);
		return lTexture;
	}
	//--


	//--
	private static Camera mCamera(GameObject aObj, float aSize)
	{
		Camera lCamera = mAdd<Camera>(aObj);
		lCamera.orthographic = true;
		lCamera.orthographicSize = aSize;
		return lCamera;
	}
	//--


	//-- the text particle the main camera fires at the start of a run ("GO")
	private static GameObject mTextParticlePrefab()
	{
		GameObject lRoot = mPrefab("PAR_TextGo");
		mAdd<MeshRenderer>(lRoot);
		mAdd<clTextParticle>(lRoot).pText = mAdd<TextMesh>(lRoot);
		return lRoot;
	}
	//--


	//--
	private static GameObject mFeedbackPrefab()
	{
		GameObject lRoot = mPrefab("MissionFeedback");
		clMissionFeedback lFeedback = mAdd<clMissionFeedback>(lRoot);
		SpriteRenderer lBase = mSprite(lRoot, "Base", Vector3.zero);
		lFeedback.baseFader = mFader(lBase.gameObject);
		lFeedback.text = mText(lRoot, "Text", new Vector3(0, 0, -0.1f));
		lFeedback.textFader = mFader(lFeedback.text.gameObject);
		return lRoot;
	}
	//--


	//--
	private static void mThemes(GameObject aScene, Kirnu.MarvelousBloom aBloom, Kirnu.ScreenTextureBlend aBlend)
	{
		GameObject lObj = mChild(aScene, "ThemeManager", Vector3.zero);
		clThemeManager lManager = mAdd<clThemeManager>(lObj);
		lManager.defaultTheme = 0;
		lManager.themes = new clTheme[cTHEME_COUNT];
		lManager.cameraQuadMaterial = pMatCameraQuad;
		lManager.towerMaterial = pMatTower;
		lManager.stepsMaterial = pMatSteps;
		lManager.hazGMaterial = pMatHazardG;
		lManager.screenBlendScript = aBlend;
		lManager.marvelousBloomScript = aBloom;

		for (int i = 0; i < cTHEME_COUNT; i++)
		{
			clTheme lTheme = mChildWith<clTheme>(lObj, "Theme_" + i.ToString("00"), Vector3.zero);
			lTheme.bloomColor = mColor(i, 0);
			lTheme.blendIntensity = 0.5f;
			lTheme.vignetteIntensity = 0.3f;
			lTheme.topColor = mColor(i, 1);
			lTheme.bottomColor = mColor(i, 2);
			lTheme.ratio = 0.5f;
			lTheme.towerMainColorFB = mColor(i, 3);
			lTheme.towerRimColor = mColor(i, 4);
			lTheme.stepsMainColor = mColor(i, 5);
			lTheme.stepsRimColor = mColor(i, 6);
			lTheme.G_MainColor = mColor(i, 7);
			lTheme.menuMainThemeColor = mColor(i, 8);
			lTheme.menuGameOverSunTextColor = mColor(i, 9);
			lTheme.menuTutorialTextColor = mColor(i, 10);
			lTheme.menuTutorialButtonColor = mColor(i, 11);
			lManager.themes[i] = lTheme;
		}
	}
	//--


	//--
	public static void mBuild()
	{
		pMatTower = mMaterial("matTower");
		pMatSteps = mMaterial("matSteps");
		pMatHazardG = mMaterial("matHazardG");
		pMatCameraQuad = mMaterial("matCameraQuad");

		PrefabsGame.mRegister();

		GameObject lScene = mPrefab("Scene");

		//-- main camera on its pivot (clMainCamera moves and turns the pivot)
		GameObject lPivot = mChild(lScene, "MainCameraPivot", new Vector3(0f, -0.7f, 0f));
		lPivot.transform.rotation = Quaternion.Euler(30f, 315f, 0f);
		GameObject lCamObj = mChild(lPivot, "MainCamera", new Vector3(0f, 0f, -10f));
		lCamObj.tag = "MainCamera";
		mCamera(lCamObj, cCAMERA_SIZE);
		Kirnu.MarvelousBloom lBloom = mAdd<Kirnu.MarvelousBloom>(lCamObj);
		Kirnu.ScreenTextureBlend lBlend = mAdd<Kirnu.ScreenTextureBlend>(lCamObj);
		clMainCamera lMainCamera = mAdd<clMainCamera>(lCamObj);
		lMainCamera.pParent = lPivot.transform;
		lMainCamera.pBloom = lBloom;
		lMainCamera.pScreenBlend = lBlend;
		lMainCamera.sharePictureWaterMark = mWatermark();
		lMainCamera.textParticleGoPrefab = mTextParticlePrefab();
		// the background quad the themes colour
		mModel(mChild(lCamObj, "CameraQuad", new Vector3(0f, 0f, 50f)), pMatCameraQuad, 4);

		//-- menu camera, looking at the menus round the origin
		GameObject lMenuCamObj = mChild(lScene, "MenuCamera", new Vector3(0f, 0f, -50f));
		lMenuCamObj.layer = LayerMask.NameToLayer("MenuCamera");
		Camera lMenuCamera = mCamera(lMenuCamObj, cCAMERA_SIZE);
		mAdd<clMenuCamera>(lMenuCamObj);

		//-- menu manager with the sub-menus and the popups
		GameObject lMenuObj = mChild(lScene, "MenuManager", Vector3.zero);
		lMenuObj.layer = LayerMask.NameToLayer("MenuCamera");
		clMenuManager lMenus = mAdd<clMenuManager>(lMenuObj);
		clPopupManager lPopups = mAdd<clPopupManager>(lMenuObj);
		lMenus.subMenuPrefabs = PrefabsMenus.mSubMenus();
		lMenus.SubMenuShadowPrefab = PrefabsMenus.mShadow("SubMenuShadow");
		lMenus.pMenuCameraObject = lMenuCamera;
		lMenus.pPopupManager = lPopups;
		lPopups.popupPrefabs = PrefabsMenus.mPopups();
		lPopups.pShadowPrefab = PrefabsMenus.mShadow("PopupShadow");

		//-- themes, missions
		mThemes(lScene, lBloom, lBlend);
		clMissionSystem lMissions = mChildWith<clMissionSystem>(lScene, "MissionSystem", Vector3.zero);
		lMissions.feedbackPrefab = mFeedbackPrefab();

		//-- the boot, last: every other Awake has run before its own
		mChildWith<clSceneManager>(lScene, "SceneManager", Vector3.zero);

		Object.Instantiate(lScene);
	}
	//--
}
