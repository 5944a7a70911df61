/*
 * PlayMaker state actions that connect a dfWebSprite component to an FSM. Getters copy ErrorImage,
 * LoadingImage or URL into FSM variables, setters write FSM values into those properties, one
 * action calls LoadImage, and two actions turn DownloadComplete and DownloadError into FSM events.
 * Each action picks its component in OnEnter, keeps it in cachedTarget while the state is active,
 * and clears it in OnExit. With everyFrame off, an action does its one read, write or call and
 * then calls Finish; with everyFrame on, OnUpdate repeats that step each frame. Setters with
 * resetOnExit save the old value in OnEnter and write it back in OnExit.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#region Properties

#region UnityEngine.Texture2D
/// <summary>
/// Gets the component's ErrorImage property
/// </summary>
[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip( "Gets the component's ErrorImage property" )]
public sealed class DFGUIWebSpriteGetErrorImage : FsmStateAction
{
	/// <summary>
	/// Set in OnEnter, used by OnUpdate and cleared in OnExit, so it only holds a component while
	/// the state is active.
	/// </summary>
	private dfWebSprite cachedTarget;

	[RequiredField]
	[CheckForComponent( typeof( dfWebSprite ) )]
	[Tooltip( "The GameObject containing the dfWebSprite instance" )]
	public FsmOwnerDefault target;

	/// <summary>
	/// When this slot is filled it wins over the owner lookup in OnEnter, because the ?? only falls
	/// back when the reference is null.
	/// </summary>
	[Tooltip( "If there is more than one dfWebSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfWebSprite targetComponent;

	[UIHint( UIHint.Variable )]
	[RequiredField]
	[Tooltip( "Stores the ErrorImage value" )]
	public FsmTexture storeErrorImage;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeErrorImage = new FsmTexture();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		// If the slot is empty, GetComponent on the owner target supplies the sprite; the next
		// line reads from it without a null check, so the target must carry a dfWebSprite.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfWebSprite>();

		// Reading once here means the variable holds a value even when the action finishes
		// straight away.
		storeErrorImage.Value = cachedTarget.ErrorImage;

		// Without everyFrame the action is done after one read, and the state can move on.
		if( !everyFrame )
			Finish();
	}

	public override void OnUpdate()
	{
		// The repeated read keeps the FSM variable in step with the component while the state
		// stays active.
		if( everyFrame )
		{
			storeErrorImage.Value = cachedTarget.ErrorImage;
		}
	}

	public override void OnExit()
	{
		// Dropping the reference keeps the action from holding the component after the state ends.
		cachedTarget = null;
	}
}

/// <summary>
/// Sets the component's ErrorImage property
/// </summary>
[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip( "Sets the component's ErrorImage property" )]
public sealed class DFGUIWebSpriteSetErrorImage : FsmStateAction
{
	/// <summary>
	/// Holds the ErrorImage seen on entry; it is only filled when resetOnExit is set, and OnExit
	/// writes it back.
	/// </summary>
	private Texture2D _previousValue;
	private dfWebSprite cachedTarget;

	[RequiredField]
	[CheckForComponent( typeof( dfWebSprite ) )]
	[Tooltip( "The GameObject containing the dfWebSprite instance" )]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfWebSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfWebSprite targetComponent;

	/// <summary>
	/// The action only reads this variable; its texture is what gets written into ErrorImage.
	/// </summary>
	[RequiredField]
	[Tooltip( "Stores the ErrorImage value" )]
	public FsmTexture storeErrorImage;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;

	[Tooltip( "If checked, resets the value of ErrorImage when exiting." )]
	public bool resetOnExit;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = null;
		storeErrorImage = new FsmTexture();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfWebSprite>();

		// The old value must be captured before the assignment below, or OnExit would restore the
		// new texture instead.
		if( resetOnExit )
			_previousValue = cachedTarget.ErrorImage;

		// FsmTexture holds a Texture, so the cast succeeds for a Texture2D or null and throws
		// InvalidCastException for any other texture type.
		cachedTarget.ErrorImage = (Texture2D)storeErrorImage.Value;

		if( !everyFrame )
			Finish();
	}

	public override void OnUpdate()
	{
		if( everyFrame )
		{
			// Writing every frame applies later changes to the FSM variable and overwrites changes
			// made to ErrorImage elsewhere.
			cachedTarget.ErrorImage = (Texture2D)storeErrorImage.Value;
		}
	}

	public override void OnExit()
	{
		// With resetOnExit off, the texture set by this action stays on the sprite after the state
		// ends.
		if( resetOnExit )
			cachedTarget.ErrorImage = _previousValue;

		// Clearing both fields means a later entry starts without a stale value or component.
		_previousValue = null;
		cachedTarget = null;
	}
}

/// <summary>
/// Gets the component's LoadingImage property
/// </summary>
[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip( "Gets the component's LoadingImage property" )]
public sealed class DFGUIWebSpriteGetLoadingImage : FsmStateAction
{
	private dfWebSprite cachedTarget;

	[RequiredField]
	[CheckForComponent( typeof( dfWebSprite ) )]
	[Tooltip( "The GameObject containing the dfWebSprite instance" )]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfWebSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfWebSprite targetComponent;

	[RequiredField]
	[UIHint( UIHint.Variable )]
	[Tooltip( "Stores the LoadingImage value" )]
	public FsmTexture storeLoadingImage;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeLoadingImage = new FsmTexture();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfWebSprite>();

		// Read on entry for the same reason as the other getters: the variable is filled even if
		// the action finishes at once.
		storeLoadingImage.Value = cachedTarget.LoadingImage;

		if( !everyFrame )
			Finish();
	}

	public override void OnUpdate()
	{
		if( everyFrame )
		{
			storeLoadingImage.Value = cachedTarget.LoadingImage;
		}
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}
}

/// <summary>
/// Sets the component's LoadingImage property
/// </summary>
[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip( "Sets the component's LoadingImage property" )]
public sealed class DFGUIWebSpriteSetLoadingImage : FsmStateAction
{
	/// <summary>
	/// Holds LoadingImage from entry, for OnExit to restore when resetOnExit is set.
	/// </summary>
	private Texture2D _previousValue;
	private dfWebSprite cachedTarget;

	[RequiredField]
	[CheckForComponent( typeof( dfWebSprite ) )]
	[Tooltip( "The GameObject containing the dfWebSprite instance" )]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfWebSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfWebSprite targetComponent;

	/// <summary>
	/// This variable is only read; it supplies the texture assigned to LoadingImage.
	/// </summary>
	[RequiredField]
	[Tooltip( "Stores the LoadingImage value" )]
	public FsmTexture storeLoadingImage;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;

	[Tooltip( "If checked, resets the value of LoadingImage when exiting." )]
	public bool resetOnExit;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = null;
		storeLoadingImage = new FsmTexture();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfWebSprite>();

		// The capture comes before the assignment so that the restore uses the pre-state texture.
		if( resetOnExit )
			_previousValue = cachedTarget.LoadingImage;

		// The same cast rule applies as for ErrorImage: a Texture that is not a Texture2D throws
		// here.
		cachedTarget.LoadingImage = (Texture2D)storeLoadingImage.Value;

		if( !everyFrame )
			Finish();
	}

	public override void OnUpdate()
	{
		if( everyFrame )
		{
			cachedTarget.LoadingImage = (Texture2D)storeLoadingImage.Value;
		}
	}

	public override void OnExit()
	{
		// Restoring puts back whatever LoadingImage held on entry, which may be null.
		if( resetOnExit )
			cachedTarget.LoadingImage = _previousValue;

		_previousValue = null;
		cachedTarget = null;
	}
}
#endregion

#region System.String
/// <summary>
/// Gets the component's URL property
/// </summary>
[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip( "Gets the component's URL property" )]
public sealed class DFGUIWebSpriteGetURL : FsmStateAction
{
	private dfWebSprite cachedTarget;

	[RequiredField]
	[CheckForComponent( typeof( dfWebSprite ) )]
	[Tooltip( "The GameObject containing the dfWebSprite instance" )]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfWebSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfWebSprite targetComponent;

	[UIHint( UIHint.Variable )]
	[RequiredField]
	[Tooltip( "Stores the URL value" )]
	public FsmString storeURL;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeURL = new FsmString();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfWebSprite>();

		// Reads URL from the component into the FSM string.
		storeURL.Value = cachedTarget.URL;

		if( !everyFrame )
			Finish();
	}

	public override void OnUpdate()
	{
		if( everyFrame )
		{
			storeURL.Value = cachedTarget.URL;
		}
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}
}

/// <summary>
/// Sets the component's URL property
/// </summary>
[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip( "Sets the component's URL property" )]
public sealed class DFGUIWebSpriteSetURL : FsmStateAction
{
	/// <summary>
	/// Holds the URL from entry; OnExit writes it back only when resetOnExit is set.
	/// </summary>
	private string _previousValue;
	private dfWebSprite cachedTarget;

	[RequiredField]
	[CheckForComponent( typeof( dfWebSprite ) )]
	[Tooltip( "The GameObject containing the dfWebSprite instance" )]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfWebSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfWebSprite targetComponent;

	/// <summary>
	/// The action reads this string and assigns it to the sprite's URL.
	/// </summary>
	[RequiredField]
	[Tooltip( "Stores the URL value" )]
	public FsmString storeURL;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;

	[Tooltip( "If checked, resets the value of URL when exiting." )]
	public bool resetOnExit;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = null;
		storeURL = new FsmString();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfWebSprite>();

		// The old URL is saved first, because the next line replaces it.
		if( resetOnExit )
			_previousValue = cachedTarget.URL;

		cachedTarget.URL = storeURL.Value;

		if( !everyFrame )
			Finish();
	}

	public override void OnUpdate()
	{
		if( everyFrame )
		{
			// Reassigning every frame keeps URL equal to the FSM variable for as long as the state
			// runs.
			cachedTarget.URL = storeURL.Value;
		}
	}

	public override void OnExit()
	{
		if( resetOnExit )
			cachedTarget.URL = _previousValue;

		_previousValue = null;
		cachedTarget = null;
	}
}
#endregion

#endregion

#region Methods

/// <summary>
/// Calls LoadImage on the sprite once on entry; with everyFrame set, it also calls LoadImage again
/// on every update while the state is active.
/// </summary>
[ActionCategory("zz_DF GUI - Sprite")]
public sealed class DFGUIWebSpriteCallLoadImage : FsmStateAction
{
	private dfWebSprite cachedTarget;

	[RequiredField]
	[CheckForComponent( typeof( dfWebSprite ) )]
	[Tooltip( "The GameObject containing the dfWebSprite component" )]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfWebSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfWebSprite targetComponent;

	[Tooltip( "If checked, the action runs each frame." )]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		everyFrame = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfWebSprite>();

		// The call is made before Finish, so a single-shot action still triggers one load.
		cachedTarget.LoadImage();

		if( !everyFrame )
			Finish();
	}

	public override void OnUpdate()
	{
		if( everyFrame )
		{
			// Each frame makes a fresh LoadImage call; nothing here checks whether an earlier load
			// is still running.
			cachedTarget.LoadImage();
		}
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}
}

#endregion

#region Events

/// <summary>
/// Sends an FSM event when a component's DownloadComplete event is raised
/// </summary>
[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip( "Sends an FSM event when a component's DownloadComplete event is raised" )]
public sealed class DFGUIWebSpriteDownloadCompleteEvent : FsmStateAction
{
	/// <summary>
	/// Keeps the subscribed component so that OnExit can unsubscribe from the same instance it
	/// subscribed to.
	/// </summary>
	private dfWebSprite cachedTarget;

	[RequiredField]
	[CheckForComponent( typeof( dfWebSprite ) )]
	[Tooltip( "The dfWebSprite instance" )]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfWebSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfWebSprite targetComponent;

	[Tooltip( "The FSM event to send when the event is raised." )]
	[RequiredField]
	public FsmEvent sendEvent;

	[Tooltip( "If checked, the event will be broadcast globally" )]
	public bool broadcastEvent;

	/// <summary>
	/// When set, the first handled download event finishes the action; the handler stays attached
	/// until OnExit.
	/// </summary>
	public bool finishWhenEventFired;

	/// <summary>
	/// Optional variable that receives the control passed with the event.
	/// </summary>
	[UIHint( UIHint.Variable )]
	public FsmObject _control;
	
	/// <summary>
	/// Optional variable that receives the texture passed with DownloadComplete.
	/// </summary>
	[UIHint( UIHint.Variable )]
	public FsmTexture _value;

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
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfWebSprite>();

		// The subscription lasts from entry to exit, so events are only seen while this state is
		// active.
		cachedTarget.DownloadComplete += OnEventRaised;
	}

	public override void OnExit()
	{
		// Unsubscribing here is the counterpart of OnEnter; without it, the sprite would keep
		// calling this action after the state ends.
		cachedTarget.DownloadComplete -= OnEventRaised;
		cachedTarget = null;
	}

	private void OnEventRaised( dfControl control, Texture value )
	{
		// With no variable bound, the implicit conversion wraps the control in a new FsmObject
		// that only this action holds.
		if( _control != null ) _control.Value = control;
		else _control = control;
		// With no variable bound, a new FsmTexture is created, so the texture is kept on the
		// action but not in any FSM variable.
		if( _value != null ) _value.Value = value;
		else _value = new FsmTexture { Value = value };

		// Broadcasting reaches every FSM that handles the event; otherwise only this action's FSM
		// receives it.
		if( broadcastEvent )
			PlayMakerFSM.BroadcastEvent( sendEvent );
		else
			Fsm.Event( sendEvent );

		// Finish runs after the event is sent, so the outputs above are filled before any
		// transition.
		if( finishWhenEventFired )
			Finish();
	}
}

/// <summary>
/// Sends an FSM event when a component's DownloadError event is raised
/// </summary>
[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip( "Sends an FSM event when a component's DownloadError event is raised" )]
public sealed class DFGUIWebSpriteDownloadErrorEvent : FsmStateAction
{
	/// <summary>
	/// Kept between OnEnter and OnExit so that the handler is removed from the same component it
	/// was added to.
	/// </summary>
	private dfWebSprite cachedTarget;

	[RequiredField]
	[CheckForComponent( typeof( dfWebSprite ) )]
	[Tooltip( "The dfWebSprite instance" )]
	public FsmOwnerDefault target;

	[Tooltip( "If there is more than one dfWebSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
	public dfWebSprite targetComponent;

	[Tooltip( "The FSM event to send when the event is raised." )]
	[RequiredField]
	public FsmEvent sendEvent;

	[Tooltip( "If checked, the event will be broadcast globally" )]
	public bool broadcastEvent;

	/// <summary>
	/// When set, the first DownloadError handled finishes the action, while the handler remains
	/// subscribed until OnExit.
	/// </summary>
	public bool finishWhenEventFired;

	[UIHint( UIHint.Variable )]
	public FsmObject _control;
	
	/// <summary>
	/// Optional variable that receives the string passed with DownloadError.
	/// </summary>
	[UIHint( UIHint.Variable )]
	public FsmString _value;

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
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfWebSprite>();

		// Events raised before the state is entered or after it exits are not seen by this action.
		cachedTarget.DownloadError += OnEventRaised;
	}

	public override void OnExit()
	{
		// Removes the handler added in OnEnter; this needs the cached instance, because the target
		// slot could now point elsewhere.
		cachedTarget.DownloadError -= OnEventRaised;
		cachedTarget = null;
	}

	private void OnEventRaised( dfControl control, string value )
	{
		if( _control != null ) _control.Value = control;
		else _control = control;
		// With no variable bound, the string is wrapped in a new FsmString owned by this action.
		if( _value != null ) _value.Value = value;
		else _value = value;

		// The choice between global and local sending follows broadcastEvent in the same way as in
		// the DownloadComplete action.
		if( broadcastEvent )
			PlayMakerFSM.BroadcastEvent( sendEvent );
		else
			Fsm.Event( sendEvent );

		if( finishWhenEventFired )
			Finish();
	}
}

#endregion
