/*
 * Turns each TweenStopped event of a dfTweenColor into a PlayMaker FSM event while the action's
 * state is active. OnEnter resolves the component and subscribes, and OnExit unsubscribes via the
 * cached reference, so the two must run as a pair. The handler stores the sender, sends sendEvent
 * locally or broadcast, and finishes the action when finishWhenEventFired is set.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Tween")]
[Tooltip("Sends an FSM event when a component's TweenStopped event is raised")]
public sealed class DFGUITweenColorTweenStoppedEvent  : FsmStateAction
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
		// Uses targetComponent if assigned, else the first dfTweenColor found on the target
		// GameObject.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTweenColor>();
		// Nothing calls Finish here, so the action remains active until the event fires or the
		// state exits.
		cachedTarget.TweenStopped += OnEventRaised;
	}
    
    public override void OnExit()
    {
        // Removing the OnEnter handler keeps subscriptions from piling up across state entries.
        cachedTarget.TweenStopped -= OnEventRaised;
        cachedTarget = null;
    }
    
    private void OnEventRaised(dfTweenPlayableBase sender)
    {
        // The sender is stored before the event is sent, so the variable already holds it when the
        // event is handled.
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
        
        // The handler stays attached after Finish until OnExit removes it.
        if (finishWhenEventFired)
        {
            Finish();
        }
    }
    
}
