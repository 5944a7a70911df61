/*
 * Writes a PlayMaker bool into a dfDropdown's ClickWhenSpacePressed flag. The write happens once
 * on entering the state, and again every frame when everyFrame is set. With resetOnExit on,
 * OnEnter saves the flag's prior value before overwriting it, and OnExit puts it back. That way
 * the change lasts only while the state is active.
 */
using System;
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Dropdown")]
[Tooltip("Sets the component's ClickWhenSpacePressed property")]
public sealed class DFGUIDropdownSetClickWhenSpacePressed : FsmStateAction
{
	#region Action parameters
	
	/// <summary>
	/// Holds the flag's value at entry; it is only filled, and only used, when resetOnExit is set.
	/// </summary>
	private bool _previousValue;
	
	private dfDropdown cachedTarget;

	[CheckForComponent( typeof( dfDropdown ) )]
	[RequiredField]
	[Tooltip( "The GameObject containing the dfDropdown instance" )]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfDropdown targetComponent;

	/// <summary>
	/// Despite its name, this field is read, not written: its value is what gets assigned to the
	/// dropdown.
	/// </summary>
	[Tooltip( "Stores the ClickWhenSpacePressed value" )]
	[RequiredField]
	public FsmBool storeClickWhenSpacePressed;
	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;
	[Tooltip( "If checked, resets the value of ClickWhenSpacePressed when exiting." )]
	public bool resetOnExit;
	#endregion


	#region Lifecycle methods
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		
		_previousValue = false;
		
		storeClickWhenSpacePressed =
			new FsmBool();
		
		everyFrame = false;
		
		resetOnExit = false;
	}
	
	public override void OnEnter()
	{
		cachedTarget = ( targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfDropdown>() );
		
		// The capture must come before the assignment below, or the saved value would already be
		// the new one.
		if( resetOnExit )
		{
			_previousValue =
				cachedTarget.ClickWhenSpacePressed;
		}
		
		cachedTarget.ClickWhenSpacePressed =
			storeClickWhenSpacePressed.Value;
		
		if( !everyFrame )
		{
			Finish();
		}
	}
	
	public override void OnUpdate()
	{
		// With everyFrame, the flag is re-applied each frame, overriding changes made elsewhere
		// while the state runs.
		if( everyFrame )
		{
			cachedTarget.ClickWhenSpacePressed =
				storeClickWhenSpacePressed.Value;
		}
	}

	public override void OnExit()
	{
		// The entry value is restored only if it was captured; otherwise the dropdown keeps the
		// value set by this action.
		if( resetOnExit )
		{
			cachedTarget.ClickWhenSpacePressed =
				_previousValue;
		}
		
		_previousValue = false;
		cachedTarget = null;
	}
	#endregion
}
