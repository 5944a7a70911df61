/*
 * Copies a dfScrollPanel's BackgroundColor into an FSM colour variable. OnEnter resolves and
 * caches the panel and reads the colour once. Unless everyFrame is set the action finishes right
 * away; otherwise OnUpdate copies the colour again each frame until the state exits.
 */
using HutongGames.PlayMaker;
using UnityEngine;

using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#pragma warning disable 1591

[ActionCategory("zz_DF GUI - Container")]
[Tooltip("Gets the component's BackgroundColor property")]
public sealed class DFGUIScrollPanelGetBackgroundColor : FsmStateAction
{
	private dfScrollPanel cachedTarget;

	[RequiredField]
	[Tooltip("The GameObject containing the dfScrollPanel instance")]
	[CheckForComponent(typeof(dfScrollPanel))]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfScrollPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfScrollPanel targetComponent;

	[RequiredField]
	[Tooltip("Stores the BackgroundColor value")]
	[UIHint(UIHint.Variable)]
	public FsmColor storeBackgroundColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		// Resets the output to a new, non-null FsmColor.
		this.storeBackgroundColor = new FsmColor();
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		this.cachedTarget = ( this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfScrollPanel>() );
		this.storeBackgroundColor.Value = this.cachedTarget.BackgroundColor;
		
		// Once finished, OnUpdate is not called, so without everyFrame later colour changes on the
		// panel are not tracked.
		if (!everyFrame)
		{
			this.Finish();
		}
	}
	
	public override void OnUpdate()
	{
		if (everyFrame)
		{
			this.storeBackgroundColor.Value = this.cachedTarget.BackgroundColor;
		}
	}

	public override void OnExit()
	{
		// The cache is dropped so that each entry looks the panel up again.
		this.cachedTarget = null;
	}
}
