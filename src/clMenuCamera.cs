/*
 * Menu camera that caches its Camera in Awake and publishes the object named MenuCamera in the
 * shared refs. In Start it works out the view's world width and height.
 */
using UnityEngine;

//Data
public class clMenuCamera : MonoBehaviour 
{
	public enum enAR{Square = 0,Wide}

	public struct stViewSizeInfo
	{
		public float pWidth;
		public float pHeight;
	}

	
	bool pEnabled;

	Transform pTransform;
	
	[HideInInspector]
	public Camera pCamera;
	
	[HideInInspector]
	public stViewSizeInfo pViewSize;

	[HideInInspector]
	public enAR pAR;

	//----------------

	public void mSetViewSize()
	{
		// Height is twice the orthographic size, and width is height times the aspect.
		pViewSize.pHeight = 2.0f * pCamera.orthographicSize;
		pViewSize.pWidth = pViewSize.pHeight * pCamera.aspect;		
	}


	void Awake(){
		
		pTransform = transform;
		pCamera = GetComponent<Camera>();

		GameObject lRef = GameObject.Find("MenuCamera");
		clGameRefs.pMenuCamera = new clGenericHolder<clMenuCamera>();
		clGameRefs.pMenuCamera.mAssign(ref lRef);

	}
	
	void Start () 
	{
		float lAR = pCamera.aspect/clGameDefs.cASPECT_RATIO;//Reference aspect ratio
		lAR = (lAR - 1.0f) * 2.0f;
		
		mSetViewSize();

	}
	

	void Update () 
	{

	}
	
//End of Class
}
