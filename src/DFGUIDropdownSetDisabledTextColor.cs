/*
 * Applies a PlayMaker color to a dfDropdown's DisabledTextColor. The color is applied once on
 * entering the state, or every frame with everyFrame. When resetOnExit is checked, the color
 * present at entry is saved first and written back in OnExit. A temporary change of color is
 * therefore undone when the state is left.
 */
using System;
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Dropdown")]
[Tooltip("Sets the component's DisabledTextColor property")]
public sealed class DFGUIDropdownSetDisabledTextColor : FsmStateAction
{
	#region Action parameters
	
	/// <summary>
	/// The saved copy is a Color32, so the restored color is stored as one byte per channel.
	/// </summary>
	private UnityEngine.Color32 _previousValue;
	
	private dfDropdown cachedTarget;

	[CheckForComponent( typeof( dfDropdown ) )]
	[RequiredField]
	[Tooltip( "The GameObject containing the dfDropdown instance" )]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfDropdown targetComponent;

	/// <summary>
	/// This is the input color pushed onto the dropdown, not a destination.
	/// </summary>
	[Tooltip( "Stores the DisabledTextColor value" )]
	[RequiredField]
	public FsmColor storeDisabledTextColor;
	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;
	[Tooltip( "If checked, resets the value of DisabledTextColor when exiting." )]
	public bool resetOnExit;
	#endregion


	#region Lifecycle methods
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		
		_previousValue = new UnityEngine.Color32();
		
		storeDisabledTextColor =
			new FsmColor();
		
		everyFrame = false;
		
		resetOnExit = false;
	}
	
	public override void OnEnter()
	{
		cachedTarget = ( targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfDropdown>() );
		
		// The old color is read before the assignment below so the restore has the original value.
		if( resetOnExit )
		{
			_previousValue =
				cachedTarget.DisabledTextColor;
		}
		
		cachedTarget.DisabledTextColor =
			storeDisabledTextColor.Value;
		
		if( !everyFrame )
		{
			Finish();
		}
	}
	
	public override void OnUpdate()
	{
		// Repeated writes keep the dropdown at this color even if something else changes it
		// mid-state.
		if( everyFrame )
		{
			cachedTarget.DisabledTextColor =
				storeDisabledTextColor.Value;
		}
	}

	public override void OnExit()
	{
		// The saved color is only valid when resetOnExit was also set on entry.
		if( resetOnExit )
		{
			cachedTarget.DisabledTextColor =
				_previousValue;
		}
		
		_previousValue = new UnityEngine.Color32();
		cachedTarget = null;
	}
	#endregion
}
