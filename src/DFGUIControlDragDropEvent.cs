/*
 * Turns a dfControl's DragDrop event into a PlayMaker event. OnEnter selects the control and
 * subscribes. The handler stores the control and the drag arguments, then sends sendEvent. OnExit
 * unsubscribes from the cached control and relies on OnEnter having set that cache.
 */
using HutongGames.PlayMaker;

using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sends an FSM event when a component's DragDrop event is raised")]
public sealed class DFGUIControlDragDropEvent : FsmStateAction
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
		// An assigned targetComponent is used directly; otherwise the first dfControl on the
		// target GameObject is taken.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();
		cachedTarget.DragDrop += new DragEventHandler(OnEventRaised);
	}

	public override void OnExit()
	{
		cachedTarget.DragDrop -= new DragEventHandler(OnEventRaised);
		cachedTarget = null;
	}

	private void OnEventRaised(dfControl control, dfDragEventArgs dragEvent)
	{
		if( _control != null ) _control.Value = control;
		else _control = control;
		// _dragEvent is a plain object field, so the dfDragEventArgs from the latest drop are kept
		// on the action rather than in an FSM variable.
		_dragEvent = dragEvent;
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
