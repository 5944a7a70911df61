/*
 * Sends a PlayMaker event when a child control is added to a dfControl. The handler subscribed in
 * OnEnter receives the container and the added child and stores both in FsmObject outputs. It then
 * sends sendEvent to this FSM or to all FSMs. OnExit detaches it from the control cached in
 * OnEnter.
 */
using HutongGames.PlayMaker;

using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sends an FSM event when a component's ControlAdded event is raised")]
public sealed class DFGUIControlControlAddedEvent : FsmStateAction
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
	public FsmObject _container;
	[UIHint(UIHint.Variable)]
	public FsmObject _child;

	#endregion

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		sendEvent = null;
		_container = null;
		_child = null;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();
		cachedTarget.ControlAdded += new ChildControlEventHandler(OnEventRaised);
	}

	public override void OnExit()
	{
		cachedTarget.ControlAdded -= new ChildControlEventHandler(OnEventRaised);
		cachedTarget = null;
	}

	private void OnEventRaised(dfControl container, dfControl child)
	{
		// When an output variable is assigned, its Value is overwritten; when none is assigned,
		// the field is replaced by a new FsmObject converted from the control.
		if( _container != null ) _container.Value = container;
		else _container = container;
		if( _child != null ) _child.Value = child;
		else _child = child;
		if (broadcastEvent)
		{
			PlayMakerFSM.BroadcastEvent(sendEvent);
		}
		else
		{
			Fsm.Event(sendEvent);
		}
		// With finishWhenEventFired off, the action keeps relaying additions until the state
		// exits.
		if (finishWhenEventFired)
		{
			Finish();
		}
	}

}
