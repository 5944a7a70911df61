/*
 * Assigns a PlayMaker string to a dfDropdown's ItemHighlight. It is assigned once on entry, or
 * each frame with everyFrame. resetOnExit makes OnEnter remember the highlight that was set
 * before. OnExit then restores it, so the dropdown returns to its earlier look when the state
 * ends.
 */
using System;
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Dropdown")]
[Tooltip("Sets the component's ItemHighlight property")]
public sealed class DFGUIDropdownSetItemHighlight : FsmStateAction
{
	#region Action parameters
	
	/// <summary>
	/// Holds the highlight string from before entry for the optional restore.
	/// </summary>
	private string _previousValue;
	
	private dfDropdown cachedTarget;

	[CheckForComponent( typeof( dfDropdown ) )]
	[RequiredField]
	[Tooltip( "The GameObject containing the dfDropdown instance" )]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfDropdown targetComponent;

	/// <summary>
	/// Read as the new highlight value, not filled in by the action.
	/// </summary>
	[Tooltip( "Stores the ItemHighlight value" )]
	[RequiredField]
	public FsmString storeItemHighlight;
	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;
	[Tooltip( "If checked, resets the value of ItemHighlight when exiting." )]
	public bool resetOnExit;
	#endregion


	#region Lifecycle methods
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		
		_previousValue = null;
		
		storeItemHighlight =
			new FsmString();
		
		everyFrame = false;
		
		resetOnExit = false;
	}
	
	public override void OnEnter()
	{
		cachedTarget = ( targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfDropdown>() );
		
		// The previous string is captured first; reversing these steps would save the new value
		// instead.
		if( resetOnExit )
		{
			_previousValue =
				cachedTarget.ItemHighlight;
		}
		
		cachedTarget.ItemHighlight =
			storeItemHighlight.Value;
		
		if( !everyFrame )
		{
			Finish();
		}
	}
	
	public override void OnUpdate()
	{
		// Each frame the highlight is written again, keeping it fixed while the state is active.
		if( everyFrame )
		{
			cachedTarget.ItemHighlight =
				storeItemHighlight.Value;
		}
	}

	public override void OnExit()
	{
		// The restore only happens when the capture in OnEnter ran.
		if( resetOnExit )
		{
			cachedTarget.ItemHighlight =
				_previousValue;
		}
		
		_previousValue = null;
		cachedTarget = null;
	}
	#endregion
}
