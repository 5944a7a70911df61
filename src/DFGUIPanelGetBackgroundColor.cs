/*
 * Copies a dfPanel's BackgroundColor into an FSM color variable on state entry, and on every frame
 * while everyFrame is set. OnEnter finds the panel, preferring an assigned targetComponent, and
 * caches it for OnUpdate; OnExit clears the cache so the next entry looks it up afresh.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Container")]
[Tooltip("Gets the component's BackgroundColor property")]
public sealed class DFGUIPanelGetBackgroundColor : FsmStateAction
{
	[CheckForComponent( typeof( dfPanel ) )]
	[RequiredField()]
	[Tooltip("The GameObject containing the dfPanel instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfPanel targetComponent;

	[RequiredField()]
	[UIHint( UIHint.Variable )]
	[Tooltip("Stores the BackgroundColor value")]
	public FsmColor storeBackgroundColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	private dfPanel cachedTarget;

	public override void Reset()
	{
		cachedTarget = null;
		this.target = null;
		this.storeBackgroundColor = new FsmColor();
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfPanel>();
		// Without everyFrame this is a one-time snapshot taken just before Finish.
		this.storeBackgroundColor.Value = cachedTarget.BackgroundColor;

		if( !everyFrame )
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if( everyFrame )
		{
			// Each frame re-reads the cached panel, so color changes made elsewhere reach the
			// variable.
			this.storeBackgroundColor.Value = cachedTarget.BackgroundColor;
		}
	}

	public override void OnExit()
	{
		this.cachedTarget = null;
	}
	
}
