/*
 * Listens for a dfControl's KeyUp event while the action's state is active and relays it to
 * PlayMaker. OnEnter subscribes. Each release stores the sender and key arguments, then sends
 * sendEvent. OnExit unsubscribes.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory( "zz_DF GUI - *Control" )]
[Tooltip( "Sends an FSM event when a component's KeyUp event is raised" )]
public sealed class DFGUIControlKeyUpEvent : FsmStateAction
{

	#region Public Properties

	[CheckForComponent( typeof( dfControl ) )]
	[RequiredField]
	[Tooltip( "The dfControl instance" )]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfControl component on the GameObject, " +
		"drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfControl targetComponent;

	[Tooltip( "The FSM event to send when the event is raised." )]
	[RequiredField]
	public FsmEvent sendEvent;

	[Tooltip( "If checked, the event will be broadcast globally" )]
	public bool broadcastEvent;

	public bool finishWhenEventFired;

	[UIHint( UIHint.Variable )]
	public FsmObject _control;

	[UIHint( UIHint.Variable )]
	public object _keyEvent;

	#endregion

	#region Private Runtime Data

	/// <summary>
	/// Kept from OnEnter so OnExit can unsubscribe exactly that control.
	/// </summary>
	dfControl cachedTarget;

	#endregion

	#region FSM Action Interface

	public override void Reset()
	{

		this.cachedTarget = null;
		this.target = null;
		this.sendEvent = null;

		this._control = null;
		this._keyEvent = null;

	}

	public override void OnEnter()
	{
		// Uses the assigned component if any; otherwise a dfControl is fetched from the GameObject
		// resolved from target.
		this.cachedTarget = targetComponent ?? base.Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfControl>();
		cachedTarget.KeyUp += new KeyPressHandler( OnEventRaised );
	}

	public override void OnExit()
	{
		// Delegate equality by target and method lets this new delegate remove the earlier one.
		cachedTarget.KeyUp -= new KeyPressHandler( OnEventRaised );
		this.cachedTarget = null;
	}

	#endregion

	#region Event Delegate

	private void OnEventRaised( dfControl control, dfKeyEventArgs keyEvent )
	{

		// If no FsmObject is bound, the control is stored through implicit conversion.
		if( this._control != null ) this._control.Value = control;
		else this._control = control;
		this._keyEvent = keyEvent;

		if( broadcastEvent )
		{
			PlayMakerFSM.BroadcastEvent( sendEvent );
		}
		else
		{
			base.Fsm.Event( sendEvent );
		}

		// When set, the first KeyUp finishes the action; later ones still send the event until
		// OnExit.
		if( finishWhenEventFired )
		{
			base.Finish();
		}

	}

	#endregion

}
