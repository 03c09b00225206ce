/*
 * Drives the main camera, which hangs from a parent transform, and takes screen captures. Update
 * runs a small state machine. In Move, the parent rises by 1.1 and turns 90 degrees of yaw over
 * one game-speed period, then chains another leg from where it ended. In Away, it slides out to x
 * and z of 20 in one second and then drops to Null. Start or mReset must seed the travel before
 * Move runs. RequestGrabScreen sets a flag that the next OnPostRender consumes: it copies a
 * centred square of the screen into a texture and blends the watermark over it.
 */
using UnityEngine;

public class clMainCamera : MonoBehaviour
{


//-----------------
//Structs
//-----------------


public struct stViewSize
{
	public float pWidth;
	public float pHeight;

	public void mSetCurrent(float aOrthographicSize,float aAspectRatio)
	{
		// Orthographic size is half the view height, so size 5 at aspect 1.5 gives a view of 10
		// high by 15 wide.
		pHeight = 2.0f * aOrthographicSize;
		pWidth = pHeight * aAspectRatio;	
	}
}


public struct stAperture
{
	public float pFront;
	public float pBack;
}


//-----------------
//Enums
//-----------------
private enum enPrgCtrl{Null = 0,Idle,Move,Away}

/// <summary>
/// Start and end of one lerp leg, used for both the parent's height and its yaw.
/// </summary>
public struct stTravel
{
	public float pSource;
	public float pTarget;
}


//-------------------
//Const
//-------------------

//-------------------
//Private
//-------------------
private readonly Vector3 cDEFAULT_POS = new Vector3(0.0f,0.0f,-10.0f);
private readonly Vector3 cPARENT_DEFAULT_POS = new Vector3(0.0f,-0.7f,0.0f);
/// <summary>
/// Pitch and roll from this stay fixed while Move changes only the yaw.
/// </summary>
private readonly Vector3 cPARENT_DEFAULT_ROT = new Vector3(30.0f,315.0f,0.0f);

private enPrgCtrl pPrgCtrl;

private bool pEnabled;

private Transform pTransform;
private Camera pCamera;

private float pOffsetX;
private float pScaleHeight;

private float pTime;

private stTravel pAngle;
private stTravel pHeight;

//-------------------
//Public
//-------------------
public Transform pParent;

public Kirnu.MarvelousBloom pBloom;
public Kirnu.ScreenTextureBlend pScreenBlend;
//Screen Capture
public Texture2D sharePictureGrab = null;
public Texture2D sharePictureWaterMark = null;

//Go Particle
public GameObject textParticleGoPrefab;

//-------------------
//Hidden
//-------------------
private bool pGrabScreen = false;

[HideInInspector]
public int pTextureGrabRect;//Is x2 this number as actual texture size rect

[HideInInspector]
public stViewSize pViewSize;

[HideInInspector]
public stAperture pAperture;

[HideInInspector]
public float pAR;


//-------------------
//Methods
//-------------------
void mApplyQualitySettings()
{
	Application.targetFrameRate = clGameDefs.cTARGET_FRAME_RATE;
	
	//In case of mobile platforms, adjust some values
	if( clAuxFunctions.mIsMobile() && Application.platform == RuntimePlatform.Android )
	{
		pBloom.enabled = false;
		pScreenBlend.enabled = false;
	}
}

void mGetTravel()
{
	// Each leg starts from the parent's current height and yaw, so calling this after a finished
	// leg chains the next one; yaw 315 gives a target of 225.
	pHeight.pSource = pParent.position.y;
	pHeight.pTarget = pParent.position.y + 1.1f;
	
	pAngle.pSource = pParent.rotation.eulerAngles.y;
	pAngle.pTarget = pAngle.pSource - 90.0f;
}

void mMove()
{
	pTime += Time.deltaTime;
	
	//Position
	float lRate = pTime / clGameData.pGame.pSpeed;
	
	float lHeight = Mathf.Lerp(pHeight.pSource,pHeight.pTarget,lRate);
	
	//Angle
	float lAngle = Mathf.Lerp(pAngle.pSource,pAngle.pTarget,lRate);
	
	// Only the height changes here; x and z are kept.
	pParent.position = new Vector3(pParent.position.x,lHeight,pParent.position.z);
	
	pParent.rotation = Quaternion.identity;
	pParent.rotation = Quaternion.Euler(new Vector3(cPARENT_DEFAULT_ROT.x,lAngle,cPARENT_DEFAULT_ROT.z));
	
	// Restarting from the reached pose makes the camera keep climbing and turning in steps of 1.1
	// and 90 degrees for as long as Move lasts.
	if(lRate >= 1.0f)
	{
		pTime = 0.0f;
		mGetTravel();
		
	}
}


void mAway()
{	
	const float lAWAY_TIME = 1.0f;

	pTime += Time.deltaTime;
	
	//Position
	float lRate = pTime / lAWAY_TIME;
	// x and z share one value, so the parent moves diagonally, and its earlier x and z are
	// overwritten.
	float lPosXZ = Mathf.Lerp(0.0f,20.0f,lRate);
	
	pParent.position = new Vector3(lPosXZ,pParent.position.y,lPosXZ);

	//End
	if(lRate >= 1.0f)
	{
		// Null has no case in Update, so the camera stays put until mReset or a setter picks a new
		// state.
		pPrgCtrl = enPrgCtrl.Null;
	}
}


/// <summary>
/// Restores the default pose and seeds the travel from it, so the next Move leg starts from that
/// pose.
/// </summary>
public void mReset()
{
	//Set to default position
	pParent.position = cPARENT_DEFAULT_POS;
	
	pParent.rotation = Quaternion.identity;
	pParent.rotation = Quaternion.Euler(cPARENT_DEFAULT_ROT);

	//Initialize travel
	mGetTravel();

	//Zero time
	pTime = 0.0f;
	
	pPrgCtrl = enPrgCtrl.Idle;

}


public void mSetCtrlAway()
{
	pTime = 0.0f;
	pPrgCtrl = enPrgCtrl.Away;
}


/// <summary>
/// pTime is not reset here, so a partly finished leg resumes where it stopped.
/// </summary>
public void mSetCtrlToMove()
{
	pPrgCtrl = enPrgCtrl.Move;
}


public void mSetCtrlToIdle()
{
	pPrgCtrl = enPrgCtrl.Idle;
}




//Go Particle
public void FireGoParticle()
{
	GameObject lParticle = GameObject.Instantiate(textParticleGoPrefab);

	clTextParticle lComp = lParticle.GetComponent<clTextParticle>();

	if(lComp)
	{
		// The text is picked from the localized table by the current language index.
		lComp.ActivateWithText(clLocStrings.cLST_TXT_PAR_GO[clGameData.pLocalization.pLanguageIdx]);	
	}

}


#region SCREEN CAPTURE

//WaterMark
Texture2D mAddWatermark(Texture2D background, Texture2D watermark )
{
	//Define init pixel
	int lInitPixelX = 0;
	// Texture rows count up from the bottom, so this places the watermark on the top rows; a 512
	// background with a 128 watermark covers rows 384 to 511.
	int lInitPixelY = background.height - watermark.height;

	for(int x=lInitPixelX;x < background.width;x++)
	{
		for(int y=lInitPixelY;y < background.height;y++)
		{
			Color lBackground = background.GetPixel(x, y);
			Color lWatermark = watermark.GetPixel(x-lInitPixelX, y-lInitPixelY);
			
			// Watermark alpha is the blend weight: 0 keeps the background and 1 replaces it.
			Color lFinal = Color.Lerp(lBackground, lWatermark, lWatermark.a/1.0f);
			
			background.SetPixel(x, y, lFinal);
			
		}
	}
	
	background.Apply();
	
	return background;
}

#endregion

//--------------------------------------------------

#region INITIALIZE

void Awake()
{
	//Screen capture
	pTextureGrabRect = 256;
	// If either screen side is under 512, the square shrinks to 256 so it fits the screen.
	if(Screen.width < 512 || Screen.height < 512) pTextureGrabRect = 128;
	
	//Screen capture
	sharePictureGrab = new Texture2D(pTextureGrabRect* 2,pTextureGrabRect* 2,TextureFormat.RGB24,false);
	
	if(!sharePictureGrab)
	{
		Debug.Log("ERROR: Unable to initialize texture for screen grabbing!");
	}

	//Apply quality settings
	mApplyQualitySettings();

	//Cache
	pTransform = transform;
	pCamera = GetComponent<Camera>();
	
	//Assign to refs
	GameObject lRef = gameObject;
	// Publishes this object through the shared refs holder.
	clGameRefs.pMainCamera = new clGenericHolder<clMainCamera>();
	clGameRefs.pMainCamera.mAssign(ref lRef);
}


void Start()
{
	// The aspect relative to the reference ratio, where 1 means the screen matches it.
	pAR = pCamera.aspect/clGameDefs.cASPECT_RATIO;//Reference aspect ratio
	pScaleHeight = (pAR - 1.0f) * 2.0f;

	pViewSize.mSetCurrent(pCamera.orthographicSize,pCamera.aspect);
	
	pAperture.pBack = pViewSize.pWidth;
	pAperture.pFront = pViewSize.pWidth;
	
	//Initialize travel
	mGetTravel();
	
	//Zero time
	pTime = 0.0f;

	pPrgCtrl = enPrgCtrl.Idle;

	//Listo
    pEnabled = true;	
}


void Update()
{
	// Nothing moves while the game is paused or before Start has finished.
	if(pEnabled && !clGameData.pPaused)
    {
		switch(pPrgCtrl)
        {
		case enPrgCtrl.Idle:
		break;

        // If the player isn't moving, Update returns before mMove, so pTime doesn't tick and the
        // leg pauses.
        case enPrgCtrl.Move:
        	
			//Camera can't work w/out player control
        	if(!clGameData.pPlayer.pMove) return;
        	
			//Move
            mMove();
		break;

		case enPrgCtrl.Away:
	
            mAway();
            
		break;
        
        }
    }
}

#endregion

//--------------------------------------------------

#region SCREEN CAPTURE

//Screen capture
public void RequestGrabScreen()
{
	pGrabScreen = true;
	// Switching to Idle stops camera motion when a grab is requested.
	pPrgCtrl = enPrgCtrl.Idle;
}


//Screen capture
void OnPostRender()
{
    if (pGrabScreen) 
    {
		// Clearing the flag first means each request grabs exactly one frame.
		pGrabScreen = false;

		// The rect spans from the centre minus half-size; at 1920 by 1080 with 256 it reads x 704
		// to 1215 and y 284 to 795 into the texture at 0,0.
		int lScreenCenterX = Screen.width/2;
 		int lScreenCenterY = Screen.height/2;
		
		sharePictureGrab.ReadPixels(new Rect(lScreenCenterX-pTextureGrabRect,lScreenCenterY-pTextureGrabRect,pTextureGrabRect* 2,pTextureGrabRect* 2), 0, 0, false);
		
		sharePictureGrab.Apply();

		mAddWatermark(sharePictureGrab,sharePictureWaterMark);
	}
}


#endregion

//-------------------
public void EnterThemeSelectPosition() 
{
	pParent.rotation = Quaternion.identity;

	// Theme select faces yaw 0 at the default pitch; only the rotation changes, not the position.
	pParent.rotation = Quaternion.Euler(new Vector3(30.0f,0.0f,0.0f));

}
public void ExitThemeSelectPosition() 
{
	pParent.rotation = Quaternion.identity;

	pParent.rotation = Quaternion.Euler(cPARENT_DEFAULT_ROT);
}


//-------------------
}
