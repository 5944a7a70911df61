/*
 * Forwards a dfRichTextLabel's ScrollPositionChanged event to PlayMaker. OnEnter resolves the
 * label and subscribes to it. Each time the event is raised, the handler stores the sender and the
 * scroll position in FSM variables and then fires sendEvent. OnExit unsubscribes from the label
 * that OnEnter cached.
 */
using HutongGames.PlayMaker;

using UnityEngine;

using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#pragma warning disable 1591

[ActionCategory("zz_DF GUI - Label (RichText)")]
[Tooltip("Sends an FSM event when a component's ScrollPositionChanged event is raised")]
public sealed class DFGUIRichTextLabelScrollPositionChangedEvent : FsmStateAction
{
	private dfRichTextLabel cachedTarget;

	[RequiredField]
	[CheckForComponent(typeof(dfRichTextLabel))]
	[Tooltip("The dfRichTextLabel instance")]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfRichTextLabel targetComponent;

	[Tooltip("The FSM event to send when the event is raised.")]
	[RequiredField]
	public FsmEvent sendEvent;

	[Tooltip("If checked, the event will be broadcast globally")]
	public bool broadcastEvent;

	public bool finishWhenEventFired;

	[UIHint(UIHint.Variable)]
	public FsmObject _control;

	[UIHint(UIHint.Variable)]
	public FsmVector2 _value;
	
	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.sendEvent = null;
		this._control = null;
		this._value = null;
	}

	public override void OnEnter()
	{
		// An assigned targetComponent takes priority; otherwise GetComponent looks up a
		// dfRichTextLabel on the owner-default GameObject.
		this.cachedTarget = ( this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfRichTextLabel>() );
		this.cachedTarget.ScrollPositionChanged += new PropertyChangedEventHandler<Vector2>( this.OnEventRaised );
	}

	public override void OnExit()
	{
		// This new delegate still removes the earlier subscription, because C# delegate equality
		// compares the target and the method.
		this.cachedTarget.ScrollPositionChanged -= new PropertyChangedEventHandler<Vector2>( this.OnEventRaised );
		this.cachedTarget = null;
	}

	private void OnEventRaised(dfControl control, Vector2 value)
	{
		// The variables are stored before the event is sent, so states that react to the event
		// already read these values.
		if( this._control != null ) this._control.Value = control;
		else this._control = control;
		if( this._value != null ) this._value.Value = value;
		else this._value = value;

		// A broadcast reaches every PlayMakerFSM; otherwise only this action's own FSM receives
		// sendEvent.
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
			this.Finish();
		}
	}
}
