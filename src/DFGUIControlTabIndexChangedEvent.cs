/*
 * Turns a dfControl's TabIndexChanged notification into a PlayMaker FSM event. OnEnter finds the
 * control and subscribes a handler. Each time the event fires, the handler stores the control and
 * its new index in the bound variables, then sends or broadcasts the chosen event. It can also
 * finish the action. OnExit removes the subscription, so index changes only reach the FSM while
 * this state is active.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sends an FSM event when a component's TabIndexChanged event is raised")]
public sealed class DFGUIControlTabIndexChangedEvent : FsmStateAction
{
	#region Action parameters

	private dfControl cachedTarget;

	[CheckForComponent( typeof( dfControl ) )]
	[RequiredField]
	[Tooltip( "The dfControl instance" )]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfControl targetComponent;

	[RequiredField]
	[Tooltip( "The FSM event to send when the event is raised." )]
	public FsmEvent sendEvent;
	
	[Tooltip("If checked, the event will be broadcast globally")]
	public bool broadcastEvent;

	public bool finishWhenEventFired;

    // Event paramters storage

    [UIHint( UIHint.Variable )]
    public FsmObject _control;

    [UIHint( UIHint.Variable )]
    public FsmInt _value;
    #endregion


    #region Lifecycle methods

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
		// A component assigned in the inspector takes priority. Otherwise the first dfControl on
		// the target GameObject is used.
		cachedTarget = ( targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfControl>() );
		
		cachedTarget.TabIndexChanged += OnEventRaised;
	}

	public override void OnExit()
    {
        // This removes the handler added in OnEnter; without it, later index changes would still
        // fire FSM events after the state was left.
        cachedTarget.TabIndexChanged -= OnEventRaised;
		cachedTarget = null;
    }

    private void OnEventRaised( dfControl control, int value )
    {
        // When no variable is bound, the field is replaced by a conversion of the raw value rather
        // than written through.
        if( _control != null ) _control.Value = control;
        else _control = control;
        if( _value != null ) _value.Value = value;
        else _value = value;

        if( broadcastEvent )
        {
            PlayMakerFSM.BroadcastEvent( sendEvent );
        }
        else
        {
            Fsm.Event( sendEvent );
        }
		
		// Finishing right after the event lets a transition proceed without waiting for another
		// change.
		if( finishWhenEventFired )
		{
			Finish();
		}
    }
    #endregion
}
