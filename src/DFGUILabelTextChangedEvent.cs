/*
 * Turns a dfLabel's TextChanged callback into a PlayMaker FSM event. OnEnter subscribes a handler
 * on the resolved label and never finishes, so the subscription lives until OnExit removes it from
 * the same cached instance. Each callback stores the control and new text, sends the event locally
 * or to all FSMs, and can then finish the action.
 */
using System.Runtime.CompilerServices;
using HutongGames.PlayMaker;
using UnityEngine.Serialization;
[ActionCategory("zz_DF GUI - Label (RichText)")]
[Tooltip("Sends an FSM event when a component's TextChanged event is raised")]
public sealed class DFGUILabelTextChangedEvent : FsmStateAction
{
	private dfLabel cachedTarget;

	[Tooltip("The dfLabel instance")]
	[CheckForComponent(typeof(dfLabel))]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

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
		cachedTarget = targetComponent ?? base.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>();
		cachedTarget.TextChanged += OnEventRaised;
	}

	public override void OnExit()
	{
		// Unsubscribing needs the same instance that was subscribed in OnEnter, which is why the
		// reference is cached.
		cachedTarget.TextChanged -= OnEventRaised;
		cachedTarget = null;
	}

	private void OnEventRaised(dfControl control, string value)
	{
		// An unassigned variable slot is replaced, through the implicit conversion, by a new
		// variable holding the value.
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
			base.Fsm.Event(sendEvent);
		}
		if (finishWhenEventFired)
		{
			Finish();
		}
	}
}
