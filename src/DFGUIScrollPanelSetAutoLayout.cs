/*
 * Writes an FSM bool into a dfScrollPanel's AutoLayout flag, once in OnEnter or on every frame
 * with everyFrame set. It can also put the panel's earlier value back when the state exits.
 * OnEnter must run first, because it caches the panel and, with resetOnExit, saves the old value
 * that OnExit restores.
 */
using HutongGames.PlayMaker;
using UnityEngine;

using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#pragma warning disable 1591

[ActionCategory("zz_DF GUI - Container")]
[Tooltip("Sets the component's AutoLayout property")]
public sealed class DFGUIScrollPanelSetAutoLayout : FsmStateAction
{
	/// <summary>
	/// Holds the panel's flag as saved in OnEnter; it is read back only when resetOnExit is set.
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
	[Tooltip("Stores the AutoLayout value")]
	public FsmBool storeAutoLayout;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of AutoLayout when exiting.")]
	public bool resetOnExit;
	
	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this._previousValue = false;
		this.storeAutoLayout = new FsmBool();
		this.everyFrame = false;
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		this.cachedTarget = ( this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfScrollPanel>() );
		
		if (this.resetOnExit)
		{
			this._previousValue = this.cachedTarget.AutoLayout;
		}
		
		// Despite its name, storeAutoLayout is the source here. For example, with the panel at
		// true, the variable at false and resetOnExit set, OnEnter saves true and writes false,
		// and OnExit writes true back.
		this.cachedTarget.AutoLayout = this.storeAutoLayout.Value;
		
		if (!everyFrame)
		{
			this.Finish();
		}
	}
	
	public override void OnUpdate()
	{
		// With everyFrame set, any change made to the flag elsewhere is overwritten on the next
		// frame.
		if (everyFrame)
		{
			this.cachedTarget.AutoLayout = this.storeAutoLayout.Value;
		}
	}

	public override void OnExit()
	{
		if (this.resetOnExit)
		{
			this.cachedTarget.AutoLayout = this._previousValue;
		}
		
		this._previousValue = false;
		this.cachedTarget = null;
	}
}
