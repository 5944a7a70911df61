/*
 * Writes an FSM colour into a dfScrollPanel's BackgroundColor on entry, or on every frame with
 * everyFrame set. With resetOnExit, OnEnter saves the panel's colour before overwriting it, and
 * OnExit puts that colour back. OnExit uses the panel and value that OnEnter cached, so it relies
 * on OnEnter having run first.
 */
using HutongGames.PlayMaker;
using UnityEngine;

using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#pragma warning disable 1591

[ActionCategory("zz_DF GUI - Container")]
[Tooltip("Sets the component's BackgroundColor property")]
public sealed class DFGUIScrollPanelSetBackgroundColor : FsmStateAction
{
	/// <summary>
	/// Color32 keeps one byte per channel, so the saved colour is held at 0–255 precision for each
	/// of red, green, blue and alpha.
	/// </summary>
	private UnityEngine.Color32 _previousValue;
	
	private dfScrollPanel cachedTarget;

	[RequiredField]
	[CheckForComponent(typeof(dfScrollPanel))]
	[Tooltip("The GameObject containing the dfScrollPanel instance")]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfScrollPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfScrollPanel targetComponent;

	[RequiredField]
	[Tooltip("Stores the BackgroundColor value")]
	public FsmColor storeBackgroundColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of BackgroundColor when exiting.")]
	public bool resetOnExit;
	
	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this._previousValue = default(UnityEngine.Color32);
		this.storeBackgroundColor = new FsmColor();
		this.everyFrame = false;
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		this.cachedTarget = ( this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfScrollPanel>() );
		
		if (this.resetOnExit)
		{
			this._previousValue = this.cachedTarget.BackgroundColor;
		}
		
		// storeBackgroundColor is the source of the new colour despite its name. For example, a
		// red panel with a blue variable and resetOnExit set turns blue on entry and red again on
		// exit.
		this.cachedTarget.BackgroundColor = this.storeBackgroundColor.Value;
		
		if (!everyFrame)
		{
			this.Finish();
		}
	}
	
	public override void OnUpdate()
	{
		if (everyFrame)
		{
			// Repeated each frame, so the panel follows the variable if the variable changes while
			// the state runs.
			this.cachedTarget.BackgroundColor = this.storeBackgroundColor.Value;
		}
	}

	public override void OnExit()
	{
		if (this.resetOnExit)
		{
			this.cachedTarget.BackgroundColor = this._previousValue;
		}
		
		// Cleared so that a later entry does not inherit this state's saved colour.
		this._previousValue = default(UnityEngine.Color32);
		this.cachedTarget = null;
	}
}
