/*
 * Sets a dfDropdown's ItemHeight from a PlayMaker int. The height is set on entry and, with
 * everyFrame, reapplied every frame. If resetOnExit is set, the height seen on entry is remembered
 * and restored when the state exits.
 */
using System;
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Dropdown")]
[Tooltip("Sets the component's ItemHeight property")]
public sealed class DFGUIDropdownSetItemHeight : FsmStateAction
{
	#region Action parameters
	
	/// <summary>
	/// Entry height, kept only so OnExit can undo the change.
	/// </summary>
	private int _previousValue;
	
	private dfDropdown cachedTarget;

	[CheckForComponent( typeof( dfDropdown ) )]
	[RequiredField]
	[Tooltip( "The GameObject containing the dfDropdown instance" )]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfDropdown targetComponent;

	/// <summary>
	/// Supplies the height to apply; nothing is written back to it.
	/// </summary>
	[Tooltip( "Stores the ItemHeight value" )]
	[RequiredField]
	public FsmInt storeItemHeight;
	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;
	[Tooltip( "If checked, resets the value of ItemHeight when exiting." )]
	public bool resetOnExit;
	#endregion


	#region Lifecycle methods
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		
		_previousValue = 0;
		
		storeItemHeight =
			new FsmInt();
		
		everyFrame = false;
		
		resetOnExit = false;
	}
	
	public override void OnEnter()
	{
		cachedTarget = ( targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfDropdown>() );
		
		// Example: ItemHeight 20, storeItemHeight 30, resetOnExit on. 20 is saved, the dropdown
		// uses 30 while the state runs, and OnExit sets it back to 20.
		if( resetOnExit )
		{
			_previousValue =
				cachedTarget.ItemHeight;
		}
		
		cachedTarget.ItemHeight =
			storeItemHeight.Value;
		
		if( !everyFrame )
		{
			Finish();
		}
	}
	
	public override void OnUpdate()
	{
		if( everyFrame )
		{
			cachedTarget.ItemHeight =
				storeItemHeight.Value;
		}
	}

	public override void OnExit()
	{
		// Restoring only under resetOnExit matches the capture in OnEnter, so an uncaptured value
		// is never written.
		if( resetOnExit )
		{
			cachedTarget.ItemHeight =
				_previousValue;
		}
		
		_previousValue = 0;
		cachedTarget = null;
	}
	#endregion
}
