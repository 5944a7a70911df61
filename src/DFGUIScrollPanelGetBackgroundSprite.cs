/*
 * Copies a dfScrollPanel's BackgroundSprite name into an FSM string variable. OnEnter resolves and
 * caches the panel and reads the name once. It finishes at once unless everyFrame is set, in which
 * case OnUpdate keeps the variable in step with the panel until exit.
 */
using HutongGames.PlayMaker;
using UnityEngine;

using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#pragma warning disable 1591

[ActionCategory("zz_DF GUI - Container")]
[Tooltip("Gets the component's BackgroundSprite property")]
public sealed class DFGUIScrollPanelGetBackgroundSprite : FsmStateAction
{
	private dfScrollPanel cachedTarget;

	[RequiredField]
	[Tooltip("The GameObject containing the dfScrollPanel instance")]
	[CheckForComponent(typeof(dfScrollPanel))]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfScrollPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfScrollPanel targetComponent;

	[RequiredField]
	[Tooltip("Stores the BackgroundSprite value")]
	[UIHint(UIHint.Variable)]
	public FsmString storeBackgroundSprite;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		// Starts the output as a new, non-null FsmString.
		this.storeBackgroundSprite = new FsmString();
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		this.cachedTarget = ( this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfScrollPanel>() );
		this.storeBackgroundSprite.Value = this.cachedTarget.BackgroundSprite;
		
		// After finishing, OnUpdate no longer runs, so the variable holds the name as it was at
		// entry.
		if (!everyFrame)
		{
			this.Finish();
		}
	}
	
	public override void OnUpdate()
	{
		if (everyFrame)
		{
			this.storeBackgroundSprite.Value = this.cachedTarget.BackgroundSprite;
		}
	}

	public override void OnExit()
	{
		// Clearing the cache forces a fresh lookup on the next OnEnter.
		this.cachedTarget = null;
	}
}
