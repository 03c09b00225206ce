/*
 * Fills one mission block in a swipe list. SetParameters stores the block's indices, shows the
 * localized description (wrapped when over 30 characters), and sets a percentage gauge and its
 * colours from the profile's progress for that mission. Completed missions show 100%, overTime
 * missions show executed amount over target, and any other mission stays at 0%.
 */
using UnityEngine;
using System;
using Object=UnityEngine.Object;

public class clSWBMission : clSwipeControlBlock
{

	public int								swipeBlockIndex ;							// (Internal Use) indicates Index within swipeController
	public int								missionID ;
	public int								missionSlotID ;
	public bool								isLastBlock;
	
	public SpriteRenderer					spriteBase ;
	public SpriteRenderer					spritePercentageBase ;
	public SpriteRenderer					spritePercentageGauge ;
	
	public TextMesh							txtMissionDesc ;
	public TextMesh							txtPercentage ;
	
	public clMenuGauge						gaugePercent ;
	
	public Color32							colorLess0p ;
	public Color32							colorLess50p ;
	public Color32							colorMore50p ;
	public Color32							color100p ;
	
	
	void Start()
	{
	}
		
	public void SetParameters( int swipeBlockIndex, int missionID, int missionSlotID, bool isLastBlock )
	{		
		this.swipeBlockIndex = swipeBlockIndex ;
		this.missionID = missionID ;
		this.missionSlotID = missionSlotID ;
		this.isLastBlock = isLastBlock ;
		
		string missionDescription = clMissionDefs.missionDefinitions[ missionID ].missionDesc[clGameData.pLocalization.pLanguageIdx] ;
		// A 31-character description goes through the box helper with a count of 28, while a
		// 30-character one is shown as is.
		if( missionDescription.Length > 30 ) { txtMissionDesc.text = clAuxFunctions.mBoxStringAtCharCountNoReturnAtTheEnd( 28, missionDescription ) ; }
		else { txtMissionDesc.text = missionDescription ; }
		
		txtMissionDesc.color = clThemeManager.themeSunTextColor ;
		
		
		float progress = 0.0f ;
		
		// The default colour for missions that are neither completed nor overTime; they keep
		// progress 0.
		spritePercentageGauge.color = spritePercentageBase.color = colorLess0p ;
		
		if( clMissionSystem.pProfilesMissionData.pStatus[ missionID ].pCompleted == 1 )
		{
			progress = 1.0f ;
			spritePercentageGauge.color = spritePercentageBase.color = color100p ;
		}
		else if( clMissionDefs.missionDefinitions[ missionID ].overTime == true )
		{
			// A target of 0 is replaced by 1 so that the division below cannot divide by zero.
			float	target =  clMissionDefs.missionDefinitions[ missionID ].targetAmount == 0 ? 1 : clMissionDefs.missionDefinitions[ missionID ].targetAmount ;
			
			// Example: executed 3 of target 10 gives 0.3, so the colour is colorLess50p and the
			// text reads 30%.
			progress = clMissionSystem.pProfilesMissionData.pStatus[ missionID ].pExecutedAmount / target ;
			
			if( clMissionSystem.pProfilesMissionData.pStatus[ missionID ].pExecutedAmount == 0 )
			{
				spritePercentageGauge.color = spritePercentageBase.color = colorLess0p ;
			}
			else if( progress < 0.5f )
			{
				spritePercentageGauge.color = spritePercentageBase.color = colorLess50p ;
			}
			else
			{
				spritePercentageGauge.color = spritePercentageBase.color = colorMore50p ;
			}
		}
		
		gaugePercent.SetValue( progress ) ;
		// The cast truncates, so 0.999 shows as 99%. Progress is not clamped, so an executed
		// amount above the target shows more than 100%.
		txtPercentage.text = (int)(progress * 100.0f) + "%" ;
	}
}
