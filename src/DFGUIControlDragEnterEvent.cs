/*
 * Relays DragEnter from a dfControl as an FSM event. OnEnter resolves the control and attaches the
 * handler. Each time a drag enters, the handler saves the control and drag arguments, sends
 * sendEvent, and may finish. OnExit detaches the handler using the control cached on entry.
 */
using HutongGames.PlayMaker;

using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sends an FSM event when a component's DragEnter event is raised")]
public sealed class DFGUIControlDragEnterEvent : FsmStateAction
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
	public object _dragEvent;

	#endregion

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		sendEvent = null;
		_control = null;
		_dragEvent = null;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();
		cachedTarget.DragEnter += new DragEventHandler(OnEventRaised);
	}

	public override void OnExit()
	{
		cachedTarget.DragEnter -= new DragEventHandler(OnEventRaised);
		cachedTarget = null;
	}

	private void OnEventRaised(dfControl control, dfDragEventArgs dragEvent)
	{
		// An assigned _control variable has its Value overwritten; when none is assigned, the
		// field is replaced by a new FsmObject converted from the control.
		if( _control != null ) _control.Value = control;
		else _control = control;
		_dragEvent = dragEvent;
		// Outputs are stored first, so any state entered through the event reads this drag.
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
