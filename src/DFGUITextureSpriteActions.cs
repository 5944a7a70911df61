/*
 * PlayMaker state actions that connect an FSM to a dfTextureSprite's Texture. One action copies
 * the component's Texture into an FSM texture variable. One writes the variable into the component
 * and can put back the earlier texture when the state exits. The third forwards the component's
 * TextureChanged event as an FSM event. Each resolves its component in OnEnter, using the assigned
 * targetComponent when present and otherwise looking it up on the owner GameObject, keeps it in
 * cachedTarget for OnUpdate or the handler, and clears it in OnExit.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#region Get/Set

[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip("Gets the component's Texture property")]
public sealed class DFGUITextureSpriteGetTexture : FsmStateAction
{
	/// <summary>
	/// Resolved once in OnEnter and reused by OnUpdate, so a component added or swapped on the
	/// GameObject while the state runs is not seen until the state is entered again.
	/// </summary>
	private dfTextureSprite cachedTarget;

	[RequiredField]
	[CheckForComponent(typeof(dfTextureSprite))]
	[Tooltip("The GameObject containing the dfTextureSprite instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfTextureSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTextureSprite targetComponent;

	[UIHint(UIHint.Variable)]
	[RequiredField]
	[Tooltip("Stores the Texture value")]
	public FsmTexture storeTexture;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.storeTexture = new FsmTexture();
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		// Get component instance once
		this.cachedTarget = this.targetComponent ??
			Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfTextureSprite>();

		// Writes into the bound variable's Value instead of replacing storeTexture, so every
		// action reading the same FSM variable sees the copied texture.
		this.storeTexture.Value = cachedTarget.Texture;

		// Finishing stops PlayMaker from calling OnUpdate; with everyFrame set the action stays
		// active and OnUpdate keeps the variable in step with the component.
		if (!this.everyFrame)
		{
			base.Finish();
		}
	}

	public override void OnUpdate()
	{
		if (this.everyFrame)
		{
			this.storeTexture.Value = cachedTarget.Texture;
		}
	}

	public override void OnExit()
	{
		this.cachedTarget = null;
	}
}


[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip("Sets the component's Texture property")]
public sealed class DFGUITextureSpriteSetTexture : FsmStateAction
{
	/// <summary>
	/// Texture the component held before this action overwrote it; it is filled only when
	/// resetOnExit is set and is handed back in OnExit.
	/// </summary>
	private Texture _previousValue;
	private dfTextureSprite cachedTarget;

	[CheckForComponent(typeof(dfTextureSprite))]
	[Tooltip("The GameObject containing the dfTextureSprite instance")]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfTextureSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTextureSprite targetComponent;

	[Tooltip("Stores the Texture value")]
	[RequiredField]
	public FsmTexture storeTexture;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of Texture when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this._previousValue = null;
		this.storeTexture = new FsmTexture();
		this.everyFrame = false;
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		// Get component instance once
		this.cachedTarget = this.targetComponent ??
			Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfTextureSprite>();

		// The old texture has to be captured before the assignment below, or the value restored on
		// exit would be the new one.
		if (this.resetOnExit)
		{
			this._previousValue = this.cachedTarget.Texture;
		}

		this.cachedTarget.Texture = this.storeTexture.Value;

		if (!this.everyFrame)
		{
			base.Finish();
		}
	}

	public override void OnUpdate()
	{
		if (this.everyFrame)
		{
			// Re-applying on each frame lets later changes to the FSM texture variable reach the
			// component while the state stays active.
			this.cachedTarget.Texture = this.storeTexture.Value;
		}
	}

	public override void OnExit()
	{
		if (this.resetOnExit)
		{
			// Runs even when the action already finished in OnEnter, because OnExit is still
			// called when the state is left.
			this.cachedTarget.Texture = this._previousValue;
		}

		this._previousValue = null;
		this.cachedTarget = null;
	}
}

#endregion

#region Events

[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip("Sends an FSM event when a component's TextureChanged event is raised")]
public sealed class DFGUITextureSpriteTextureChangedEvent : FsmStateAction
{
	private dfTextureSprite cachedTarget;

	[RequiredField]
	[CheckForComponent(typeof(dfTextureSprite))]
	[Tooltip("The dfTextureSprite instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfTextureSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTextureSprite targetComponent;

	[Tooltip("The FSM event to send when the event is raised.")]
	[RequiredField]
	public FsmEvent sendEvent;

	[Tooltip("If checked, the event will be broadcast globally")]
	public bool broadcastEvent;

	/// <summary>
	/// When set, the action finishes on the first raised event, but the handler stays subscribed
	/// until OnExit, so further raises during the state still send the event.
	/// </summary>
	public bool finishWhenEventFired;

	[UIHint(UIHint.Variable)]
	public FsmObject _control;

	[UIHint(UIHint.Variable)]
	public FsmTexture _value;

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
		// Get component instance once
		this.cachedTarget = this.targetComponent ??
			Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfTextureSprite>();

		// Subscribing here and unsubscribing only in OnExit ties the handler to the time the state
		// is active.
		this.cachedTarget.TextureChanged += this.OnEventRaised;
	}

	public override void OnExit()
	{
		this.cachedTarget.TextureChanged -= this.OnEventRaised;
		this.cachedTarget = null;
	}

	private void OnEventRaised(dfControl control, Texture value)
	{
		// When no FSM variable is bound, a new holder is assigned so the raised control and
		// texture are still recorded on the action.
		if( this._control != null ) this._control.Value = control;
		else this._control = control;
		if( this._value != null ) this._value.Value = value;
		else this._value = new FsmTexture { Value = value };

		// Broadcasting sends the event to every PlayMaker FSM; otherwise only the FSM running this
		// action receives it.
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
			base.Finish();
		}
	}
}

#endregion
