/*
 * Relays a dfControl's PivotChanged event to PlayMaker and records the new pivot as text. OnEnter
 * resolves the control once and subscribes, and OnExit removes the handler from that cached
 * control. Each raise stores the control and the pivot, sends sendEvent, and may finish the
 * action.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip( "Sends an FSM event when a component's PivotChanged event is raised" )]
public sealed class DFGUIControlPivotChangedEvent : FsmStateAction
{
	private dfControl cachedTarget;

	[ RequiredField()]
	[ CheckForComponent( typeof(dfControl) )]
	[ Tooltip( "The dfControl instance" )]
	public FsmOwnerDefault target;

	[ Tooltip( "If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." ) ]
	public dfControl targetComponent;

	[ RequiredField()]
	[ Tooltip( "The FSM event to send when the event is raised." ) ]
	public FsmEvent sendEvent;

	[ Tooltip( "If checked, the event will be broadcast globally" )]
	public bool broadcastEvent;

	public bool finishWhenEventFired = false;

	[UIHint(UIHint.Variable)]
	public FsmObject _control;

	[UIHint(UIHint.Variable)]
	public FsmString _value;

	public DFGUIControlPivotChangedEvent()
	{
	}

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
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfControl>();
		cachedTarget.PivotChanged += OnEventRaised;
	}

	public override void OnExit()
	{
		cachedTarget.PivotChanged -= OnEventRaised;
		cachedTarget = null;
	}

	private void OnEventRaised( dfControl control, dfPivotPoint value )
	{
		if( _control != null ) _control.Value = control;
		else _control = control;
		// The output is an FsmString, so the pivot is kept as the text ToString returns; a bound
		// variable is overwritten, and otherwise a new one is created by implicit conversion.
		if( _value != null ) _value.Value = value.ToString();
		else _value = value.ToString();

		if( broadcastEvent )
		{
			PlayMakerFSM.BroadcastEvent( sendEvent );
		}
		else
		{
			Fsm.Event( sendEvent );
		}

		// Finishing does not detach the handler; only OnExit does.
		if( finishWhenEventFired )
		{
			Finish();
		}
	}
}
