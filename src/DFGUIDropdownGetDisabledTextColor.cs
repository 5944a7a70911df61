/*
 * Copies a dfDropdown's DisabledTextColor into a PlayMaker color variable. The value is read once
 * on entering the state. If everyFrame is set, the value is then re-read every frame by OnUpdate;
 * otherwise the action finishes straight away. OnExit only clears the cached dropdown.
 */
using System;
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Dropdown")]
[Tooltip("Gets the component's DisabledTextColor property")]
public sealed class DFGUIDropdownGetDisabledTextColor : FsmStateAction
{
	#region Action parameters

	private dfDropdown cachedTarget;

	[Tooltip( "The GameObject containing the dfDropdown instance" )]
	[CheckForComponent( typeof( dfDropdown ) )]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfDropdown targetComponent;

	// Secondary parameters

	[UIHint( UIHint.Variable )]
	[Tooltip( "Stores the DisabledTextColor value" )]
	[RequiredField]
	public FsmColor storeDisabledTextColor;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;
	#endregion


	#region Lifecycle methods
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		
		// Reset gives the output a new FsmColor so OnEnter always has an object to write into.
		storeDisabledTextColor = new FsmColor();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		// Only the first dfDropdown on the GameObject is found unless a specific instance is
		// assigned.
		cachedTarget = ( targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfDropdown>() );
		
		storeDisabledTextColor.Value =
			cachedTarget.DisabledTextColor;
		
		if( !everyFrame )
		{
			Finish();
		}
	}
	
	public override void OnUpdate()
	{
		// This check matches the one in OnEnter, so a one-shot action that is still updated does
		// not read again.
		if( everyFrame )
		{
			storeDisabledTextColor.Value =
				cachedTarget.DisabledTextColor;
		}
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}
	#endregion
}
