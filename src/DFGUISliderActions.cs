/*
 * Exposes dfSlider properties to PlayMaker state machines as actions. Get actions copy StepSize,
 * ThumbOffset or Value into an FSM variable, Set actions write an FSM value into the slider, and
 * one action turns the slider's ValueChanged event into an FSM event. Every action resolves its
 * slider in OnEnter, preferring the explicitly assigned component over a GetComponent lookup on
 * the owner GameObject, and keeps it for OnUpdate and OnExit. With everyFrame off, OnEnter
 * finishes the action after a single read or write; with it on, OnUpdate repeats the copy each
 * frame. Set actions with resetOnExit record the slider's old value before writing and put it back
 * in OnExit.
 */
using System;
using System.Diagnostics;

using HutongGames.PlayMaker;
using UnityEngine;

using Debug = UnityEngine.Debug;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

/// <summary>
/// Reads the slider's StepSize into a float variable once on entry, or on every frame while the
/// state is active when everyFrame is set.
/// </summary>
[ActionCategory("zz_DF GUI - Slider/Scroll/ProgressBar")]
[Tooltip("Gets the component's StepSize property")]
public sealed class DFGUISliderGetStepSize : FsmStateAction
{
	// Cached components
	dfSlider cachedTarget;
	
	[CheckForComponent(typeof(dfSlider))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfSlider instance")]
	public FsmOwnerDefault target;
	
	/// <summary>
	/// When assigned, this component takes priority over the owner lookup, which yields only the
	/// first dfSlider on the GameObject.
	/// </summary>
	[Tooltip("If there is more than one dfSlider component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfSlider targetComponent;
    
	[RequiredField]
	[Tooltip("Stores the StepSize value")]
	[UIHint(UIHint.Variable)]
	public FsmFloat storeStepSize;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.storeStepSize = new FsmFloat();
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		// The ?? keeps an explicitly assigned component and otherwise takes the slider from the
		// owner default GameObject. The lookup has to find a slider, because the next line reads
		// through it directly.
		this.cachedTarget = this.targetComponent ?? Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfSlider>();
		
		this.storeStepSize.Value = cachedTarget.StepSize;

		if (!everyFrame) 
		{
			// Finishing here makes the read a one-shot, so the per-frame copy in OnUpdate never
			// runs.
			Finish();
		}
	}

	public override void OnUpdate()
	{
		// Here to allow branching condition only if required
		if( this.everyFrame )
		{
			this.storeStepSize.Value = cachedTarget.StepSize;
		}
	}
	
	public override void OnExit()
	{
		// Dropping the reference makes the next OnEnter resolve the slider again, so a changed
		// target or owner is picked up.
		this.cachedTarget = null;
	}
}
/// <summary>
/// Writes a float into the slider's StepSize, optionally each frame, and can put the old StepSize
/// back when the state exits.
/// </summary>
[ActionCategory("zz_DF GUI - Slider/Scroll/ProgressBar")]
[Tooltip("Sets the component's StepSize property")]
public sealed class DFGUISliderSetStepSize : FsmStateAction
{
	/// <summary>
	/// StepSize found on entry, saved only when resetOnExit is set and written back in OnExit.
	/// </summary>
	private float _previousValue;

	// Cached components
	dfSlider cachedTarget;
	
	[Tooltip("The GameObject containing the dfSlider instance")]
	[CheckForComponent(typeof(dfSlider))]
	[RequiredField]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfSlider component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfSlider targetComponent;
    
	/// <summary>
	/// Holds the value written into StepSize. Without UIHint.Variable, the inspector accepts a
	/// typed constant as well as a variable.
	/// </summary>
	[Tooltip("Stores the StepSize value")]
	[RequiredField]
	public FsmFloat storeStepSize;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of StepSize when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this._previousValue = 0;
		this.storeStepSize = new FsmFloat();
		this.everyFrame = false;
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		this.cachedTarget = this.targetComponent ?? Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfSlider>();
		
		// The capture must come before the write below, or it would record the new value. Example:
		// StepSize 1, storeStepSize 5, resetOnExit set: the slider uses 5 while the state runs and
		// returns to 1 on exit.
		if( this.resetOnExit )
		{
			this._previousValue = cachedTarget.StepSize;
		}
		
		cachedTarget.StepSize = this.storeStepSize.Value;

		if (!everyFrame) 
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		// Here to allow branching condition only if required
		if( this.everyFrame )
		{
			// Re-applying each frame pushes later changes of the FSM variable into the slider and
			// overwrites any other change to StepSize made in between.
			this.cachedTarget.StepSize = this.storeStepSize.Value;
		}
	}
	
	public override void OnExit()
	{
		// Runs before cachedTarget is cleared below, which the restore depends on.
		if( this.resetOnExit )
		{
			this.cachedTarget.StepSize = this._previousValue;
		}
		
		this._previousValue = 0;
		this.cachedTarget = null;
	}
}
/// <summary>
/// Same pattern as the StepSize getter, but copies the Vector2 ThumbOffset into a Vector2 variable.
/// </summary>
[ActionCategory("zz_DF GUI - Slider/Scroll/ProgressBar")]
[Tooltip("Gets the component's ThumbOffset property")]
public sealed class DFGUISliderGetThumbOffset : FsmStateAction
{
	// Cached components
	dfSlider cachedTarget;
	
