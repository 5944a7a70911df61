/*
 * Relays a dfControl's AnchorChanged event into PlayMaker. OnEnter picks the control and
 * subscribes. OnEventRaised stores the control and the new anchor as text, then sends sendEvent.
 * OnExit unsubscribes, and it needs OnEnter to have run first because it uses the control OnEnter
 * cached.
 */
using HutongGames.PlayMaker;

using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sends an FSM event when a component's AnchorChanged event is raised")]
public sealed class DFGUIControlAnchorChangedEvent : FsmStateAction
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
	public FsmString _value;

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
		// An assigned targetComponent takes precedence; otherwise GetComponent returns the first
		// dfControl on the GameObject resolved from target.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();
		cachedTarget.AnchorChanged += new PropertyChangedEventHandler<dfAnchorStyle>(OnEventRaised);
	}

	public override void OnExit()
	{
		// A new delegate for the same method on this instance compares equal to the one added in
		// OnEnter, so it removes that subscription.
		cachedTarget.AnchorChanged -= new PropertyChangedEventHandler<dfAnchorStyle>(OnEventRaised);
		cachedTarget = null;
	}

	private void OnEventRaised(dfControl control, dfAnchorStyle value)
	{
		if( _control != null ) _control.Value = control;
		else _control = control;
		// The anchor is stored as the enum's ToString text, because the output is a string
		// variable.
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
