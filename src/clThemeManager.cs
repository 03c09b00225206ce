/*
 * Holds a list of visual themes and pushes the selected one into post-effect scripts, three
 * materials and static menu colors. LoadPreferences needs the profile manager; it reads the saved
 * mode and picks the starting theme. NextTheme advances by that mode: STOP keeps the theme, REPEAT
 * cycles in order, and SHUFFLE picks at random. In STOP mode ApplyThemeID saves the index so it
 * survives restarts. Darken briefly raises the vignette, and Update eases it back to the theme's
 * values.
 */
using UnityEngine;
using Kirnu;

public class clThemeManager : MonoBehaviour 
{
    public enum eThemeMode
    {
        STOP, REPEAT, SHUFFLE
    }

    public int currentTheme;

    eThemeMode mode;
    public int defaultTheme;
    public clTheme[] themes;
    
    public Material cameraQuadMaterial;
    public Material towerMaterial;
    public Material stepsMaterial;
    public Material hazGMaterial;
    public ScreenTextureBlend screenBlendScript;
    public MarvelousBloom marvelousBloomScript;

	/// <summary>
	/// Set in Awake and returned by GetInstance; the last manager to wake wins.
	/// </summary>
	public static clThemeManager instance;

    /// <summary>
    /// Static so other scripts can read the current theme colors; ApplyThemeID overwrites them.
    /// </summary>
    public static Color32 themeMainColor = Color.white;
    public static Color32 themeSunTextColor = Color.white;
    public static Color32 themeSunColor = Color.white;
    public static Color32 themeTowerColor = Color.white;
    public static Color32 themeTutorialTextColor = Color.white;
    public static Color32 themeTutorialButtonColor = Color.white;
    int takeScreenShotsProcess = -1;

	public bool DEBUG_DisableNextTheme;
	public bool DEBUG_NextThemeTrigger;
	public bool DEBUG_ForceDefaultTheme;
	public bool DEBUG_TakeScreens1;
	public bool DEBUG_TakeScreens2;
	static int DEBUG_storeScreenshotID = 0;

    float takeScreenShotsWaitStable = 0;
    bool takeScreenShotsFrameRender = false;

	public void LoadPreferences()
	{
        mode = clGameRefs.pProfileManager.mGetThemeManagerMode();

        // STOP restores the saved index, REPEAT always restarts at 0, and SHUFFLE draws from 0 to
        // Length-1, since the int overload of Random.Range excludes the max.
        switch (mode)
        {
            case eThemeMode.STOP:
                currentTheme = clGameRefs.pProfileManager.mGetThemeManagerThemeIndex();
                break;


            case eThemeMode.REPEAT:
                currentTheme = 0;
                clGameRefs.pProfileManager.mSetThemeManagerThemeIndex(0);
                clGameRefs.pProfileManager.mSaveData();
                break;


            case eThemeMode.SHUFFLE:
                currentTheme = UnityEngine.Random.Range(0, themes.Length);
                clGameRefs.pProfileManager.mSetThemeManagerThemeIndex(currentTheme);
                clGameRefs.pProfileManager.mSaveData();
                break;
        }

        ApplyThemeID(currentTheme);
    }
	
    void Awake()
    {
        takeScreenShotsProcess = -1;
        instance = this;
        darken = false;
        // Until LoadPreferences runs, the default index stands but nothing is applied to the
        // effects or materials.
        currentTheme = defaultTheme;
    }

    public void SetMode(eThemeMode theMode)
    {
        mode = theMode;

        // Switching to STOP saves the current index, so the same theme is restored on the next
        // launch.
        if (mode == eThemeMode.STOP)
            clGameRefs.pProfileManager.mSetThemeManagerThemeIndex(currentTheme);

        clGameRefs.pProfileManager.mSetThemeManagerMode(theMode);
        clGameRefs.pProfileManager.mSaveData();
    }

    public eThemeMode GetMode()
    {
        return mode;
    }

    public static clThemeManager GetInstance()
    {
        return instance;
    }


	void Update()
	{
        // Inspector debug toggles are reset on the frame they are read, so each click acts once.
        if (DEBUG_ForceDefaultTheme)
        {
            DEBUG_ForceDefaultTheme = false;
            ApplyThemeID(defaultTheme);
        }

        if (DEBUG_NextThemeTrigger)
        {
            DEBUG_NextThemeTrigger = false;
            NextTheme();
        }

        if (darken)
        {
            // Example: Darken sets intensity to 1, and at 1.75 per second it falls by about 0.44
            // over the 0.25 s window; then the theme's own intensity and max value are restored at
            // once.
            darkenTime += Time.deltaTime;
            if (darkenTime >= 0.25f)
            {
                darkenTime = 0;
                darken = false;
                screenBlendScript.vignetteIntensity = themes[currentTheme].vignetteIntensity;
                screenBlendScript.vignetteMaxValue = themes[currentTheme].vignetteMaxValue;
            }

            else if(screenBlendScript.vignetteIntensity > themes[currentTheme].vignetteIntensity)
                screenBlendScript.vignetteIntensity -= 1.75f * Time.deltaTime;
        }
    }

