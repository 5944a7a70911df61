/*
 * Turns mouse clicks on a dfControl into a PlayMaker event. OnEnter resolves the control and
 * subscribes OnEventRaised to Click. Each click stores the clicked control and its mouse
 * arguments, then sends sendEvent. OnExit removes the handler and clears the cached control.
 */
using HutongGames.PlayMaker;

using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sends an FSM event when a component's Click event is raised")]
public sealed class DFGUIControlClickEvent : FsmStateAction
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
		cachedTarget.Click += new MouseEventHandler(OnEventRaised);
	}

	public override void OnExit()
	{
		cachedTarget.Click -= new MouseEventHandler(OnEventRaised);
		cachedTarget = null;
	}

	private void OnEventRaised(dfControl control, dfMouseEventArgs mouseEvent)
	{
		if( _control != null ) _control.Value = control;
		else _control = control;
		// _mouseEvent is a plain object field, not an FSM variable, so the arguments are kept only
		// on this action.
		_mouseEvent = mouseEvent;
		// Broadcasting sends to every PlayMakerFSM; otherwise only the FSM owning this action
		// receives the event.
		if (broadcastEvent)
		{
			PlayMakerFSM.BroadcastEvent(sendEvent);
		}
		else
		{
			Fsm.Event(sendEvent);
		}
		// Finish runs after the event is sent, and the handler stays subscribed until OnExit.
		if (finishWhenEventFired)
		{
			Finish();
		}
	}

}
