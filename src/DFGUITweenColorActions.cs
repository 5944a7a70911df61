/*
 * PlayMaker state actions that drive a dfTweenColor from an FSM. Eight actions each call one
 * method on the component: Disable, Enable, Pause, Play, Reset, Resume, Start or Stop. A ninth
 * turns the component's TweenCompleted event into an FSM event. Each call action finds its
 * component in OnEnter, preferring targetComponent over a search of the owner GameObject, and
 * calls its method once. It then either finishes or, with everyFrame set, calls the same method
 * again on every OnUpdate until the state exits. The event action subscribes on enter and
 * unsubscribes on exit, so completions reach the FSM only while its state is active.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#region Tween

[ActionCategory("zz_DF GUI - Tween")]
public sealed class DFGUITweenColorCallDisable : FsmStateAction
{
	/// <summary>
	/// Filled in OnEnter and read by OnUpdate; OnExit nulls it so the action stops referencing the
	/// component once its state is left.
	/// </summary>
	private dfTweenColor cachedTarget;

	[RequiredField]
	[CheckForComponent(typeof(dfTweenColor))]
	[Tooltip("The GameObject containing the dfTweenColor component")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfTweenColor component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTweenColor targetComponent;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		// Get component instance once
		this.cachedTarget = this.targetComponent ??
			Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfTweenColor>();

		// Called once on entry whatever everyFrame says; the flag only decides whether later
		// frames repeat the call.
		cachedTarget.Disable();

		if (!this.everyFrame)
		{
			// Finishing right away lets the state's FINISHED transition fire as soon as all of its
			// actions are done.
			base.Finish();
		}
	}

	public override void OnUpdate()
	{
		if (this.everyFrame)
		{
			// Repeats the same call on each frame the state stays active.
			cachedTarget.Disable();
		}
	}

	public override void OnExit()
	{
		this.cachedTarget = null;
	}
}

[ActionCategory("zz_DF GUI - Tween")]
public sealed class DFGUITweenColorCallEnable : FsmStateAction
{
	private dfTweenColor cachedTarget;

	[RequiredField]
	[CheckForComponent(typeof(dfTweenColor))]
	[Tooltip("The GameObject containing the dfTweenColor component")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfTweenColor component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTweenColor targetComponent;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		// Get component instance once
		this.cachedTarget = this.targetComponent ??
			Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfTweenColor>();

		// Invoked directly on the resolved component instance, so with several dfTweenColor
		// components only the chosen one is affected.
		cachedTarget.Enable();

		if (!this.everyFrame)
		{
			base.Finish();
		}
	}

	public override void OnUpdate()
	{
		if (this.everyFrame)
		{
			cachedTarget.Enable();
		}
	}

	public override void OnExit()
	{
		this.cachedTarget = null;
	}
}

[ActionCategory("zz_DF GUI - Tween")]
public sealed class DFGUITweenColorCallPause : FsmStateAction
{
	private dfTweenColor cachedTarget;

	[CheckForComponent(typeof(dfTweenColor))]
	[Tooltip("The GameObject containing the dfTweenColor component")]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfTweenColor component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTweenColor targetComponent;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		// Get component instance once
		this.cachedTarget = this.targetComponent ??
			Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfTweenColor>();

		// Like the other call actions, the call happens in OnEnter before the everyFrame check, so
		// even a one-shot use reaches the component.
		cachedTarget.Pause();

		if (!this.everyFrame)
		{
			base.Finish();
		}
	}

	public override void OnUpdate()
	{
		if (this.everyFrame)
		{
			// Repeated every frame only when everyFrame is set; otherwise OnUpdate is not reached
			// because the action already finished.
			cachedTarget.Pause();
		}
	}

	public override void OnExit()
	{
		this.cachedTarget = null;
	}
}

[ActionCategory("zz_DF GUI - Tween")]
public sealed class DFGUITweenColorCallPlay : FsmStateAction
{
	private dfTweenColor cachedTarget;

	[CheckForComponent(typeof(dfTweenColor))]
	[Tooltip("The GameObject containing the dfTweenColor component")]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfTweenColor component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTweenColor targetComponent;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		// Get component instance once
		this.cachedTarget = this.targetComponent ??
			Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfTweenColor>();

		// Play runs once here on entry.
		cachedTarget.Play();

		if (!this.everyFrame)
		{
			base.Finish();
		}
	}

	public override void OnUpdate()
	{
		if (this.everyFrame)
		{
			// With everyFrame set, Play is invoked again on every update, so the component gets
			// one call per frame for as long as the state lasts.
			cachedTarget.Play();
		}
	}

	public override void OnExit()
	{
		this.cachedTarget = null;
	}
}

[ActionCategory("zz_DF GUI - Tween")]
public sealed class DFGUITweenColorCallReset : FsmStateAction
{
	private dfTweenColor cachedTarget;

	[RequiredField]
	[CheckForComponent(typeof(dfTweenColor))]
	[Tooltip("The GameObject containing the dfTweenColor component")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfTweenColor component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTweenColor targetComponent;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		// Get component instance once
		this.cachedTarget = this.targetComponent ??
			Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfTweenColor>();

		// This is the component's own Reset method, not the PlayMaker Reset override above, which
		// only clears this action's fields.
		cachedTarget.Reset();

		if (!this.everyFrame)
		{
			base.Finish();
		}
	}

	public override void OnUpdate()
	{
		if (this.everyFrame)
		{
			cachedTarget.Reset();
		}
	}

	public override void OnExit()
	{
		this.cachedTarget = null;
	}
}

[ActionCategory("zz_DF GUI - Tween")]
public sealed class DFGUITweenColorCallResume : FsmStateAction
{
	private dfTweenColor cachedTarget;

	[CheckForComponent(typeof(dfTweenColor))]
	[Tooltip("The GameObject containing the dfTweenColor component")]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfTweenColor component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTweenColor targetComponent;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		// Get component instance once
		this.cachedTarget = this.targetComponent ??
			Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfTweenColor>();

		// Resume is called on the component as soon as the state is entered.
		cachedTarget.Resume();

		if (!this.everyFrame)
		{
			base.Finish();
		}
	}

	public override void OnUpdate()
	{
		if (this.everyFrame)
		{
			// With everyFrame set, the Resume call is repeated each frame until the state exits.
			cachedTarget.Resume();
		}
	}

	public override void OnExit()
	{
		this.cachedTarget = null;
	}
}

[ActionCategory("zz_DF GUI - Tween")]
public sealed class DFGUITweenColorCallStart : FsmStateAction
{
	private dfTweenColor cachedTarget;

	[CheckForComponent(typeof(dfTweenColor))]
	[Tooltip("The GameObject containing the dfTweenColor component")]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfTweenColor component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTweenColor targetComponent;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		// Get component instance once
		this.cachedTarget = this.targetComponent ??
			Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfTweenColor>();

		// Invoked explicitly on the resolved component from OnEnter.
		cachedTarget.Start();

		if (!this.everyFrame)
		{
			base.Finish();
		}
	}

	public override void OnUpdate()
	{
		if (this.everyFrame)
		{
			// Repeated each frame while everyFrame is set.
			cachedTarget.Start();
		}
	}

	public override void OnExit()
	{
		this.cachedTarget = null;
	}
}

[ActionCategory("zz_DF GUI - Tween")]
public sealed class DFGUITweenColorCallStop : FsmStateAction
{
	private dfTweenColor cachedTarget;

	[CheckForComponent(typeof(dfTweenColor))]
	[Tooltip("The GameObject containing the dfTweenColor component")]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfTweenColor component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTweenColor targetComponent;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		// Get component instance once
		this.cachedTarget = this.targetComponent ??
			Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfTweenColor>();

		// Stop is called once when the state is entered.
		cachedTarget.Stop();

		if (!this.everyFrame)
		{
			base.Finish();
		}
	}

	public override void OnUpdate()
	{
		if (this.everyFrame)
		{
			// With everyFrame set, the Stop call is repeated each frame until the state exits.
			cachedTarget.Stop();
		}
	}

	public override void OnExit()
	{
		this.cachedTarget = null;
	}
}

#endregion

#region Events

[ActionCategory("zz_DF GUI - Tween")]
[Tooltip("Sends an FSM event when a component's TweenCompleted event is raised")]
public sealed class DFGUITweenColorTweenCompletedEvent : FsmStateAction
{
	/// <summary>
	/// Holds the instance the handler is attached to, so OnExit detaches from that same instance
	/// even if targetComponent is changed in the meantime.
	/// </summary>
	private dfTweenColor cachedTarget;

	[RequiredField]
	[CheckForComponent(typeof(dfTweenColor))]
	[Tooltip("The dfTweenColor instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfTweenColor component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTweenColor targetComponent;

	[Tooltip("The FSM event to send when the event is raised.")]
	[RequiredField]
	public FsmEvent sendEvent;

	[Tooltip("If checked, the event will be broadcast globally")]
	public bool broadcastEvent;

	/// <summary>
	/// Finishing on the first completion lets the state's FINISHED transition be used; the handler
	/// still stays attached until OnExit.
	/// </summary>
	public bool finishWhenEventFired;

	[UIHint(UIHint.Variable)]
	public FsmObject _sender;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.sendEvent = null;
		this._sender = null;
	}

	public override void OnEnter()
	{
		// Get component instance once
		this.cachedTarget = this.targetComponent ??
			Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfTweenColor>();

		// Attached on entry and detached in OnExit, so completions that happen while the state is
		// inactive send no FSM event.
		this.cachedTarget.TweenCompleted += this.OnEventRaised;
	}

	public override void OnExit()
	{
		this.cachedTarget.TweenCompleted -= this.OnEventRaised;
		this.cachedTarget = null;
	}

	/// <summary>
	/// Called by the component's TweenCompleted event with the tween that completed.
	/// </summary>
	private void OnEventRaised(dfTweenPlayableBase sender)
	{
		// The sender is stored before the event is sent, so actions in the state the transition
		// leads to can read it; with no bound variable, a new holder keeps the value on the
		// action.
		if( this._sender != null ) this._sender.Value = sender;
		else this._sender = sender;

		// Broadcasting reaches every PlayMaker FSM; otherwise only this action's own FSM gets the
		// event.
		if (this.broadcastEvent)
		{
			PlayMakerFSM.BroadcastEvent(this.sendEvent);
		}
		else
		{
			this.Fsm.Event(this.sendEvent);
		}

		if (this.finishWhenEventFired)
		{
			// Finish is called after the event has been sent, so the event goes out even when
			// finishing is requested.
			base.Finish();
		}
	}
}

#endregion
