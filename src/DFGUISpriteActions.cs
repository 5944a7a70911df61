/*
 * Binds dfSprite properties to PlayMaker state machines through FSM actions. Get actions copy
 * FillAmount, InvertFill or SpriteName into a variable, Set actions write a variable into the
 * sprite, and one action turns the SpriteNameChanged event into an FSM event. Each action picks
 * its sprite in OnEnter, taking an assigned targetComponent before a GetComponent lookup on the
 * owner GameObject, and holds it until OnExit clears it. Without everyFrame, the Get and Set
 * actions finish right after their single copy; with it, OnUpdate repeats the copy every frame.
 * With resetOnExit, a Set action saves the sprite's value before writing and writes it back on
 * exit.
 */
using System;
using System.Diagnostics;

using HutongGames.PlayMaker;
using UnityEngine;

using Debug = UnityEngine.Debug;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

/// <summary>
/// Reads FillAmount into a float variable once, or on every frame while active when everyFrame is
/// set.
/// </summary>
[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip("Gets the component's FillAmount property")]
public sealed class DFGUISpriteGetFillAmount : FsmStateAction
{
	// Cached components
	dfSprite cachedTarget;
	
	[CheckForComponent(typeof(dfSprite))]
	[Tooltip("The GameObject containing the dfSprite instance")]
	[RequiredField]
	public FsmOwnerDefault target;
	
	/// <summary>
	/// An assigned component here wins over the owner lookup, which returns only the first dfSprite
	/// on the GameObject.
	/// </summary>
	[Tooltip("If there is more than one dfSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfSprite targetComponent;
    
	[UIHint(UIHint.Variable)]
	[RequiredField]
	[Tooltip("Stores the FillAmount value")]
	public FsmFloat storeFillAmount;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.storeFillAmount = new FsmFloat();
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		// An assigned targetComponent is used as is; otherwise the first dfSprite on the owner
		// GameObject is taken. The next line reads through the result, so a sprite must be found.
		this.cachedTarget = this.targetComponent ?? Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfSprite>();
		
		this.storeFillAmount.Value = cachedTarget.FillAmount;

		if (!everyFrame) 
		{
			// Ending the action here means the per-frame copy in OnUpdate never runs for a
			// one-shot read.
			Finish();
		}
	}

	public override void OnUpdate()
	{
		// Here to allow branching condition only if required
		if( this.everyFrame )
		{
			this.storeFillAmount.Value = cachedTarget.FillAmount;
		}
	}
	
	public override void OnExit()
	{
		// Clearing the reference forces the next OnEnter to look the sprite up again.
		this.cachedTarget = null;
	}
}
/// <summary>
/// Writes a float into FillAmount. With resetOnExit, the amount found on entry comes back on exit;
/// for example, a sprite at 1 set to 0.3 while the state runs reads 1 again after it.
/// </summary>
[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip("Sets the component's FillAmount property")]
public sealed class DFGUISpriteSetFillAmount : FsmStateAction
{
	private float _previousValue;

	// Cached components
	dfSprite cachedTarget;
	
	[CheckForComponent(typeof(dfSprite))]
	[Tooltip("The GameObject containing the dfSprite instance")]
	[RequiredField]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfSprite targetComponent;
    
	/// <summary>
	/// Source of the amount written to the sprite. Lacking UIHint.Variable, it can be a constant
	/// typed in the inspector as well as a variable.
	/// </summary>
	[Tooltip("Stores the FillAmount value")]
	[RequiredField]
	public FsmFloat storeFillAmount;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of FillAmount when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this._previousValue = 0;
		this.storeFillAmount = new FsmFloat();
		this.everyFrame = false;
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		this.cachedTarget = this.targetComponent ?? Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfSprite>();
		
		// Saving must happen before the write below. If the two were swapped, the new amount would
		// be saved and the restore would change nothing.
		if( this.resetOnExit )
		{
			this._previousValue = cachedTarget.FillAmount;
		}
		
