/*
 * Copies a dfControl's Size into a Vector2 FSM variable. OnEnter resolves the control, from
 * targetComponent or the target GameObject, and stores the size once. If everyFrame is set,
 * OnUpdate keeps refreshing the variable each frame so it tracks size changes while the state is
 * active. OnExit clears the cached control.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Gets the component's Size property")]
public sealed class DFGUIControlGetSize : FsmStateAction
{
	private dfControl cachedTarget;
	
	[RequiredField]
	[Tooltip("The GameObject containing the dfControl instance")]
	[CheckForComponent(typeof(dfControl))]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;
	
	[RequiredField]
	[UIHint(UIHint.Variable)]
	[Tooltip("Stores the Size value")]
	public FsmVector2 storeSize;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
		
	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.storeSize = new FsmVector2();
		this.everyFrame = false;
	}
		
	public override void OnEnter()
	{
		this.cachedTarget = this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfControl>();
		this.storeSize.Value = this.cachedTarget.Size;
		if (!this.everyFrame)
		{
			base.Finish();
		}
	}

	public override void OnUpdate()
	{
		if (this.everyFrame)
		{
			this.storeSize.Value = this.cachedTarget.Size;
		}
	}
		
	public override void OnExit()
	{
		this.cachedTarget = null;
	}
}
