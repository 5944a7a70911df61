/*
 * Turns a dfScrollbar's ValueChanged event into a PlayMaker event while the state is active. Each
 * change copies the control and the new value into optional FSM variables, then sends sendEvent
 * either to this FSM or broadcast to all FSMs. OnEnter subscribes and OnExit unsubscribes on the
 * same cached component, so the handler runs only between them.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Slider/Scroll/ProgressBar")]
[Tooltip("Sends an FSM event when a component's ValueChanged event is raised")]
public sealed class DFGUIScrollbarValueChangedEvent : FsmStateAction
{
	private dfScrollbar cachedTarget;

	[RequiredField]
	[CheckForComponent(typeof(dfScrollbar))]
	[Tooltip("The dfScrollbar instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfScrollbar component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfScrollbar targetComponent;

	[Tooltip("The FSM event to send when the event is raised.")]
	[RequiredField]
	public FsmEvent sendEvent;

	[Tooltip("If checked, the event will be broadcast globally")]
	public bool broadcastEvent;

	/// <summary>
	/// When false, the action stays active and forwards every later ValueChanged until the state
	/// exits.
	/// </summary>
	public bool finishWhenEventFired;

	[UIHint(UIHint.Variable)]
	public FsmObject _control;

	[UIHint(UIHint.Variable)]
	public FsmFloat _value;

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
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfScrollbar>();
		cachedTarget.ValueChanged += OnEventRaised;
	}

	public override void OnExit()
	{
		// Unsubscribing here keeps the component from calling into this action after its state has
		// ended.
		cachedTarget.ValueChanged -= OnEventRaised;
		cachedTarget = null;
	}

	/// <summary>
	/// The variables are written before the event is sent, so anything reacting to sendEvent
	/// already sees the new control and value.
	/// </summary>
	private void OnEventRaised(dfControl control, float value)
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
		if (finishWhenEventFired)
		{
			Finish();
		}
	}

}
