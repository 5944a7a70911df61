/*
 * Sends a PlayMaker event when a child control is removed from a dfControl. OnEnter subscribes to
 * ControlRemoved on the chosen control. The handler records the container and the removed child in
 * FsmObject outputs, then sends sendEvent. OnExit unsubscribes and clears the cached reference.
 */
using HutongGames.PlayMaker;

using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sends an FSM event when a component's ControlRemoved event is raised")]
public sealed class DFGUIControlControlRemovedEvent : FsmStateAction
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
		cachedTarget.ControlRemoved += new ChildControlEventHandler(OnEventRaised);
	}

	public override void OnExit()
	{
		// Removal uses a fresh delegate that equals the one added in OnEnter, because delegates
		// compare by target object and method.
		cachedTarget.ControlRemoved -= new ChildControlEventHandler(OnEventRaised);
		cachedTarget = null;
	}

	private void OnEventRaised(dfControl container, dfControl child)
	{
		if( _container != null ) _container.Value = container;
		else _container = container;
		// _child receives the control passed as removed, so later actions can read which child
		// left.
		if( _child != null ) _child.Value = child;
		else _child = child;
		if (broadcastEvent)
		{
			PlayMakerFSM.BroadcastEvent(sendEvent);
		}
		else
		{
			// Without broadcasting, only the FSM running this action gets the event.
			Fsm.Event(sendEvent);
		}
		if (finishWhenEventFired)
		{
			Finish();
		}
	}

}
