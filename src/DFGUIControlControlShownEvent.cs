/*
 * Relays a dfControl's ControlShown event into the owning FSM or into all FSMs. OnEnter picks the
 * control and subscribes. Each raise stores the control and the supplied bool, then sends
 * sendEvent. OnExit unsubscribes from the control cached in OnEnter.
 */
using HutongGames.PlayMaker;

using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sends an FSM event when a component's ControlShown event is raised")]
public sealed class DFGUIControlControlShownEvent : FsmStateAction
{

	#region Fields

	private dfControl cachedTarget;

	[RequiredField]
	[CheckForComponent(typeof(dfControl))]
	[Tooltip("The dfControl instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;

	[RequiredField]
	[Tooltip("The FSM event to send when the event is raised.")]
	public FsmEvent sendEvent;

	[Tooltip("If checked, the event will be broadcast globally")]
	public bool broadcastEvent;
	public bool finishWhenEventFired;

	[UIHint(UIHint.Variable)]
	public FsmObject _control;
	[UIHint(UIHint.Variable)]
	public FsmBool _value;

	#endregion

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
		// With targetComponent empty, the lookup resolves target to a GameObject through
		// Fsm.GetOwnerDefaultTarget, which applies FsmOwnerDefault's choice between the owner and
		// a specified GameObject.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();
		cachedTarget.ControlShown += new PropertyChangedEventHandler<bool>(OnEventRaised);
	}

	public override void OnExit()
	{
		cachedTarget.ControlShown -= new PropertyChangedEventHandler<bool>(OnEventRaised);
		cachedTarget = null;
	}

	private void OnEventRaised(dfControl control, bool value)
	{
		if( _control != null ) _control.Value = control;
		else _control = control;
		if( _value != null ) _value.Value = value;
		else _value = value;
		if (broadcastEvent)
		{
			PlayMakerFSM.BroadcastEvent(sendEvent);
		}
		else
		{
			Fsm.Event(sendEvent);
		}
		// Finish follows the send, so the event is dispatched even when the action finishes on the
		// same raise.
		if (finishWhenEventFired)
		{
			Finish();
		}
	}

}
