/*
 * Forwards a dfControl's ColorChanged event to PlayMaker. OnEnter caches the control chosen from
 * targetComponent or target and subscribes. On each change the handler writes the control and the
 * new color to output variables before sending sendEvent. OnExit unsubscribes using the cached
 * control.
 */
using HutongGames.PlayMaker;

using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sends an FSM event when a component's ColorChanged event is raised")]
public sealed class DFGUIControlColorChangedEvent : FsmStateAction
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
	public FsmColor _value;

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
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();
		cachedTarget.ColorChanged += new PropertyChangedEventHandler<Color32>(OnEventRaised);
	}

	public override void OnExit()
	{
		cachedTarget.ColorChanged -= new PropertyChangedEventHandler<Color32>(OnEventRaised);
		cachedTarget = null;
	}

	private void OnEventRaised(dfControl control, Color32 value)
	{
		if( _control != null ) _control.Value = control;
		else _control = control;
		// The cast to Color scales each Color32 byte from 0..255 to 0..1, so a red channel of 255
		// becomes 1.0 and 128 becomes about 0.502.
		if( _value != null ) _value.Value = (Color)value;
		else _value = (Color)value;
		// Outputs are set before sending, so states that react to the event already see the new
		// values.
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