	[Tooltip("The GameObject containing the dfSlider instance")]
	[CheckForComponent(typeof(dfSlider))]
	[RequiredField]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfSlider component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfSlider targetComponent;
    
	[RequiredField]
	[Tooltip("Stores the ThumbOffset value")]
	[UIHint(UIHint.Variable)]
	public FsmVector2 storeThumbOffset;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.storeThumbOffset = new FsmVector2();
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		this.cachedTarget = this.targetComponent ?? Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfSlider>();
		
		this.storeThumbOffset.Value = cachedTarget.ThumbOffset;

		if (!everyFrame) 
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		// Here to allow branching condition only if required
		if( this.everyFrame )
		{
			this.storeThumbOffset.Value = cachedTarget.ThumbOffset;
		}
	}
	
	public override void OnExit()
	{
		this.cachedTarget = null;
	}
}
/// <summary>
/// Sets ThumbOffset from a Vector2 value. With resetOnExit, the offset found on entry is restored
/// on exit; for example, a slider at (0,0) that the state sets to (4,2) reads (0,0) again
/// afterwards.
/// </summary>
[ActionCategory("zz_DF GUI - Slider/Scroll/ProgressBar")]
[Tooltip("Sets the component's ThumbOffset property")]
public sealed class DFGUISliderSetThumbOffset : FsmStateAction
{
	private UnityEngine.Vector2 _previousValue;

	// Cached components
	dfSlider cachedTarget;
	
	[CheckForComponent(typeof(dfSlider))]
	[Tooltip("The GameObject containing the dfSlider instance")]
	[RequiredField]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfSlider component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfSlider targetComponent;
    
	[RequiredField]
	[Tooltip("Stores the ThumbOffset value")]
	public FsmVector2 storeThumbOffset;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of ThumbOffset when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this._previousValue = new UnityEngine.Vector2();
		this.storeThumbOffset = new FsmVector2();
		this.everyFrame = false;
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		this.cachedTarget = this.targetComponent ?? Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfSlider>();
		
		if( this.resetOnExit )
		{
			this._previousValue = cachedTarget.ThumbOffset;
		}
		
		cachedTarget.ThumbOffset = this.storeThumbOffset.Value;

		if (!everyFrame) 
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		// Here to allow branching condition only if required
		if( this.everyFrame )
		{
			this.cachedTarget.ThumbOffset = this.storeThumbOffset.Value;
		}
	}
	
	public override void OnExit()
	{
		if( this.resetOnExit )
		{
			this.cachedTarget.ThumbOffset = this._previousValue;
		}
		
		// new Vector2() is (0,0), the same cleared state that Reset gives this field.
		this._previousValue = new UnityEngine.Vector2();
		this.cachedTarget = null;
	}
}
/// <summary>
/// Copies the slider's Value into a float variable, once or each frame.
/// </summary>
[ActionCategory("zz_DF GUI - Slider/Scroll/ProgressBar")]
[Tooltip("Gets the component's Value property")]
public sealed class DFGUISliderGetValue : FsmStateAction
{
	// Cached components
	dfSlider cachedTarget;
	
	[RequiredField]
	[Tooltip("The GameObject containing the dfSlider instance")]
	[CheckForComponent(typeof(dfSlider))]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfSlider component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfSlider targetComponent;
    
	[UIHint(UIHint.Variable)]
	[RequiredField]
	[Tooltip("Stores the Value value")]
	public FsmFloat storeValue;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.storeValue = new FsmFloat();
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		this.cachedTarget = this.targetComponent ?? Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfSlider>();
		
		this.storeValue.Value = cachedTarget.Value;

