/*
 * Reads a dfScrollPanel's AutoReset flag into an FSM bool. OnEnter resolves and caches the panel
 * and takes the first reading. It then finishes unless everyFrame is set, in which case OnUpdate
 * refreshes the variable on every frame until exit.
 */
using HutongGames.PlayMaker;
using UnityEngine;

using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#pragma warning disable 1591

[ActionCategory("zz_DF GUI - Container")]
[Tooltip("Gets the component's AutoReset property")]
public sealed class DFGUIScrollPanelGetAutoReset : FsmStateAction
{
	private dfScrollPanel cachedTarget;

	[RequiredField]
	[CheckForComponent(typeof(dfScrollPanel))]
	[Tooltip("The GameObject containing the dfScrollPanel instance")]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfScrollPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfScrollPanel targetComponent;

	[RequiredField]
	[UIHint(UIHint.Variable)]
	[Tooltip("Stores the AutoReset value")]
	public FsmBool storeAutoReset;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		// Replaces the output with a fresh, non-null FsmBool.
		this.storeAutoReset = new FsmBool();
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		this.cachedTarget = ( this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfScrollPanel>() );
		this.storeAutoReset.Value = this.cachedTarget.AutoReset;
		
		// A finished action receives no OnUpdate calls, so this one-off read is the only read when
		// everyFrame is off.
		if (!everyFrame)
		{
			this.Finish();
		}
	}
	
	public override void OnUpdate()
	{
		if (everyFrame)
		{
			this.storeAutoReset.Value = this.cachedTarget.AutoReset;
		}
	}

	public override void OnExit()
	{
		// The panel is resolved again on the next entry.
		this.cachedTarget = null;
	}
}
