/*
 * A PlayMaker state action that turns a rich text label's LinkClicked event into an FSM event.
 * OnEnter subscribes a handler to the label and OnExit unsubscribes it, so clicks count only while
 * the state is active. Each click stores the sender and clicked anchor tag, then sends sendEvent
 * to this FSM or to all FSMs.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[Tooltip("Sends an FSM event when a component's LinkClicked event is raised")]
[ActionCategory("zz_DF GUI - Label (RichText)")]
public sealed class DFGUIRichTextLabelLinkClickedEvent : FsmStateAction
{
    private dfRichTextLabel cachedTarget;
    [RequiredField]
    [Tooltip("The dfRichTextLabel instance")]
    [CheckForComponent(typeof(dfRichTextLabel))]
    public FsmOwnerDefault target;
    [Tooltip("If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfRichTextLabel targetComponent;
    [RequiredField]
    [Tooltip("The FSM event to send when the event is raised.")]
    public FsmEvent sendEvent;
    [Tooltip("If checked, the event will be broadcast globally")]
    public bool broadcastEvent;
    /// <summary>
    /// When set, the action finishes after the first click it forwards.
    /// </summary>
    public bool finishWhenEventFired;
    [UIHint(UIHint.Variable)]
    public FsmObject _sender;
    [UIHint(UIHint.Variable)]
    public object _tag;

    public override void Reset()
    {
        cachedTarget = null;
        this.target = null;
        this.sendEvent = null;
        this._sender = null;
        this._tag = null;
    }

    public override void OnEnter() {
        this.cachedTarget = this.targetComponent ??
            base.Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfRichTextLabel>();
        this.cachedTarget.LinkClicked += OnEventRaised;
    }
    public override void OnExit()
    {
        // Unsubscribing needs the same label that OnEnter subscribed to, so it runs before
        // cachedTarget is cleared.
        this.cachedTarget.LinkClicked -= OnEventRaised;
        this.cachedTarget = null;
    }

    private void OnEventRaised(dfRichTextLabel sender, dfMarkupTagAnchor tag) {
        if( this._sender != null ) this._sender.Value = sender;
        else this._sender = sender;
        this._tag = tag;
        if (this.broadcastEvent) {
            PlayMakerFSM.BroadcastEvent(this.sendEvent);
        } else {
            base.Fsm.Event(this.sendEvent);
        }
        if (this.finishWhenEventFired) { this.Finish(); }
    }
}
