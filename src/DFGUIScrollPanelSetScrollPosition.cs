/*
 * Writes an FSM Vector2 into a dfScrollPanel's ScrollPosition on entry, or on every frame with
 * everyFrame set. With resetOnExit, OnEnter captures the current position before moving the panel,
 * and OnExit scrolls back to it. OnExit uses the panel and position that OnEnter cached, so it
 * depends on OnEnter having run.
 */
using HutongGames.PlayMaker;
using UnityEngine;

using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#pragma warning disable 1591

[ActionCategory("zz_DF GUI - Container")]
[Tooltip("Sets the component's ScrollPosition property")]
public sealed class DFGUIScrollPanelSetScrollPosition : FsmStateAction
{
	/// <summary>
	/// Holds the scroll position captured on entry; it defaults to (0,0) and is used only when
	/// resetOnExit is set.
	/// </summary>
	private UnityEngine.Vector2 _previousValue;
	
	private dfScrollPanel cachedTarget;

	[RequiredField]
	[CheckForComponent(typeof(dfScrollPanel))]
	[Tooltip("The GameObject containing the dfScrollPanel instance")]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfScrollPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfScrollPanel targetComponent;

	[RequiredField]
	[Tooltip("Stores the ScrollPosition value")]
	public FsmVector2 storeScrollPosition;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of ScrollPosition when exiting.")]
	public bool resetOnExit;
	
	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this._previousValue = default(UnityEngine.Vector2);
		this.storeScrollPosition = new FsmVector2();
		this.everyFrame = false;
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		this.cachedTarget = ( this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfScrollPanel>() );
		
		if (this.resetOnExit)
		{
			this._previousValue = this.cachedTarget.ScrollPosition;
		}
		
		// storeScrollPosition supplies the target position. For example, with the panel at
		// (0,120), the variable at (0,0) and resetOnExit set, entry saves (0,120) and jumps to the
		// top, and exit returns to (0,120).
		this.cachedTarget.ScrollPosition = this.storeScrollPosition.Value;
		
		if (!everyFrame)
		{
			this.Finish();
		}
	}
	
	public override void OnUpdate()
	{
		if (everyFrame)
		{
			// Applied every frame, so user scrolling is overridden while the state stays active.
			this.cachedTarget.ScrollPosition = this.storeScrollPosition.Value;
		}
	}

	public override void OnExit()
	{
		if (this.resetOnExit)
		{
			this.cachedTarget.ScrollPosition = this._previousValue;
		}
		
		// Returned to (0,0) so that a later entry starts without this state's saved position.
		this._previousValue = default(UnityEngine.Vector2);
		this.cachedTarget = null;
	}
}
