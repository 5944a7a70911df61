/*
 * Writes storeWidth into a dfControl's Width on state entry and, with everyFrame, on every update.
 * If resetOnExit is set, the width in place before the write is remembered and restored when the
 * state exits, which makes the change temporary.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sets the component's Width property")]
public sealed class DFGUIControlSetWidth : FsmStateAction
{
	private float _previousValue;
	private dfControl cachedTarget;
	
	[RequiredField]
	[Tooltip("The GameObject containing the dfControl instance")]
	[CheckForComponent(typeof(dfControl))]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;
	
	[RequiredField]
	[Tooltip("Stores the Width value")]
	public FsmFloat storeWidth;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of Width when exiting.")]
	public bool resetOnExit;
		
	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this._previousValue = 0f;
		this.storeWidth = new FsmFloat();
		this.everyFrame = false;
		this.resetOnExit = false;
	}
		
	public override void OnEnter()
	{
		this.cachedTarget = this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfControl>();
		if (this.resetOnExit)
		{
			// For example, a control 200 wide with storeWidth 120 shows 120 during the state and
			// returns to 200 in OnExit.
			this._previousValue = this.cachedTarget.Width;
		}
		this.cachedTarget.Width = this.storeWidth.Value;
		if (!this.everyFrame)
		{
			base.Finish();
		}
	}

	public override void OnUpdate()
	{
		if (this.everyFrame)
		{
			this.cachedTarget.Width = this.storeWidth.Value;
		}
	}
		
	public override void OnExit()
	{
		if (this.resetOnExit)
		{
			this.cachedTarget.Width = this._previousValue;
		}
		// This is reset to zero after the possible restore, matching the value Reset gives it.
		this._previousValue = 0f;
		this.cachedTarget = null;
	}
}
