/*
 * Writes an FSM string into a dfListbox's SelectedValue on state entry, and every frame when
 * everyFrame is set. With resetOnExit, OnEnter first saves the current SelectedValue in
 * _previousValue and OnExit writes it back, so the change lasts only for the state. The listbox is
 * resolved once in OnEnter and cached until OnExit.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Sets the component's SelectedValue property")]
public sealed class DFGUIListboxSetSelectedValue : FsmStateAction
{
	[CheckForComponent( typeof( dfListbox ) )]
	[RequiredField()]
	[Tooltip("The GameObject containing the dfListbox instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfListbox targetComponent;

	[RequiredField()]
	[Tooltip("Stores the SelectedValue value")]
	public FsmString storeSelectedValue;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of SelectedValue when exiting.")]
	public bool resetOnExit;

	private string _previousValue;
	private dfListbox cachedTarget;

	public override void Reset()
	{
		cachedTarget = null;
		this.target = null;
		this._previousValue = null;
		this.storeSelectedValue = new FsmString();
		this.everyFrame = false;
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfListbox>();

		// The old value must be read before the assignment below; reading it after would save the
		// new value and make the restore a no-op.
		if( resetOnExit )
		{
			this._previousValue = cachedTarget.SelectedValue;
		}

		cachedTarget.SelectedValue = this.storeSelectedValue.Value;

		if( !everyFrame )
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if( everyFrame )
		{
			cachedTarget.SelectedValue = this.storeSelectedValue.Value;
		}
	}

	public override void OnExit()
	{
		if( resetOnExit )
		{
			cachedTarget.SelectedValue = this._previousValue;
		}

		this._previousValue = null;
		this.cachedTarget = null;
	}
	
}
