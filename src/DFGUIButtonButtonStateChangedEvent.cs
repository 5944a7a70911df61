/*
 * Turns a dfButton's ButtonStateChanged event into a PlayMaker FSM event for as long as the state
 * is active. OnEnter resolves the button and subscribes, OnExit unsubscribes from that same cached
 * instance, and each raise copies the sender and the new state into variables before sending or
 * broadcasting sendEvent.
 */
using HutongGames.PlayMaker;

[Tooltip("Sends an FSM event when a component's ButtonStateChanged event is raised")]
[ActionCategory("zz_DF GUI - Button")]
public sealed class DFGUIButtonButtonStateChangedEvent : FsmStateAction
{
	private dfButton cachedTarget;

	[RequiredField]
	[CheckForComponent(typeof(dfButton))]
	[Tooltip("The dfButton instance")]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfButton component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfButton targetComponent;
	
	[Tooltip("The FSM event to send when the event is raised.")]
	[RequiredField]
	public FsmEvent sendEvent;

	[Tooltip("If checked, the event will be broadcast globally")]
	public bool broadcastEvent;

	public bool finishWhenEventFired;

	[UIHint(UIHint.Variable)] 
	public FsmObject _control;
	
	[UIHint(UIHint.Variable)] 
	public FsmString _value;
	
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		sendEvent = null;
		_control = null;
		_value = null;
	}
	
	public override void OnEnter()
	{
		// An assigned targetComponent takes priority; otherwise the dfButton found on the owner
		// target is used and kept so OnExit can unsubscribe from it.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
		cachedTarget.ButtonStateChanged += OnEventRaised;
	}

	public override void OnExit()
	{
		cachedTarget.ButtonStateChanged -= OnEventRaised;
		cachedTarget = null;
	}

	private void OnEventRaised(dfControl control, dfButton.ButtonState value)
	{
		// Outputs are written before the event is sent, so the receiving state can already read
		// them; a null field is given a fresh value instead.
		if( _control != null ) _control.Value = control;
		else _control = control;
		if( _value != null ) _value.Value = value.ToString();
		else _value = value.ToString();
		
		if (broadcastEvent)
		{
			PlayMakerFSM.BroadcastEvent(sendEvent);
		}
		else
		{
			Fsm.Event(sendEvent);
		}

		if (finishWhenEventFired)
		{
			Finish();
		}
	}
}
