/*
 * Builds and runs the missions submenu. Start creates one swipe block per mission, colours the
 * sprites and texts from the current theme, and fills the progress gauge and counter text. If
 * another menu has set the static jumpToLastUnlockedMission, Start snaps the swipe control to that
 * mission's block. The pivots spring in and out with staggered delays, and the back button returns
 * to menu index 0.
 */
using UnityEngine;

public class clSubMissions : clSubMenu {

    public clMenuPositionComponent pMainPivot;
    public clMenuPositionComponent pPivotL;
    public clMenuPositionComponent pPivotR;

    public clSwipeControl swipeControl;
    public GameObject blockPrefab;

    public SpriteRenderer bottomCover;
    public TextMesh txtMissionProgress;
    public clMenuGauge gaugeMissionsProgress;
    public SpriteRenderer spritePercentageGauge;

    public SpriteRenderer[] themedSprites;
    public TextMesh[] themedTexts;

    public Color32 colorLess0p;
    public Color32 colorLess50p;
    public Color32 colorMore50p;
    public Color32 color100p;

    /// <summary>
    /// Mission ID to snap to the next time this menu starts, or -1 for none. Start reads it once
    /// and resets it, so later openings begin at the default scroll position.
    /// </summary>
    public static int jumpToLastUnlockedMission = -1;

    public void ApplyTheme()
    {
        for (int i = 0; i < themedSprites.Length; i++)
        {
            themedSprites[i].color = clThemeManager.themeMainColor;
        }

        for (int i = 0; i < themedTexts.Length; i++)
        {
            themedTexts[i].color = clThemeManager.themeSunTextColor;
        }

        // Takes only the RGB of the theme's tower colour and forces alpha to 255, so the cover
        // stays fully opaque whatever alpha the theme colour has.
        Color32 bottomCoverColor = new Color32(clThemeManager.themeTowerColor.r, clThemeManager.themeTowerColor.g, clThemeManager.themeTowerColor.b, (byte)255);
        bottomCover.color = bottomCoverColor;
    }


    void Awake()
    { 
    }

	// Use this for initialization
	void Start () {
        AddBlocks();

        ApplyTheme();

        float percentage = 0F;
        int missionsAchieved = clMissionSystem.GetMissionsAcomplishedCount();

        // The casts keep the division in floating point; integer division would give 0 for
        // anything below all missions. For example, 3 of 10 achieved gives 0.3.
        percentage = (float)missionsAchieved / (float)clMissionDefs.MISSION_COUNT;
        gaugeMissionsProgress.SetValue(percentage);

        // Completion is tested on the integer count rather than on the float ratio. Below half
        // uses colorLess50p (0.3 in the example above), and half or more uses colorMore50p.
        if (missionsAchieved == clMissionDefs.MISSION_COUNT)
        {
            spritePercentageGauge.color = color100p;
        }
        else if (percentage < 0.5F)
        {
            spritePercentageGauge.color = colorLess50p;
        }
        else
        {
            spritePercentageGauge.color = colorMore50p;
        }

        txtMissionProgress.text = missionsAchieved + "/" + clMissionDefs.MISSION_COUNT + clMissionLocStrings.cMSTR_UPPERCASE_MISSIONS[clGameData.pLocalization.pLanguageIdx];

        if (jumpToLastUnlockedMission != -1)
        {
            int lastScrollBlockIndex = GetSwipeBlockIndexForMissionID(jumpToLastUnlockedMission);
            if (lastScrollBlockIndex != -1)
            {
                swipeControl.SnapToBlockIndex(lastScrollBlockIndex);
            }
            // Cleared even when no block matched, so a bad ID is not retried on every start.
            jumpToLastUnlockedMission = -1;
        }
	}

    void AddBlocks()
    {
        // Every mission except the last is added with isLastBlock false; the final one is added
        // separately with true. Mission ID and slot ID are the same index.
        for (int i = 0; i < clMissionDefs.MISSION_COUNT - 1; i++)
        {
            AddBlock(i, i, false);
        }
        AddBlock(clMissionDefs.MISSION_COUNT - 1, clMissionDefs.MISSION_COUNT - 1, true);
    }

    public override void SpringInComponents()
    {
        pMainPivot.SpringToShowingPosition(0.3f);
        // Side pivots arrive 0.3 after the main pivot but leave 0.2 before it when springing out.
        pPivotL.SpringToShowingPosition(0.6f);
        pPivotR.SpringToShowingPosition(0.6f);
    }

    public override void SpringOutComponents()
    {
        pMainPivot.SpringToHiddenPosition(0.2f);
        pPivotL.SpringToHiddenPosition(0.0f);
        pPivotR.SpringToHiddenPosition(0.0f);
    }

    public override void RegisterObservers()
    {
        base.RegisterObservers();

        clNotificationCenter.AddObserver(this, "NTF_BACK_BTN_PRESSED");
        clNotificationCenter.AddObserver(this, "NTF_MODE_STOP");
        clNotificationCenter.AddObserver(this, "NTF_MODE_REPEAT");
        clNotificationCenter.AddObserver(this, "NTF_MODE_SHUFFLE");
    }

    public override void UnRegisterObservers()
    {
        base.UnRegisterObservers();

        clNotificationCenter.RemoveObserver(this, "NTF_BACK_BTN_PRESSED");
        clNotificationCenter.RemoveObserver(this, "NTF_MODE_STOP");
        clNotificationCenter.RemoveObserver(this, "NTF_MODE_REPEAT");
        clNotificationCenter.RemoveObserver(this, "NTF_MODE_SHUFFLE");
    }

    public clSwipeControlBlock AddBlock(int missionID, int slotID, bool isLastBlock)
    {
        if (blockPrefab == null)
        {
            Debug.Log("ERROR: block model prefab is null! maybe its not assigned.");
            return null;
        }

        GameObject blockInstance = Instantiate(blockPrefab);

        clSwipeControlBlock blockScript = blockInstance.GetComponent<clSwipeControlBlock>();

        if (blockScript == null)
        {
            Debug.Log("ERROR: Unable to get swipe control block script from provided block prefab");
            return null;
        }
        
        // The block is appended before its index is read in SetParameters. A block that is not a
        // clSWBMission is still appended before null is returned.
        swipeControl.AppendCustomBlock(blockInstance);
        
        clSWBMission blockAsMission = blockScript as clSWBMission;

        if (blockAsMission == null)
        {
            Debug.Log("ERROR: unable to typecast swipe control block to mission block");
            return null;
        }
        
        blockAsMission.SetParameters(blockScript.index, missionID, slotID, isLastBlock);
        
        return blockScript;
    }

    public int GetSwipeBlockIndexForMissionID(int targetMissionID)
    {
        // Returns the index of the first block whose mission ID matches. The typed foreach casts
        // every block, so a block of another type throws instead of being skipped.
        foreach (clSWBMission block in swipeControl.blocks)
        {
            if (block.missionID == targetMissionID)
            {
                return block.index;
            }
        }
        Debug.Log("ERROR: Requested block with mission ID:" + targetMissionID + " was not found in the swipe control!");
        return -1;
    }

    public void NTF_BACK_BTN_PRESSED()
    {
        clMenuManager.GetInstance().RequestMenuIndex(0);
    }
}
