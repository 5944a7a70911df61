/*
 * Wraps the dfControl BringToFront call as a PlayMaker state action. On entering the state it
 * resolves the control and calls the method once, then finishes unless everyFrame is set; in that
 * case OnUpdate repeats the call until the state exits.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - *Control")]
public sealed class DFGUIControlCallBringToFront : FsmStateAction
{
	private dfControl cachedTarget;
	
	[RequiredField]
	[Tooltip("The GameObject containing the dfControl component")]
	[CheckForComponent(typeof(dfControl))]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
		
	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.everyFrame = false;
	}
		
	public override void OnEnter()
	{
		// An assigned targetComponent takes precedence, and the owner GameObject is searched only
		// when that slot is null.
		this.cachedTarget = this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfControl>();
		this.cachedTarget.BringToFront();
		if (!this.everyFrame)
		{
			base.Finish();
		}
	}

	public override void OnUpdate()
	{
		if (this.everyFrame)
		{
			this.cachedTarget.BringToFront();
		}
	}
		
	public override void OnExit()
	{
		this.cachedTarget = null;
	}
}
