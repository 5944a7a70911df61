/*
 * Writes an FSM string into a dfScrollPanel's BackgroundSprite on entry, or on every frame with
 * everyFrame set. With resetOnExit, the panel's current sprite name is captured first and restored
 * on exit. Both OnEnter and OnExit use the panel that OnEnter caches, so the two must run as a
 * pair.
 */
using HutongGames.PlayMaker;
using UnityEngine;

using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#pragma warning disable 1591

[ActionCategory("zz_DF GUI - Container")]
[Tooltip("Sets the component's BackgroundSprite property")]
public sealed class DFGUIScrollPanelSetBackgroundSprite : FsmStateAction
{
	/// <summary>
	/// Holds the sprite name captured on entry, used only when resetOnExit is set; null after Reset
	/// or OnExit.
	/// </summary>
	private string _previousValue;
	
	private dfScrollPanel cachedTarget;

	[RequiredField]
	[Tooltip("The GameObject containing the dfScrollPanel instance")]
	[CheckForComponent(typeof(dfScrollPanel))]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfScrollPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfScrollPanel targetComponent;

	[RequiredField]
	[Tooltip("Stores the BackgroundSprite value")]
	public FsmString storeBackgroundSprite;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of BackgroundSprite when exiting.")]
	public bool resetOnExit;
	
	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this._previousValue = null;
		this.storeBackgroundSprite = new FsmString();
		this.everyFrame = false;
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		this.cachedTarget = ( this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfScrollPanel>() );
		
		if (this.resetOnExit)
		{
			this._previousValue = this.cachedTarget.BackgroundSprite;
		}
		
		// storeBackgroundSprite provides the new name. For example, if the panel shows one sprite,
		// the variable names another, and resetOnExit is set, the panel switches on entry and
		// switches back on exit.
		this.cachedTarget.BackgroundSprite = this.storeBackgroundSprite.Value;
		
		if (!everyFrame)
		{
			this.Finish();
		}
	}
	
	public override void OnUpdate()
	{
		if (everyFrame)
		{
			// Rewritten each frame, so edits to the variable during the state reach the panel.
			this.cachedTarget.BackgroundSprite = this.storeBackgroundSprite.Value;
		}
	}

	public override void OnExit()
	{
		if (this.resetOnExit)
		{
			// Whatever was captured is written back unchanged, including a null name if the panel
			// had one.
			this.cachedTarget.BackgroundSprite = this._previousValue;
		}
		
		this._previousValue = null;
		this.cachedTarget = null;
	}
}
