/*
 * Turns each TweenPaused event of a dfTweenColor32 into a PlayMaker FSM event while the action's
 * state is active. OnEnter resolves the component and subscribes, and OnExit unsubscribes using
 * the cached reference, so it depends on OnEnter having set it. The handler records the sender,
 * sends sendEvent locally or broadcast, and optionally finishes.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Tween")]
[Tooltip("Sends an FSM event when a component's TweenPaused event is raised")]
public sealed class DFGUITweenColor32TweenPausedEvent  : FsmStateAction
{

	private dfTweenColor32 cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfTweenColor32))]
    [Tooltip("The dfTweenColor32 instance")]
    public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfTweenColor32 component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTweenColor32 targetComponent;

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
		// targetComponent wins when assigned; otherwise the first dfTweenColor32 on the target
		// GameObject is used.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTweenColor32>();
		// No Finish call follows, so the action keeps listening until the state exits or the event
		// fires with finishWhenEventFired.
		cachedTarget.TweenPaused += OnEventRaised;
	}
    
    public override void OnExit()
    {
        // Removes the handler added in OnEnter, so repeated entries leave one subscription at
        // most.
        cachedTarget.TweenPaused -= OnEventRaised;
        cachedTarget = null;
    }
    
    private void OnEventRaised(dfTweenPlayableBase sender)
    {
        // The sender is recorded before sendEvent goes out, so it is available when the event is
        // handled.
        if( _sender != null ) _sender.Value = sender;
        else _sender = sender;
        
        // broadcastEvent sends the event to every FSM; otherwise only this action's own FSM
        // receives it.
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
