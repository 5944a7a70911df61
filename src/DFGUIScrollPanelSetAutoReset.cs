/*
 * Writes an FSM bool into a dfScrollPanel's AutoReset flag on entry, and again each frame when
 * everyFrame is set. With resetOnExit, OnEnter records the panel's flag before overwriting it, and
 * OnExit restores it. Both steps use the panel that OnEnter cached, so OnExit depends on OnEnter
 * having run.
 */
using HutongGames.PlayMaker;
using UnityEngine;

using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#pragma warning disable 1591

[ActionCategory("zz_DF GUI - Container")]
[Tooltip("Sets the component's AutoReset property")]
public sealed class DFGUIScrollPanelSetAutoReset : FsmStateAction
{
	/// <summary>
	/// Stores the flag saved on entry; it is used only when resetOnExit is set.
	/// </summary>
	private bool _previousValue;
	
	private dfScrollPanel cachedTarget;

	[RequiredField]
	[CheckForComponent(typeof(dfScrollPanel))]
	[Tooltip("The GameObject containing the dfScrollPanel instance")]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfScrollPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfScrollPanel targetComponent;

	[RequiredField]
	[Tooltip("Stores the AutoReset value")]
	public FsmBool storeAutoReset;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of AutoReset when exiting.")]
	public bool resetOnExit;
	
	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this._previousValue = false;
		this.storeAutoReset = new FsmBool();
		this.everyFrame = false;
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		this.cachedTarget = ( this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfScrollPanel>() );
		
		if (this.resetOnExit)
		{
			this._previousValue = this.cachedTarget.AutoReset;
		}
		
		// storeAutoReset supplies the value written here. For example, with the panel at false,
		// the variable at true and resetOnExit set, entry saves false and writes true, and exit
		// writes false back.
		this.cachedTarget.AutoReset = this.storeAutoReset.Value;
		
		if (!everyFrame)
		{
			this.Finish();
		}
	}
	
	public override void OnUpdate()
	{
		if (everyFrame)
		{
			// Reapplied every frame, so another writer cannot keep a different value while the
			// state is active.
			this.cachedTarget.AutoReset = this.storeAutoReset.Value;
		}
	}

	public override void OnExit()
	{
		if (this.resetOnExit)
		{
			this.cachedTarget.AutoReset = this._previousValue;
		}
		
		this._previousValue = false;
		this.cachedTarget = null;
	}
}
