/*
 * Assigns the string in storeTooltip to a dfControl's Tooltip while a PlayMaker state runs.
 * OnEnter resolves the control, saves the old tooltip if resetOnExit is checked, and writes the
 * new one; everyFrame keeps reapplying it on each update. On exit the saved tooltip is put back
 * when requested, and both the saved text and the cached control are cleared.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sets the component's HutongGames.PlayMaker.Tooltip property")]
public sealed class DFGUIControlSetTooltip : FsmStateAction
{
	private string _previousValue;
	private dfControl cachedTarget;
	
	[RequiredField]
	[Tooltip("The GameObject containing the dfControl instance")]
	[CheckForComponent(typeof(dfControl))]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;
	
	[RequiredField]
	[Tooltip("Stores the HutongGames.PlayMaker.Tooltip value")]
	public FsmString storeTooltip;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of HutongGames.PlayMaker.Tooltip when exiting.")]
	public bool resetOnExit;
		
	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this._previousValue = null;
		this.storeTooltip = new FsmString();
		this.everyFrame = false;
		this.resetOnExit = false;
	}
		
	public override void OnEnter()
	{
		this.cachedTarget = this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfControl>();
		// Saving happens before the assignment so that the restore in OnExit brings back the
		// tooltip the control had on entry.
		if (this.resetOnExit)
		{
			this._previousValue = this.cachedTarget.Tooltip;
		}
		this.cachedTarget.Tooltip = this.storeTooltip.Value;
		if (!this.everyFrame)
		{
			base.Finish();
		}
	}

	public override void OnUpdate()
	{
		if (this.everyFrame)
		{
			this.cachedTarget.Tooltip = this.storeTooltip.Value;
		}
	}
		
	public override void OnExit()
	{
		if (this.resetOnExit)
		{
			this.cachedTarget.Tooltip = this._previousValue;
		}
		this._previousValue = null;
		this.cachedTarget = null;
	}
}