    bool darken;
    float darkenTime;
    public void NextTheme()
    {
        if (DEBUG_DisableNextTheme)
			return;

        switch (mode)
        {
            case eThemeMode.STOP:
                return;

            case eThemeMode.SHUFFLE:
                // Shuffle can pick the current theme again.
                currentTheme = UnityEngine.Random.Range(0, themes.Length);
                break;

            case eThemeMode.REPEAT:
                // Example with 3 themes: index 2 wraps to 0.
                currentTheme++;
                if (currentTheme >= themes.Length)                
                    currentTheme = 0;                
                break;
        }

		ApplyThemeID(currentTheme);
    }


	/// <summary>
	/// Starts the 0.25 s darkening pulse that Update handles; calling it again restarts the timer.
	/// </summary>
	public void Darken()
	{
		darken = true;
        darkenTime = 0;
		screenBlendScript.vignetteIntensity = 1;
		screenBlendScript.vignetteMaxValue = 0.5f;
	}

    public void ApplyThemeID(int themeID)
    {
        currentTheme = themeID;
        // Only STOP saves here; LoadPreferences saves the index for REPEAT and SHUFFLE, and
        // NextTheme does not save it.
        if (mode == eThemeMode.STOP)
        {
            clGameRefs.pProfileManager.mSetThemeManagerThemeIndex(themeID);
            clGameRefs.pProfileManager.mSaveData();
        }

        // Copies each per-theme value into the screen blend and bloom scripts, then into material
        // shader properties by name.
        screenBlendScript.blendIntensity = themes[themeID].blendIntensity;
        screenBlendScript.vignetteIntensity = themes[themeID].vignetteIntensity;
        screenBlendScript.vignetteMaxValue = themes[themeID].vignetteMaxValue;
        screenBlendScript.gradientTexture = themes[themeID].gradientTexture;
        screenBlendScript.blendMode = themes[themeID].blendMode;
        marvelousBloomScript.bloomColor = themes[themeID].bloomColor;
        marvelousBloomScript.threshold = themes[themeID].threshold;
        marvelousBloomScript.intensity = themes[themeID].intensity;
        cameraQuadMaterial.SetColor("_TopColor", themes[themeID].topColor);
        cameraQuadMaterial.SetColor("_BottomColor", themes[themeID].bottomColor);
        cameraQuadMaterial.SetFloat("_Ratio", themes[themeID].ratio);
        towerMaterial.SetColor("_MainColor", themes[themeID].towerMainColorFB);
        towerMaterial.SetFloat("_TopLight",themes[themeID].towerTopLight);
        towerMaterial.SetFloat("_RightLight",themes[themeID].towerRightLight);
        towerMaterial.SetFloat("_FrontLight",themes[themeID].towerFrontLight);
        towerMaterial.SetColor("_RimColor", themes[themeID].towerRimColor);
        towerMaterial.SetFloat("_RimPower",themes[themeID].towerRimPower);    
        stepsMaterial.SetColor("_MainColor", themes[themeID].stepsMainColor);
        stepsMaterial.SetFloat("_TopLight",themes[themeID].stepsTopLight);
        stepsMaterial.SetFloat("_RightLight",themes[themeID].stepsRightLight);
        stepsMaterial.SetFloat("_FrontLight",themes[themeID].stepsFrontLight);
        stepsMaterial.SetColor("_RimColor", themes[themeID].stepsRimColor);
        stepsMaterial.SetFloat("_RimPower",themes[themeID].stepsRimPower);
        hazGMaterial.SetColor("_MainColor", themes[themeID].G_MainColor);
        // Updates the shared static colors; the tower color reuses the tower material's main
        // color.
        themeMainColor = themes[themeID].menuMainThemeColor;
        themeSunTextColor = themes[themeID].menuGameOverSunTextColor;
        themeTowerColor = themes[themeID].towerMainColorFB;
        themeTutorialButtonColor = themes[themeID].menuTutorialButtonColor;
        themeTutorialTextColor = themes[themeID].menuTutorialTextColor;
    }
}