		cachedTarget.FillAmount = this.storeFillAmount.Value;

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
			// Re-applies the variable each frame, so FSM changes show up at once and any other
			// write to FillAmount is overwritten every frame.
			this.cachedTarget.FillAmount = this.storeFillAmount.Value;
		}
	}
	
	public override void OnExit()
	{
		if( this.resetOnExit )
		{
			// Uses cachedTarget before it is cleared a few lines below.
			this.cachedTarget.FillAmount = this._previousValue;
		}
		
		this._previousValue = 0;
		this.cachedTarget = null;
	}
}
/// <summary>
/// Copies the InvertFill flag into a bool variable, once or each frame.
/// </summary>
[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip("Gets the component's InvertFill property")]
public sealed class DFGUISpriteGetInvertFill : FsmStateAction
{
	// Cached components
	dfSprite cachedTarget;
	
	[CheckForComponent(typeof(dfSprite))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfSprite instance")]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfSprite targetComponent;
    
	[Tooltip("Stores the InvertFill value")]
	[RequiredField]
	[UIHint(UIHint.Variable)]
	public FsmBool storeInvertFill;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.storeInvertFill = new FsmBool();
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		this.cachedTarget = this.targetComponent ?? Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfSprite>();
		
		this.storeInvertFill.Value = cachedTarget.InvertFill;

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
			this.storeInvertFill.Value = cachedTarget.InvertFill;
		}
	}
	
	public override void OnExit()
	{
		this.cachedTarget = null;
	}
}
/// <summary>
/// Sets InvertFill from a bool, optionally each frame, and restores the entry value on exit when
/// resetOnExit is set.
/// </summary>
[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip("Sets the component's InvertFill property")]
public sealed class DFGUISpriteSetInvertFill : FsmStateAction
{
	private bool _previousValue;

	// Cached components
	dfSprite cachedTarget;
	
	[CheckForComponent(typeof(dfSprite))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfSprite instance")]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfSprite targetComponent;
    
	[Tooltip("Stores the InvertFill value")]
	[RequiredField]
	public FsmBool storeInvertFill;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of InvertFill when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this._previousValue = false;
		this.storeInvertFill = new FsmBool();
		this.everyFrame = false;
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		this.cachedTarget = this.targetComponent ?? Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfSprite>();
		
		if( this.resetOnExit )
		{
			// Captured before the assignment below, so the restore brings back the flag the sprite
			// had on entry.
			this._previousValue = cachedTarget.InvertFill;
		}
		
		cachedTarget.InvertFill = this.storeInvertFill.Value;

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
			this.cachedTarget.InvertFill = this.storeInvertFill.Value;
		}
	}
	
	public override void OnExit()
	{
		if( this.resetOnExit )
		{
			this.cachedTarget.InvertFill = this._previousValue;
		}
		
		// false matches the cleared state that Reset gives this field.
		this._previousValue = false;
		this.cachedTarget = null;
	}
}
/// <summary>
/// Copies SpriteName into a string variable, once or each frame.
/// </summary>
[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip("Gets the component's SpriteName property")]
public sealed class DFGUISpriteGetSpriteName : FsmStateAction
{
	// Cached components
	dfSprite cachedTarget;
	
	[CheckForComponent(typeof(dfSprite))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfSprite instance")]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfSprite targetComponent;
    
	[RequiredField]
	[UIHint(UIHint.Variable)]
	[Tooltip("Stores the SpriteName value")]
	public FsmString storeSpriteName;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.storeSpriteName = new FsmString();
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		this.cachedTarget = this.targetComponent ?? Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfSprite>();
		
		this.storeSpriteName.Value = cachedTarget.SpriteName;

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
			this.storeSpriteName.Value = cachedTarget.SpriteName;
		}
	}
	
	public override void OnExit()
	{
		this.cachedTarget = null;
	}
}
/// <summary>
/// Sets SpriteName from a string. With resetOnExit, the name present on entry is stored and written
/// back in OnExit.
/// </summary>
[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip("Sets the component's SpriteName property")]
public sealed class DFGUISpriteSetSpriteName : FsmStateAction
{
	private string _previousValue;

