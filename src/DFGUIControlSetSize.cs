/*
 * Sets a dfControl's Size from the Vector2 held in storeSize, which this action reads as input.
 * The control is resolved on entry; when resetOnExit is set, the original size is saved first and
 * restored in OnExit. everyFrame repeats the write on each update, for instance to follow an
 * animated storeSize.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sets the component's Size property")]
public sealed class DFGUIControlSetSize : FsmStateAction
{
	/// <summary>
	/// Holds the size from before entry. For example, if the control was (100, 40) when the state
	/// began, OnExit writes (100, 40) back and then zeroes this field.
	/// </summary>
	private Vector2 _previousValue;
	private dfControl cachedTarget;
	
	[RequiredField]
	[Tooltip("The GameObject containing the dfControl instance")]
	[CheckForComponent(typeof(dfControl))]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;
	
	[RequiredField]
	[Tooltip("Stores the Size value")]
	public FsmVector2 storeSize;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of Size when exiting.")]
	public bool resetOnExit;
		
	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this._previousValue = default(Vector2);
		this.storeSize = new FsmVector2();
		this.everyFrame = false;
		this.resetOnExit = false;
	}
		
	public override void OnEnter()
	{
		this.cachedTarget = this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfControl>();
		if (this.resetOnExit)
		{
			this._previousValue = this.cachedTarget.Size;
		}
		this.cachedTarget.Size = this.storeSize.Value;
		if (!this.everyFrame)
		{
			base.Finish();
		}
	}

	public override void OnUpdate()
	{
		if (this.everyFrame)
		{
			this.cachedTarget.Size = this.storeSize.Value;
		}
	}
		
	public override void OnExit()
	{
		if (this.resetOnExit)
		{
			this.cachedTarget.Size = this._previousValue;
		}
		// This is cleared after the possible restore, together with the cached control.
		this._previousValue = default(Vector2);
		this.cachedTarget = null;
	}
}
