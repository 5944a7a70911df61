/*
 * Relays the DragEnd event of a dfControl to PlayMaker. OnEnter subscribes on the chosen control.
 * Each raise records the control and the drag arguments, then sends sendEvent to this FSM or to
 * all FSMs. OnExit detaches the handler and clears the cache.
 */
using HutongGames.PlayMaker;

using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sends an FSM event when a component's DragEnd event is raised")]
public sealed class DFGUIControlDragEndEvent : FsmStateAction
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
		cachedTarget.DragEnd += new DragEventHandler(OnEventRaised);
	}

	public override void OnExit()
	{
		// Detaching with a new delegate works because it equals the one attached in OnEnter: the
		// same method on the same action instance.
		cachedTarget.DragEnd -= new DragEventHandler(OnEventRaised);
		cachedTarget = null;
	}

	private void OnEventRaised(dfControl control, dfDragEventArgs dragEvent)
	{
		if( _control != null ) _control.Value = control;
		else _control = control;
		_dragEvent = dragEvent;
		if (broadcastEvent)
		{
			PlayMakerFSM.BroadcastEvent(sendEvent);
		}
		else
		{
			Fsm.Event(sendEvent);
		}
		// If finishWhenEventFired is set, the action finishes after the first DragEnd; otherwise
		// it relays each one until the state exits.
		if (finishWhenEventFired)
		{
			Finish();
		}
	}

}