	// Cached components
	dfSprite cachedTarget;
	
	[CheckForComponent(typeof(dfSprite))]
	[Tooltip("The GameObject containing the dfSprite instance")]
	[RequiredField]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfSprite targetComponent;
    
	[Tooltip("Stores the SpriteName value")]
	[RequiredField]
	public FsmString storeSpriteName;
	
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of SpriteName when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this._previousValue = null;
		this.storeSpriteName = new FsmString();
		this.everyFrame = false;
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		this.cachedTarget = this.targetComponent ?? Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfSprite>();
		
		if( this.resetOnExit )
		{
			// Captured before the write so the restore brings back the entry name rather than the
			// one set below.
			this._previousValue = cachedTarget.SpriteName;
		}
		
		cachedTarget.SpriteName = this.storeSpriteName.Value;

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
			// Writing every frame keeps the sprite in step with the FSM variable and overrides
			// renames made elsewhere while the state is active.
			this.cachedTarget.SpriteName = this.storeSpriteName.Value;
		}
	}
	
	public override void OnExit()
	{
		if( this.resetOnExit )
		{
			this.cachedTarget.SpriteName = this._previousValue;
		}
		
		// null matches the value Reset leaves in this field.
		this._previousValue = null;
		this.cachedTarget = null;
	}
}
/// <summary>
/// Forwards SpriteNameChanged to PlayMaker. Each change while the state is active copies the
/// control and the new name into the optional variables and fires sendEvent.
/// </summary>
[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip("Sends an FSM event when a component's SpriteNameChanged event is raised")]
public sealed class DFGUISpriteSpriteNameChangedEvent : FsmStateAction
{
	// Cached components
	dfSprite cachedTarget;
	
	[RequiredField]
	[Tooltip("The dfSprite instance")]
	[CheckForComponent(typeof(dfSprite))]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfSprite targetComponent;
    
	[RequiredField]
	[Tooltip("The FSM event to send when the event is raised.")]
	public FsmEvent sendEvent;
	
	[Tooltip("If checked, the event will be broadcast globally")]
	public bool broadcastEvent;
	
	/// <summary>
	/// When set, the first relayed event finishes the action, though the subscription lasts until
	/// OnExit.
	/// </summary>
	public bool finishWhenEventFired;
	
	/// <summary>
	/// Optional variable that receives the control that raised the event.
	/// </summary>
	[UIHint(UIHint.Variable)]
	public FsmObject _control;
	
	/// <summary>
	/// Optional variable that receives the new sprite name.
	/// </summary>
	[UIHint(UIHint.Variable)]
	public FsmString _value;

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
		this.cachedTarget = this.targetComponent ?? Fsm.GetOwnerDefaultTarget( this.target ).GetComponent<dfSprite>();
		
		// Subscribing without finishing keeps the action alive to react on later frames.
		cachedTarget.SpriteNameChanged += new PropertyChangedEventHandler<string>(OnEventRaised);
	}
	
	public override void OnExit()
	{
		// Delegates for the same method and instance are equal, so this new one removes the
		// handler added in OnEnter. Skipping this would leave the sprite calling back into an
		// exited state.
		cachedTarget.SpriteNameChanged -= new PropertyChangedEventHandler<string>(OnEventRaised);
		
		this.cachedTarget = null;
	}
	
	private void OnEventRaised( dfControl control, string value )
	{
		// A bound variable gets its Value updated for the FSM to read; an unbound field is instead
		// replaced by a new wrapper converted from the argument.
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

		// After Finish the handler is still attached, so further renames keep sending the event
		// until the state exits.
		if( this.finishWhenEventFired ) 
		{
			Finish();
		}
	}
}
