/*
 * Pushes the value of the storeRelativePosition variable, which this action reads as input, into a
 * dfControl's RelativePosition from a PlayMaker state. OnEnter resolves the control, optionally
 * records the current position, then writes the new one; everyFrame keeps writing it on each
 * update. With resetOnExit set, OnExit writes the recorded position back, so the change lasts only
 * while the state is active.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sets the component's RelativePosition property")]
public sealed class DFGUIControlSetRelativePosition : FsmStateAction
{
	/// <summary>
	/// This holds the position from before the action's first write. It is captured only when
	/// resetOnExit is set and is otherwise left at its default.
	/// </summary>
	private Vector3 _previousValue;
	private dfControl cachedTarget;
	
	[RequiredField]
	[Tooltip("The GameObject containing the dfControl instance")]
	[CheckForComponent(typeof(dfControl))]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;
	
	[RequiredField]
	[Tooltip("Stores the RelativePosition value")]
	public FsmVector3 storeRelativePosition;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of RelativePosition when exiting.")]
	public bool resetOnExit;
		
	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this._previousValue = default(Vector3);
		this.storeRelativePosition = new FsmVector3();
		this.everyFrame = false;
		this.resetOnExit = false;
	}
		
	public override void OnEnter()
	{
		this.cachedTarget = this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfControl>();
		// The snapshot must come before the write below, or it would record the new position
		// instead of the original.
		if (this.resetOnExit)
		{
			this._previousValue = this.cachedTarget.RelativePosition;
		}
		this.cachedTarget.RelativePosition = this.storeRelativePosition.Value;
		if (!this.everyFrame)
		{
			base.Finish();
		}
	}

	public override void OnUpdate()
	{
		if (this.everyFrame)
		{
			this.cachedTarget.RelativePosition = this.storeRelativePosition.Value;
		}
	}
		
	public override void OnExit()
	{
		if (this.resetOnExit)
		{
			this.cachedTarget.RelativePosition = this._previousValue;
		}
		this._previousValue = default(Vector3);
		this.cachedTarget = null;
	}
}
