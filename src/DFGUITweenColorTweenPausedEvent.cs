/*
 * Turns each TweenPaused event of a dfTweenColor into a PlayMaker FSM event while the action's
 * state is active. OnEnter resolves the component and subscribes; OnExit unsubscribes through
 * cachedTarget, so it relies on OnEnter having set it. The handler writes the sender to _sender,
 * sends sendEvent locally or as a broadcast, and can end the action.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Tween")]
[Tooltip("Sends an FSM event when a component's TweenPaused event is raised")]
public sealed class DFGUITweenColorTweenPausedEvent  : FsmStateAction
{

	private dfTweenColor cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfTweenColor))]
    [Tooltip("The dfTweenColor instance")]
    public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfTweenColor component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTweenColor targetComponent;

    [RequiredField]
    [Tooltip("The FSM event to send when the event is raised.")]
    public FsmEvent sendEvent;

	[Tooltip("If checked, the event will be broadcast globally")]
    public bool broadcastEvent;

    public bool finishWhenEventFired;

    [UIHint(UIHint.Variable)]
    public FsmObject _sender;
    
    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        sendEvent = null;
        
        _sender = null;
    }
    
    public override void OnEnter ()
    {
		// Uses targetComponent if assigned, else the first dfTweenColor on the target GameObject.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTweenColor>();
		// No Finish here, so the action waits on the event for as long as the state lasts.
		cachedTarget.TweenPaused += OnEventRaised;
	}
    
    public override void OnExit()
    {
        // Detaches the handler added on entry, so re-entering the state subscribes only once.
        cachedTarget.TweenPaused -= OnEventRaised;
        cachedTarget = null;
    }
    
    private void OnEventRaised(dfTweenPlayableBase sender)
    {
        // The sender is stored before the event is sent, so it is already available when the event
        // is handled.
        if( _sender != null ) _sender.Value = sender;
        else _sender = sender;
        
        if (broadcastEvent)
        {
            PlayMakerFSM.BroadcastEvent(sendEvent);
        }
        else
        {
            Fsm.Event(sendEvent);
        }
        
        // Finish leaves the handler attached until OnExit.
        if (finishWhenEventFired)
        {
            Finish();
        }
    }
    
}