		if (!everyFrame) 
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		// Here to allow branching condition only if required
		if( this.everyFrame )
		{
			this.storeValue.Value = cachedTarget.Value;
		}
	}
	
	public override void OnExit()
	{
		this.cachedTarget = null;
	}
}
/// <summary>
/// Writes the slider's Value. The saved value is the one present on entry, so with resetOnExit a
/// state that sets 0.75 on a slider at 0.2 leaves it at 0.2 after exit.
/// </summary>
[ActionCategory("zz_DF GUI - Slider/Scroll/ProgressBar")]
[Tooltip("Sets the component's Value property")]
public sealed class DFGUISliderSetValue : FsmStateAction
{
	private float _previousValue;

	// Cached components
	dfSlider cachedTarget;
	
	[Tooltip("The GameObject containing the dfSlider instance")]
	[CheckForComponent(typeof(dfSlider))]
	[RequiredField]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfSlider component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfSlider targetComponent;
    
	[Tooltip("Stores the Value value")]
	[RequiredField]
	public FsmFloat storeValue;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of Value when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this._previousValue = 0;
		this.storeValue = new FsmFloat();
		this.everyFrame = false;
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		this.cachedTarget = this.targetComponent ?? Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfSlider>();
		
		if( this.resetOnExit )
		{
			this._previousValue = cachedTarget.Value;
		}
		
		cachedTarget.Value = this.storeValue.Value;

		if (!everyFrame) 
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		// Here to allow branching condition only if required
		if( this.everyFrame )
		{
			this.cachedTarget.Value = this.storeValue.Value;
		}
	}
	
	public override void OnExit()
	{
		if( this.resetOnExit )
		{
			this.cachedTarget.Value = this._previousValue;
		}
		
		this._previousValue = 0;
		this.cachedTarget = null;
	}
}
/// <summary>
/// Relays the slider's ValueChanged event into PlayMaker. While the state is active, each change
/// stores the control and the new value in the optional variables and fires sendEvent.
/// </summary>
[ActionCategory("zz_DF GUI - Slider/Scroll/ProgressBar")]
[Tooltip("Sends an FSM event when a component's ValueChanged event is raised")]
public sealed class DFGUISliderValueChangedEvent : FsmStateAction
{
	// Cached components
	dfSlider cachedTarget;
	
	[Tooltip("The dfSlider instance")]
	[CheckForComponent(typeof(dfSlider))]
	[RequiredField]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfSlider component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfSlider targetComponent;
    
	[RequiredField]
	[Tooltip("The FSM event to send when the event is raised.")]
	public FsmEvent sendEvent;
	
	[Tooltip("If checked, the event will be broadcast globally")]
	public bool broadcastEvent;
	
	/// <summary>
	/// When set, the first relayed event also finishes the action; the handler stays subscribed
	/// until OnExit.
	/// </summary>
	public bool finishWhenEventFired;
	
	/// <summary>
	/// Optional variable that receives the control that raised the event.
	/// </summary>
	[UIHint(UIHint.Variable)]
	public FsmObject _control;
	
	/// <summary>
	/// Optional variable that receives the new slider value.
	/// </summary>
	[UIHint(UIHint.Variable)]
	public FsmFloat _value;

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
		this.cachedTarget = this.targetComponent ?? Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfSlider>();
		
		// OnEnter subscribes without calling Finish, which keeps the action active so it can wait
		// for changes across frames.
		cachedTarget.ValueChanged += new PropertyChangedEventHandler<float>(OnEventRaised);
	}
	
	public override void OnExit()
	{
		// A new delegate for the same method on the same instance compares equal, so this removes
		// the one added in OnEnter. Without this, the handler would keep firing after the state is
		// left.
		cachedTarget.ValueChanged -= new PropertyChangedEventHandler<float>(OnEventRaised);
		
		this.cachedTarget = null;
	}
	
	private void OnEventRaised( dfControl control, float value )
	{
		// When a variable is bound, its Value is updated so the FSM sees the change. When none is
		// bound, the field itself is replaced by a new wrapper converted from the argument.
		if( this._control != null ) this._control.Value = control;
		else this._control = control;
		if( this._value != null ) this._value.Value = value;
		else this._value = value;

        if (this.broadcastEvent)
        {
            // Broadcast the event to all FSMs globally
            PlayMakerFSM.BroadcastEvent( this.sendEvent );
        }
        else
        {
            // Send the event to the FSM attached to the target object
            this.Fsm.Event(this.sendEvent);
        }

		// Finish does not unsubscribe, so later changes still reach this handler until OnExit.
		if( this.finishWhenEventFired ) 
		{
			Finish();
		}
	}
}
