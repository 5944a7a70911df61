/*
 * Reads a dfControl's Tooltip string into an FSM string variable. The control is resolved once per
 * state entry and its tooltip is copied into storeTooltip. The action finishes immediately unless
 * everyFrame is set; in that case the copy repeats on each update, so later tooltip changes reach
 * the variable.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Gets the component's HutongGames.PlayMaker.Tooltip property")]
public sealed class DFGUIControlGetTooltip : FsmStateAction
{
	private dfControl cachedTarget;
	
	[RequiredField]
	[Tooltip("The GameObject containing the dfControl instance")]
	[CheckForComponent(typeof(dfControl))]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;
	
	/// <summary>
	/// This must point at an FSM variable, whose previous value is overwritten on every read.
	/// </summary>
	[RequiredField]
	[UIHint(UIHint.Variable)]
	[Tooltip("Stores the HutongGames.PlayMaker.Tooltip value")]
	public FsmString storeTooltip;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
		
	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.storeTooltip = new FsmString();
		this.everyFrame = false;
	}
		
	public override void OnEnter()
	{
		this.cachedTarget = this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfControl>();
		this.storeTooltip.Value = this.cachedTarget.Tooltip;
		if (!this.everyFrame)
		{
			base.Finish();
		}
	}
		
	public override void OnUpdate()
	{
		if (this.everyFrame)
		{
			this.storeTooltip.Value = this.cachedTarget.Tooltip;
		}
	}
		
	public override void OnExit()
	{
		this.cachedTarget = null;
	}
}
