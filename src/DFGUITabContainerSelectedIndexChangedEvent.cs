/*
 * Turns a dfTabContainer's SelectedIndexChanged C# event into a PlayMaker FSM event. OnEnter
 * resolves the component and subscribes OnEventRaised, and OnExit unsubscribes through the same
 * cached reference, so the handler is live only while the state is active. Each time the event
 * fires, the sending control and the new index are stored, and sendEvent then goes either to this
 * FSM or to every FSM.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;


[Tooltip("Sends an FSM event when a component's SelectedIndexChanged event is raised")]
[ActionCategory("zz_DF GUI - Container")]
public sealed class DFGUITabContainerSelectedIndexChangedEvent : FsmStateAction
{
    private dfTabContainer cachedTarget;
    
	[RequiredField]
    [Tooltip("The dfTabContainer instance")]
    [CheckForComponent(typeof(dfTabContainer))]
    public FsmOwnerDefault target;
		
    [Tooltip("If there is more than one dfTabContainer component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTabContainer targetComponent;
    
    [RequiredField]
    [Tooltip("The FSM event to send when the event is raised.")]
    public FsmEvent sendEvent;
 
    [Tooltip("If checked, the event will be broadcast globally")]
    public bool broadcastEvent;

    /// <summary>
    /// When set, the action finishes after the first event it forwards. When clear, it forwards
    /// every change until the state exits.
    /// </summary>
    public bool finishWhenEventFired;
    
    [UIHint(UIHint.Variable)]
    public FsmObject _control;

    [UIHint(UIHint.Variable)]
    public FsmInt _value;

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
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabContainer>();
        
        // The action is not finished here, so the state stays active and waits for the event.
        cachedTarget.SelectedIndexChanged += OnEventRaised;
    }

    public override void OnExit()
    {
        // Must detach from the same instance subscribed in OnEnter. Otherwise a later index change
        // would still send events into an FSM that has moved to another state.
        cachedTarget.SelectedIndexChanged -= OnEventRaised;
        cachedTarget = null;
    }

    /// <summary>
    /// Example: the selection moves from tab 0 to tab 2, so _value becomes 2 before sendEvent is
    /// sent.
    /// </summary>
    void OnEventRaised( dfControl control, int value )
    {
        // Bound FSM variables are written into, so other states see the values; an unbound
        // field gets a new value through implicit conversion.
        if( _control != null ) _control.Value = control;
        else _control = control;
        if( _value != null ) _value.Value = value;
        else _value = value;

        // PlayMakerFSM.BroadcastEvent reaches all FSMs, whereas Fsm.Event targets only the FSM
        // that runs this action.
        if(broadcastEvent)
        {
            PlayMakerFSM.BroadcastEvent(sendEvent);
        }
        else
        {
            Fsm.Event(sendEvent);
        }

        if(finishWhenEventFired)
        {
            Finish();
        }
    }
}
