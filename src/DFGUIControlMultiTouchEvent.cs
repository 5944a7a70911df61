/*
 * Forwards a dfControl's MultiTouch event to PlayMaker while the state is active. The control
 * found in OnEnter is cached so that OnExit detaches the handler from the same instance. Each
 * raise keeps the control in _control and the touch arguments in _touchData, then sends sendEvent
 * and optionally finishes the action.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip( "Sends an FSM event when a component's MultiTouch event is raised" )]
public sealed class DFGUIControlMultiTouchEvent : FsmStateAction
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
	public object _touchData;

	public DFGUIControlMultiTouchEvent()
	{
	}

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		sendEvent = null;
		_control = null;
		_touchData = null;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfControl>();
		cachedTarget.MultiTouch += OnEventRaised;
	}

	public override void OnExit()
	{
		cachedTarget.MultiTouch -= OnEventRaised;
		cachedTarget = null;
	}

	private void OnEventRaised( dfControl control, dfTouchEventArgs touchData )
	{
		// Writes into a bound variable if one is present; otherwise wraps control in a new
		// FsmObject through implicit conversion.
		if( _control != null ) _control.Value = control;
		else _control = control;
		_touchData = touchData;

		if( broadcastEvent )
		{
			PlayMakerFSM.BroadcastEvent( sendEvent );
		}
		else
		{
			Fsm.Event( sendEvent );
		}

		// Finishing does not remove the subscription; that happens only in OnExit, so later
		// touches still reach the handler until the state exits.
		if( finishWhenEventFired )
		{
			Finish();
		}
	}
}
