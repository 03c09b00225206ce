/*
 * Debug menu drawn with immediate-mode GUI. OnGUI draws a "Close on Command" toggle and a toolbar
 * that switches between a page of FX and function buttons and a scrollable grid of metadata
 * options. Every button only logs and sets commandExecuted. At the end of OnGUI, if the toggle is
 * on, the menu manager is asked to clear the menu, and the flag is reset in either case. The pivot
 * springs in and out with a shadow, and the back notification returns to menu index 0.
 */
using UnityEngine;
using System;
using Object=UnityEngine.Object;

/// <summary>
/// OnGUI also runs in the editor outside play mode.
/// </summary>
[ExecuteInEditMode]
public class clSubDebugConsole : clSubMenu
{
	
	public clMenuPositionComponent		pMainPivot ;
	
	public int							toolbarInt;
	public string[]						toolbarStrings = { "Default", "MetaData" };
	
	private bool						toggleCloseOnCommand;
	private bool						commandExecuted;

	public Vector2						metadataSelectScrollPosition;
	public string[]						metaDataStrings = { "Option 1", "Option 2", "Option 3", "Option 4", "Option 5", "Option 6", "Option 7", "Option 8" };
	public Vector2						currentMetadataSelectScrollPosition;
	/// <summary>
	/// Static, so the chosen option persists across instances and menu reopenings.
	/// </summary>
	public static int					metaDataIndexSelector ;
	
	/// <summary>
	/// These three states are only shown on the button labels; pressing those buttons does not
	/// change them.
	/// </summary>
	private static bool					cameraFxState 					= true;
	private static bool					backgroundParticlesState 		= true;
	private static bool					fogState						= true;

	
	void Start()
	{ }
	
	
	public override void SpringInComponents()
	{
		pMainPivot.SpringToShowingPosition( 0.0f ) ;
		AttachShadow() ;
	}
	
	public override void SpringOutComponents()
	{
		pMainPivot.SpringToHiddenPosition( 0.0f ) ;
		RemoveShadow() ;
	}
	
	
	public override void RegisterObservers()
	{
		base.RegisterObservers() ;
		clNotificationCenter.AddObserver( this, "NTF_BTN_BACK" ) ;
	}
	
	public override void UnRegisterObservers()
	{
		base.UnRegisterObservers() ;
		clNotificationCenter.RemoveObserver( this, "NTF_BTN_BACK" ) ;
	}
	
	public void ToolBarDefault()
	{	
		GUILayout.Label( "FX" ) ;
		
		GUILayout.BeginHorizontal() ;
		if( GUILayout.Button( "Camera FX: " + cameraFxState.ToString() ) )
		{	Debug.Log( "Camera FX" ) ; commandExecuted = true ;	}
		
		if( GUILayout.Button( "Background Particles: " + backgroundParticlesState.ToString() ) )
		{	Debug.Log( "Background Particles" ) ; commandExecuted = true ;	}
		
		if( GUILayout.Button( "Fog: " + fogState.ToString() ) )
		{	Debug.Log( "Fog" ) ; commandExecuted = true ;	}
		GUILayout.EndHorizontal() ;
		
		GUILayout.Label( "SECTION B" ) ;
		
		GUILayout.BeginHorizontal() ;
		if( GUILayout.Button( "Function 1" ) )
		{	Debug.Log( "Function 1" ) ; commandExecuted = true ;	}
		
		if( GUILayout.Button( "Function 2" ) )
		{	Debug.Log( "Function 2" ) ; commandExecuted = true ;	}
		
		if( GUILayout.Button( "Function 3" ) )
		{	Debug.Log( "Function 3" ) ; commandExecuted = true ;	}
		GUILayout.EndHorizontal() ;
		
		if( GUILayout.Button( "DELETE PROFILES" ) )
		{	Debug.Log( "DELETE PROFILES" ) ; commandExecuted = true ;	}
		
	}
	
	private void ToolBarMetaData()
	{
		GUILayout.Label("Select Meta data:");
		// Fixed 400 by 300 viewport; the grid scrolls inside it.
		metadataSelectScrollPosition = GUILayout.BeginScrollView(metadataSelectScrollPosition, GUILayout.Width(400), GUILayout.Height(300));
		// Eight options in three columns give three rows, the last one holding two options.
		metaDataIndexSelector = GUILayout.SelectionGrid(metaDataIndexSelector, metaDataStrings, 3);
		GUILayout.EndScrollView();

		GUILayout.Label("Meta data Operations");
		GUILayout.BeginHorizontal();
		// metaDataIndexSelector is static and is used directly as an index, so it must stay within
		// metaDataStrings.
		if (GUILayout.Button("Execute Option")) { Debug.Log( "Meta data option : " + metaDataStrings[metaDataIndexSelector] ) ; commandExecuted = true ; }
		GUILayout.EndHorizontal();

		GUILayout.Label("Current Meta data: " + metaDataStrings[metaDataIndexSelector]);
	}
	
	private void OnGUI()
	{ 
		toggleCloseOnCommand = GUILayout.Toggle(toggleCloseOnCommand, "Close on Command");
		// The index picks a case below; values other than 0 and 1 draw no page.
		toolbarInt = GUILayout.Toolbar (toolbarInt, toolbarStrings);
		switch (toolbarInt) 
		{
			case 0:
				ToolBarDefault() ;
				break;
			case 1:
				ToolBarMetaData() ;
				break;
		}
		
		// Buttons report a click during the same OnGUI pass in which it is handled, so the flag is
		// checked and reset within that pass.
		if (toggleCloseOnCommand && commandExecuted) { clMenuManager.GetInstance().RequestClearMenu() ; }
		commandExecuted = false ;
	}
	
	public void NTF_BTN_BACK()
	{
		// Back always requests menu index 0, whichever page is showing.
		clGameRefs.pMenuManager.pScript.RequestMenuIndex( 0 ) ;
	}

	
}
