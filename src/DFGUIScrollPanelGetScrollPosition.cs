/*
 * Copies a dfScrollPanel's ScrollPosition into an FSM Vector2 variable. OnEnter resolves and
 * caches the panel and takes one reading. The action finishes at once unless everyFrame is set, in
 * which case OnUpdate refreshes the position each frame, tracking scrolling while the state is
 * active.
 */
using HutongGames.PlayMaker;
using UnityEngine;

using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#pragma warning disable 1591

[ActionCategory("zz_DF GUI - Container")]
[Tooltip("Gets the component's ScrollPosition property")]
public sealed class DFGUIScrollPanelGetScrollPosition : FsmStateAction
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
	[Tooltip("Stores the ScrollPosition value")]
	public FsmVector2 storeScrollPosition;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		// Gives the output a fresh, non-null FsmVector2.
		this.storeScrollPosition = new FsmVector2();
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		this.cachedTarget = ( this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfScrollPanel>() );
		this.storeScrollPosition.Value = this.cachedTarget.ScrollPosition;
		
		// Without everyFrame the action finishes here, and no OnUpdate follows, so scrolling after
		// entry is not reflected.
		if (!everyFrame)
		{
			this.Finish();
		}
	}
	
	public override void OnUpdate()
	{
		if (everyFrame)
		{
			this.storeScrollPosition.Value = this.cachedTarget.ScrollPosition;
		}
	}

	public override void OnExit()
	{
		// Dropping the cache forces a fresh lookup on the next entry.
		this.cachedTarget = null;
	}
}
