/*
 * Maps a dfControl's DoubleClick event to a PlayMaker event. OnEnter resolves the control and
 * subscribes. Each double click stores the control and the raw mouse arguments and sends
 * sendEvent. OnExit removes the handler using the control cached on entry.
 */
using HutongGames.PlayMaker;

using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sends an FSM event when a component's DoubleClick event is raised")]
public sealed class DFGUIControlDoubleClickEvent : FsmStateAction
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
	/// <summary>
	/// Holds the dfMouseEventArgs of the last double click as a plain object, so it does not appear
	/// as an FSM variable.
	/// </summary>
	[UIHint(UIHint.Variable)]
	public object _mouseEvent;

	#endregion

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		sendEvent = null;
		_control = null;
		_mouseEvent = null;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();
		cachedTarget.DoubleClick += new MouseEventHandler(OnEventRaised);
	}

	public override void OnExit()
	{
		cachedTarget.DoubleClick -= new MouseEventHandler(OnEventRaised);
		cachedTarget = null;
	}

	private void OnEventRaised(dfControl control, dfMouseEventArgs mouseEvent)
	{
		if( _control != null ) _control.Value = control;
		else _control = control;
		_mouseEvent = mouseEvent;
		if (broadcastEvent)
		{
			PlayMakerFSM.BroadcastEvent(sendEvent);
		}
		else
		{
			// Fsm.Event delivers only to the FSM running this action.
			Fsm.Event(sendEvent);
		}
		if (finishWhenEventFired)
		{
			// Finishing marks the action done; unsubscribing is left to OnExit.
			Finish();
		}
	}

}
