/*
 * Forwards a dfRichTextLabel's TextChanged event to PlayMaker. OnEnter resolves the label and
 * attaches a handler. On each change the handler writes the sender and the new text into FSM
 * variables and then sends sendEvent. OnExit detaches the handler from the label that OnEnter
 * cached.
 */
using HutongGames.PlayMaker;

using UnityEngine;

using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#pragma warning disable 1591

[ActionCategory("zz_DF GUI - Label (RichText)")]
[Tooltip("Sends an FSM event when a component's TextChanged event is raised")]
public sealed class DFGUIRichTextLabelTextChangedEvent : FsmStateAction
{
	private dfRichTextLabel cachedTarget;

	[RequiredField]
	[Tooltip("The dfRichTextLabel instance")]
	[CheckForComponent(typeof(dfRichTextLabel))]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfRichTextLabel targetComponent;

	[RequiredField]
	[Tooltip("The FSM event to send when the event is raised.")]
	public FsmEvent sendEvent;

	[Tooltip("If checked, the event will be broadcast globally")]
	public bool broadcastEvent;

	public bool finishWhenEventFired;

	[UIHint(UIHint.Variable)]
	public FsmObject _control;

	[UIHint(UIHint.Variable)]
	public FsmString _value;
	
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
		// A dragged-in targetComponent is preferred; without one, GetComponent finds the
		// dfRichTextLabel on the owner-default GameObject.
		this.cachedTarget = ( this.targetComponent ?? base.Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfRichTextLabel>() );
		this.cachedTarget.TextChanged += new PropertyChangedEventHandler<string>( this.OnEventRaised );
	}

	public override void OnExit()
	{
		// Removal works with a fresh delegate because C# treats delegates with the same target and
		// method as equal.
		this.cachedTarget.TextChanged -= new PropertyChangedEventHandler<string>( this.OnEventRaised );
		this.cachedTarget = null;
	}

	private void OnEventRaised(dfControl control, string value)
	{
		// These are written first, so any transition fired by sendEvent sees the sender and the
		// new text.
		if( this._control != null ) this._control.Value = control;
		else this._control = control;
		if( this._value != null ) this._value.Value = value;
		else this._value = value;

		if (broadcastEvent)
		{
			PlayMakerFSM.BroadcastEvent(sendEvent);
		}
		else
		{
			Fsm.Event(sendEvent);
		}

		// Finish ends the action on the first change, but the handler stays attached until OnExit.
		if (finishWhenEventFired)
		{
			this.Finish();
		}
	}
}
