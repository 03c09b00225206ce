using UnityEngine;

// Full-screen colour fade drawn over everything (OnGUI at the given GUI depth).
// clGameManager polls mFade once a frame until it returns false. Runs on unscaled time.
public class clScreenFader : MonoBehaviour
{
	//--
	public static float pAlpha;		// the overlay's current alpha (0 = nothing drawn)
	//--

	//--
	private static clScreenFader pInstance;
	private static bool pRunning;
	private static int pDepth;
	private static Color pColor;
	private static float pFrom;
	private static float pTo;
	private static float pTime;
	private static float pElapsed;
	//--


	//--
	// Starts a fade on the first call (or when the arguments change), advances it on later calls.
	// Returns true while fading and false on the call that ends it; then the overlay keeps aAlphaTo,
	// or is removed when aRemoveWhenDone (the fades to clear pass true, the fades to black false).
	public static bool mFade(int aDepth, Color aColor, float aAlphaFrom, float aAlphaTo, float aTime, bool aRemoveWhenDone)
	{
		if (pInstance == null)
		{
			GameObject lObj = new GameObject("ScreenFader");
			pInstance = lObj.AddComponent<clScreenFader>();
			pRunning = false;
		}

		if (pRunning == false || aAlphaFrom != pFrom || aAlphaTo != pTo || aTime != pTime)
		{
			pRunning = true;
			pDepth = aDepth;
			pColor = aColor;
			pFrom = aAlphaFrom;
			pTo = aAlphaTo;
			pTime = aTime;
			pElapsed = 0f;
			pAlpha = aAlphaFrom;
			return true;
		}

		pElapsed += Time.unscaledDeltaTime;

		if (pElapsed < pTime)
		{
			pAlpha = Mathf.Lerp(pFrom, pTo, pElapsed / pTime);
			return true;
		}

		pRunning = false;
		pAlpha = pTo;

		if (aRemoveWhenDone == true)
		{
			Destroy(pInstance.gameObject);
			pInstance = null;
			pAlpha = 0f;
		}

		return false;
	}
	//--


	//--
	void OnGUI()
	{
		if (pAlpha <= 0f)
			return;

		GUI.depth = pDepth;
		GUI.color = new Color(pColor.r, pColor.g, pColor.b, pAlpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
	}
	//--
}
