/*
 * Reads a dfScrollPanel's CanFocus flag into an FSM bool. OnEnter resolves and caches the panel
 * and stores the flag once. It then finishes, or with everyFrame set, OnUpdate re-reads the flag
 * on every frame until the state exits.
 */
using HutongGames.PlayMaker;
using UnityEngine;

using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#pragma warning disable 1591

[ActionCategory("zz_DF GUI - Container")]
[Tooltip("Gets the component's CanFocus property")]
public sealed class DFGUIScrollPanelGetCanFocus : FsmStateAction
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
	[Tooltip("Stores the CanFocus value")]
	public FsmBool storeCanFocus;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		// Provides a non-null FsmBool as the default output.
		this.storeCanFocus = new FsmBool();
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		this.cachedTarget = ( this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfScrollPanel>() );
		this.storeCanFocus.Value = this.cachedTarget.CanFocus;
		
		// Finishing stops further OnUpdate calls, so the flag is sampled only on entry when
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
			this.storeCanFocus.Value = this.cachedTarget.CanFocus;
		}
	}

	public override void OnExit()
	{
		// The panel is looked up again on the next entry.
		this.cachedTarget = null;
	}
}
