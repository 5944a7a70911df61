/*
 * Sends a PlayMaker event when a drag leaves a dfControl. OnEnter caches the control taken from
 * targetComponent or the target GameObject and subscribes to DragLeave. The handler saves the
 * control and drag arguments and then sends sendEvent. OnExit unsubscribes from the cached control
 * and clears it.
 */
using HutongGames.PlayMaker;

using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sends an FSM event when a component's DragLeave event is raised")]
public sealed class DFGUIControlDragLeaveEvent : FsmStateAction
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
		cachedTarget.DragLeave += new DragEventHandler(OnEventRaised);
	}

	public override void OnExit()
	{
		cachedTarget.DragLeave -= new DragEventHandler(OnEventRaised);
		cachedTarget = null;
	}

	private void OnEventRaised(dfControl control, dfDragEventArgs dragEvent)
	{
		if( _control != null ) _control.Value = control;
		else _control = control;
		_dragEvent = dragEvent;
		// BroadcastEvent delivers to every PlayMakerFSM, while Fsm.Event delivers only to this
		// action's FSM.
		if (broadcastEvent)
		{
			PlayMakerFSM.BroadcastEvent(sendEvent);
		}
		else
		{
			Fsm.Event(sendEvent);
		}
		// Finish comes after the send, so the event still fires on the raise that finishes the
		// action.
		if (finishWhenEventFired)
		{
			Finish();
		}
	}

}
