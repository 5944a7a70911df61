/*
 * Applies an FSM color to a dfListbox's ShadowColor on state entry and, with everyFrame, on each
 * frame after. When resetOnExit is set, the old color is saved in OnEnter before overwriting and
 * put back in OnExit. The cached listbox is shared by OnEnter, OnUpdate and OnExit and cleared on
 * exit.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Sets the component's ShadowColor property")]
public sealed class DFGUIListboxSetShadowColor : FsmStateAction
{
	[CheckForComponent( typeof( dfListbox ) )]
	[RequiredField()]
	[Tooltip("The GameObject containing the dfListbox instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfListbox targetComponent;

	[RequiredField()]
	[Tooltip("Stores the ShadowColor value")]
	public FsmColor storeShadowColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of ShadowColor when exiting.")]
	public bool resetOnExit;

	/// <summary>
	/// Held as a Color32, so the saved color keeps each channel as a byte from 0 to 255.
	/// </summary>
	private Color32 _previousValue;
	private dfListbox cachedTarget;

	public override void Reset()
	{
		cachedTarget = null;
		this.target = null;
		this._previousValue = new Color32();
		this.storeShadowColor = new FsmColor();
		this.everyFrame = false;
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfListbox>();

		if( resetOnExit )
		{
			this._previousValue = cachedTarget.ShadowColor;
		}

		cachedTarget.ShadowColor = this.storeShadowColor.Value;

		if( !everyFrame )
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if( everyFrame )
		{
			// Each frame's write replaces any other change to ShadowColor made while this state
			// runs.
			cachedTarget.ShadowColor = this.storeShadowColor.Value;
		}
	}

	public override void OnExit()
	{
		if( resetOnExit )
		{
			cachedTarget.ShadowColor = this._previousValue;
		}

		this._previousValue = new Color32();
		this.cachedTarget = null;
	}
	
}
