/*
 * Holds a theme's tunable values: bloom, a screen texture blend with vignette and gradient
 * colours, tower and step lighting, and menu colours. All are set in the Inspector, and the class
 * has no behaviour of its own.
 */
using UnityEngine;

public class clTheme : MonoBehaviour
{
	/// <summary>
	/// These dash strings appear as text fields above each group in the Inspector; nothing in this
	/// class reads them.
	/// </summary>
	public string MARVELOUS_BLOOM = "----------------------------------";
	/// <summary>
	/// Range limits only the Inspector slider; values assigned from code are not clamped.
	/// </summary>
	[Range(0.0f, 1.5f)] public float threshold = 1.0f;
	[Range(0.0f, 1.0f)] public float intensity = 0.1f; 
	public Color32 bloomColor;

	public string SCREEN_TEXTURE_BLEND = "----------------------------------";
	[Range(0.0f, 1.0f)] public float blendIntensity;
	[Range(0.0f, 1.0f)] public float vignetteMaxValue = 0.2f;
	[Range(0.0f, 1.0f)] public float vignetteIntensity;
	public Texture2D gradientTexture;
	public Kirnu.ScreenTextureBlend.BlendMode blendMode;
	public Color32 topColor;
	public Color32 bottomColor;
	[Range(0.0f, 1.0f)] public float ratio;

	public string CAMERA_QUAD = "----------------------------------";
	public Color32 towerMainColorFB;
	public float towerTopLight;
	public float towerRightLight;
	public float towerFrontLight;
	public Color32 towerRimColor;
	public float towerRimPower;

	public string TOWER = "----------------------------------";
	public Color32 stepsMainColor;
	public float stepsTopLight;
	public float stepsRightLight;
	public float stepsFrontLight;
	public Color32 stepsRimColor;
	public float stepsRimPower;

	public string STEPS = "----------------------------------";
	public Color32 G_MainColor;

	public string HAZARDS = "----------------------------------";
	public Color32 menuMainThemeColor;

	public string MENUS = "----------------------------------";
	public Color32 menuGameOverSunTextColor;
	public Color32 menuTutorialTextColor;
	public Color32 menuTutorialButtonColor;

}
