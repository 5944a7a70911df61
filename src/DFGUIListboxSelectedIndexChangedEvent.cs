/*
 * Forwards a dfListbox's SelectedIndexChanged event to the FSM as sendEvent, either to this FSM or
 * broadcast to all. The handler is attached in OnEnter and detached in OnExit, so selection
 * changes are heard only while the state is active. Before sending, the raising control and the
 * int value are copied into the optional variables.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Sends an FSM event when a component's SelectedIndexChanged event is raised")]
public sealed class DFGUIListboxSelectedIndexChangedEvent : FsmStateAction
{
	[CheckForComponent( typeof( dfListbox ) )]
	[RequiredField()]
	[Tooltip("The dfListbox instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfListbox targetComponent;

	[RequiredField()]
	[Tooltip("The FSM event to send when the event is raised.")]
	public FsmEvent sendEvent;

	[Tooltip("If checked, the event will be broadcast globally")]
	public bool broadcastEvent;

	public bool finishWhenEventFired = false;

	[UIHint( UIHint.Variable )]
	public FsmObject _control;

	[UIHint( UIHint.Variable )]
	public FsmInt _value;

	private dfListbox cachedTarget;

	public override void Reset()
	{
		cachedTarget = null;
		this.target = null;
		this.sendEvent = null;
		this._control = null;
		this._value = null;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfListbox>();
		cachedTarget.SelectedIndexChanged += new PropertyChangedEventHandler<int>( OnEventRaised );

	}

	public override void OnExit()
	{
		// Removal works because a delegate made from the same method and instance equals the one
		// added in OnEnter.
		cachedTarget.SelectedIndexChanged -= new PropertyChangedEventHandler<int>( OnEventRaised );
		this.cachedTarget = null;
	}

	private void OnEventRaised( dfControl control, int value )
	{
		if( this._control != null ) this._control.Value = control;
		else this._control = control;
		// Reset leaves _value null, so an unbound field is replaced with a new FsmInt built from
		// value by implicit conversion.
		if( this._value != null ) this._value.Value = value;
		else this._value = value;

		if( broadcastEvent )
		{
			PlayMakerFSM.BroadcastEvent( this.sendEvent );
		}
		else
		{
			Fsm.Event( this.sendEvent );
		}

		if( finishWhenEventFired )
		{
			Finish();
		}
	}
	
}
