/*
 * Turns a dfListbox's ItemClicked event into an FSM event. OnEnter subscribes a handler to the
 * resolved listbox and OnExit unsubscribes it, so the listener lives only while the state is
 * active. Each raise stores the clicked control and the int value into the optional variables,
 * then sends sendEvent to this FSM or broadcasts it to all FSMs.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Sends an FSM event when a component's ItemClicked event is raised")]
public sealed class DFGUIListboxItemClickedEvent : FsmStateAction
{
	[RequiredField()]
	[CheckForComponent( typeof( dfListbox ) )]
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
		cachedTarget.ItemClicked += new PropertyChangedEventHandler<int>( OnEventRaised );

	}

	public override void OnExit()
	{
		// A new delegate for the same method on the same instance compares equal, so this removes
		// the handler added in OnEnter.
		cachedTarget.ItemClicked -= new PropertyChangedEventHandler<int>( OnEventRaised );
		this.cachedTarget = null;
	}

	private void OnEventRaised( dfControl control, int value )
	{
		// With no variable bound, the field is replaced by a new one built from the value through
		// the Fsm type's implicit conversion.
		if( this._control != null ) this._control.Value = control;
		else this._control = control;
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

		// Without finishWhenEventFired the action stays unfinished, so each later click sends the
		// event again.
		if( finishWhenEventFired )
		{
			Finish();
		}
	}
	
}
