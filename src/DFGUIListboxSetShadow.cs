/*
 * Sets a dfListbox's Shadow flag from an FSM bool on entry, repeating each frame when everyFrame
 * is set. OnEnter caches the listbox and, if resetOnExit is on, records the prior flag first;
 * OnExit restores that flag and clears the cache.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Sets the component's Shadow property")]
public sealed class DFGUIListboxSetShadow : FsmStateAction
{
	[RequiredField()]
	[CheckForComponent( typeof( dfListbox ) )]
	[Tooltip("The GameObject containing the dfListbox instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfListbox targetComponent;

	[RequiredField()]
	[Tooltip("Stores the Shadow value")]
	public FsmBool storeShadow;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of Shadow when exiting.")]
	public bool resetOnExit;

	private bool _previousValue;
	private dfListbox cachedTarget;

	public override void Reset()
	{
		cachedTarget = null;
		this.target = null;
		this._previousValue = false;
		this.storeShadow = new FsmBool();
		this.everyFrame = false;
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfListbox>();

		if( resetOnExit )
		{
			// Example: Shadow is true and storeShadow is false; the listbox shows no shadow during
			// the state and true is written back on exit.
			this._previousValue = cachedTarget.Shadow;
		}

		cachedTarget.Shadow = this.storeShadow.Value;

		if( !everyFrame )
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if( everyFrame )
		{
			cachedTarget.Shadow = this.storeShadow.Value;
		}
	}

	public override void OnExit()
	{
		if( resetOnExit )
		{
			cachedTarget.Shadow = this._previousValue;
		}

		// Clearing to false keeps no value from this visit for the next one.
		this._previousValue = false;
		this.cachedTarget = null;
	}
	
}
