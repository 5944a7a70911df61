/*
 * Applies an FSM color to a dfPanel's BackgroundColor on state entry and, with everyFrame, on each
 * frame after. If resetOnExit is set, OnEnter saves the current color before writing, and OnExit
 * writes it back, so the panel returns to its prior color once the state ends. The panel is
 * resolved once and cached across the callbacks.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Container")]
[Tooltip("Sets the component's BackgroundColor property")]
public sealed class DFGUIPanelSetBackgroundColor : FsmStateAction
{
	[CheckForComponent( typeof( dfPanel ) )]
	[RequiredField()]
	[Tooltip("The GameObject containing the dfPanel instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfPanel targetComponent;

	[RequiredField()]
	[Tooltip("Stores the BackgroundColor value")]
	public FsmColor storeBackgroundColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of BackgroundColor when exiting.")]
	public bool resetOnExit;

	/// <summary>
	/// Kept as a Color32, holding each channel of the saved color as a byte from 0 to 255.
	/// </summary>
	private Color32 _previousValue;
	private dfPanel cachedTarget;

	public override void Reset()
	{
		cachedTarget = null;
		this.target = null;
		this._previousValue = new Color32();
		this.storeBackgroundColor = new FsmColor();
		this.everyFrame = false;
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfPanel>();

		// This read must precede the write below, or the saved color would be the new one.
		if( resetOnExit )
		{
			this._previousValue = cachedTarget.BackgroundColor;
		}

		cachedTarget.BackgroundColor = this.storeBackgroundColor.Value;

		if( !everyFrame )
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if( everyFrame )
		{
			cachedTarget.BackgroundColor = this.storeBackgroundColor.Value;
		}
	}

	public override void OnExit()
	{
		if( resetOnExit )
		{
			cachedTarget.BackgroundColor = this._previousValue;
		}

		this._previousValue = new Color32();
		this.cachedTarget = null;
	}
	
}
