/*
 * Forwards a dfControl's MouseDown event to a PlayMaker FSM. OnEnter selects the control and
 * subscribes. Each press stores the sender and mouse arguments, then sends sendEvent and
 * optionally finishes. OnExit unsubscribes, so only presses during the active state are forwarded.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[Tooltip( "Sends an FSM event when a component's MouseDown event is raised" )]
[ActionCategory( "zz_DF GUI - *Control" )]
public sealed class DFGUIControlMouseDownEvent : FsmStateAction
{

	#region Public Properties

	[Tooltip( "The dfControl instance" )]
	[CheckForComponent( typeof( dfControl ) )]
	[RequiredField]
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
	public object _mouseEvent;

	#endregion

	#region Private Runtime Data

	/// <summary>
	/// Cached in OnEnter and used by OnExit to unsubscribe the same control.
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
		this._mouseEvent = null;

	}

	public override void OnEnter()
	{
		// An assigned targetComponent is used directly; otherwise a dfControl is fetched from the
		// target GameObject.
		this.cachedTarget = targetComponent ?? base.Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfControl>();
		cachedTarget.MouseDown += new MouseEventHandler( OnEventRaised );
	}

	public override void OnExit()
	{
		// A new MouseEventHandler with the same target and method equals the added one, so this
		// detaches it.
		cachedTarget.MouseDown -= new MouseEventHandler( OnEventRaised );
		this.cachedTarget = null;
	}

	#endregion

	#region Event Delegate

	private void OnEventRaised( dfControl control, dfMouseEventArgs mouseEvent )
	{

		// When no variable is bound, the control is stored through implicit conversion to
		// FsmObject.
		if( this._control != null ) this._control.Value = control;
		else this._control = control;
		this._mouseEvent = mouseEvent;

		// The mouse arguments are saved before this branch, so receivers of either kind of send
		// see them.
		if( broadcastEvent )
		{
			PlayMakerFSM.BroadcastEvent( sendEvent );
		}
		else
		{
			base.Fsm.Event( sendEvent );
		}

		// Finishing does not unsubscribe; further presses keep sending the event until the state
		// exits.
		if( finishWhenEventFired )
		{
			base.Finish();
		}

	}

	#endregion

}
