/*
 * Turns a dfControl's PositionChanged event into an FSM event and exposes the new position as a
 * Vector2. The handler subscribed in OnEnter is removed in OnExit through cachedTarget, which is
 * set only in OnEnter. On each raise the control and the position are stored in the action before
 * sendEvent goes to this FSM or to every FSM.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip( "Sends an FSM event when a component's PositionChanged event is raised" )]
public sealed class DFGUIControlPositionChangedEvent : FsmStateAction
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
	public FsmVector2 _value;

	public DFGUIControlPositionChangedEvent()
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
		// targetComponent wins when it is assigned; otherwise the first dfControl on the
		// owner-default GameObject is used.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfControl>();
		cachedTarget.PositionChanged += OnEventRaised;
	}

	public override void OnExit()
	{
		cachedTarget.PositionChanged -= OnEventRaised;
		cachedTarget = null;
	}

	private void OnEventRaised( dfControl control, Vector2 value )
	{
		if( _control != null ) _control.Value = control;
		else _control = control;
		// Updates the bound FsmVector2, or creates one from the Vector2 if no variable is bound.
		if( _value != null ) _value.Value = value;
		else _value = value;

		if( broadcastEvent )
		{
			PlayMakerFSM.BroadcastEvent( sendEvent );
		}
		else
		{
			Fsm.Event( sendEvent );
		}

		if( finishWhenEventFired )
		{
			Finish();
		}
	}
}
