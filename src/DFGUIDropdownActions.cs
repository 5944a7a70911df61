/*
 * PlayMaker state actions that connect a state machine to a dfDropdown control. Get actions copy
 * one dropdown property into an FSM variable, Set actions write an FSM value into the property,
 * and Call actions invoke a dropdown method; one more action forwards SelectedIndexChanged as an
 * FSM event. Each action finds its dropdown in OnEnter, using the assigned component if there is
 * one and otherwise looking on the owner-default GameObject, then caches it for OnUpdate and
 * OnExit. Without everyFrame the work runs once and Finish is called; with it, OnUpdate repeats
 * the step each frame. OnExit drops the cache, so every state entry looks the component up again.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#region dfDropdown


[ActionCategory("zz_DF GUI - Dropdown")]
[Tooltip("Sets the component's Shadow property")]
public sealed class DFGUIDropdownSetShadow : FsmStateAction
{
    #region Public Variables

	/// <summary>
	/// Resolved through Fsm.GetOwnerDefaultTarget, so it can name the FSM's own GameObject or
	/// another one; it is only consulted when targetComponent is left empty.
	/// </summary>
	[CheckForComponent(typeof(dfDropdown))]
	[RequiredField()]
	[Tooltip("The GameObject containing the dfDropdown instance")]
	public FsmOwnerDefault target;

	/// <summary>
	/// Takes precedence over target when assigned; the lookup through target uses GetComponent,
	/// which yields a single dfDropdown even when several are present.
	/// </summary>
	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	/// <summary>
	/// This action reads this value rather than storing into it: its Value is assigned to the
	/// dropdown's Shadow in OnEnter and, with everyFrame, again on each update.
	/// </summary>
	[RequiredField()]
	[Tooltip("Stores the Shadow value")]
	public FsmBool storeShadow;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	/// <summary>
	/// When set, the Shadow value found on entry is put back in OnExit, undoing this action's
	/// change once the state is left.
	/// </summary>
	[Tooltip("If checked, resets the value of Shadow when exiting.")]
	public bool resetOnExit;
	
    #endregion
	
	#region Local variables
	
	/// <summary>
	/// Holds the Shadow value captured in OnEnter, only when resetOnExit is set; cleared in OnExit
	/// so nothing carries over into a later entry.
	/// </summary>
	private bool _previousValue;
	
	/// <summary>
	/// The dropdown resolved in OnEnter and used by OnUpdate and OnExit; null again after the state
	/// exits.
	/// </summary>
	private dfDropdown cachedTarget;

	#endregion
	
	#region FsmStateAction overrides
	
	/// <summary>
	/// Puts the action back to its inspector defaults: no target, a fresh bool value, and both
	/// flags off.
	/// </summary>
	public override void Reset()
	{
        cachedTarget = null;

		target = null;

		_previousValue = false;

		storeShadow = new FsmBool(){};

		everyFrame = false;
		resetOnExit = false;
	}

	/// <summary>
	/// Order matters: the old Shadow must be captured before it is overwritten. Example: Shadow is
	/// false, storeShadow is true, resetOnExit is on; OnEnter saves false and sets true, and OnExit
	/// later sets false again. Without everyFrame, Finish stops further OnUpdate calls.
	/// </summary>
	public override void OnEnter()
	{
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfDropdown>();

		if( resetOnExit )
			_previousValue = cachedTarget.Shadow;

		cachedTarget.Shadow = storeShadow.Value;
		
		if( !everyFrame )
			Finish();
	}

	/// <summary>
	/// Reapplies the value each frame, so changes made to storeShadow while the state is active
	/// reach the dropdown; the guard mirrors the Finish decision in OnEnter.
	/// </summary>
	public override void OnUpdate()
	{
		if( everyFrame )
			cachedTarget.Shadow = storeShadow.Value;
	}

	/// <summary>
	/// The restore needs cachedTarget, so the cache is cleared only after it.
	/// </summary>
	public override void OnExit()
	{
		if( resetOnExit )
			cachedTarget.Shadow = _previousValue;

		_previousValue = false;
		
		cachedTarget = null;
	}

	#endregion
}
/// <summary>
/// Reads the dropdown's ShadowColor into storeShadowColor on entry and, with everyFrame, on each
/// update; it never writes the dropdown, so it keeps no previous value.
/// </summary>
[ActionCategory( "zz_DF GUI - Dropdown" )]
[Tooltip( "Gets the component's ShadowColor property" )]
public sealed class DFGUIDropdownGetShadowColor : FsmStateAction
{
    #region Public Variables

	[RequiredField()]
	[CheckForComponent(typeof(dfDropdown))]
	[Tooltip("The GameObject containing the dfDropdown instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	/// <summary>
	/// UIHint.Variable makes the editor offer FSM variables here, since the result has to land in a
	/// variable that other actions can read.
	/// </summary>
	[UIHint( UIHint.Variable )]
	[RequiredField()]
	[Tooltip("Stores the ShadowColor value")]
	public FsmColor storeShadowColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
    #endregion
	
	#region Local variables
	
	private dfDropdown cachedTarget;

	#endregion
	
	#region FsmStateAction overrides
	
	public override void Reset()
	{
        cachedTarget = null;

		target = null;

		storeShadowColor = new FsmColor(){};

		everyFrame = false;
	}

	/// <summary>
	/// Same lookup precedence as the other actions: the assigned component wins, otherwise
	/// GetComponent on the owner-default GameObject.
	/// </summary>
	public override void OnEnter()
	{
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfDropdown>();

		storeShadowColor.Value = cachedTarget.ShadowColor;
		
		if( !everyFrame )
			Finish();
	}

	public override void OnUpdate()
	{
		if( everyFrame )
			storeShadowColor.Value = cachedTarget.ShadowColor;
	}

	/// <summary>
	/// Only the cache is cleared; the copied color stays in the FSM variable after the state ends.
	/// </summary>
	public override void OnExit()
	{
		
		cachedTarget = null;
	}

	#endregion
}
/// <summary>
/// Same flow as DFGUIDropdownSetShadow, applied to ShadowColor: the value is written on entry and
/// optionally each frame, and the prior color can be restored on exit.
/// </summary>
[ActionCategory("zz_DF GUI - Dropdown")]
[Tooltip("Sets the component's ShadowColor property")]
public sealed class DFGUIDropdownSetShadowColor : FsmStateAction
{
    #region Public Variables

	[RequiredField()]
	[CheckForComponent(typeof(dfDropdown))]
	[Tooltip("The GameObject containing the dfDropdown instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[RequiredField()]
	[Tooltip("Stores the ShadowColor value")]
	public FsmColor storeShadowColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of ShadowColor when exiting.")]
	public bool resetOnExit;
	
    #endregion
	
	#region Local variables
	
	/// <summary>
	/// Buffer for the ShadowColor read in OnEnter; set back to a default Color32 in Reset and
	/// OnExit.
	/// </summary>
	private Color32 _previousValue;
	
	private dfDropdown cachedTarget;

	#endregion
	
	#region FsmStateAction overrides
	
	public override void Reset()
	{
        cachedTarget = null;

		target = null;

		_previousValue = new Color32(){};

		storeShadowColor = new FsmColor(){};

		everyFrame = false;
		resetOnExit = false;
	}

	/// <summary>
	/// The current ShadowColor is captured before it is overwritten, and only when resetOnExit asks
	/// for a restore.
	/// </summary>
	public override void OnEnter()
	{
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfDropdown>();

		if( resetOnExit )
			_previousValue = cachedTarget.ShadowColor;

		cachedTarget.ShadowColor = storeShadowColor.Value;
		
		if( !everyFrame )
			Finish();
	}

	public override void OnUpdate()
	{
		if( everyFrame )
			cachedTarget.ShadowColor = storeShadowColor.Value;
	}

	/// <summary>
	/// Puts the captured color back while the cache is still valid, then clears the buffer.
	/// </summary>
	public override void OnExit()
	{
		if( resetOnExit )
			cachedTarget.ShadowColor = _previousValue;

		_previousValue = new Color32(){};
		
		cachedTarget = null;
	}

	#endregion
}

/// <summary>
/// Copies the Vector2 ShadowOffset into storeShadowOffset on entry and, with everyFrame, on each
/// update.
/// </summary>
[ActionCategory( "zz_DF GUI - Dropdown" )]
[Tooltip( "Gets the component's ShadowOffset property" )]
public sealed class DFGUIDropdownGetShadowOffset : FsmStateAction
{
    #region Public Variables

	[RequiredField()]
	[CheckForComponent(typeof(dfDropdown))]
	[Tooltip("The GameObject containing the dfDropdown instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[UIHint( UIHint.Variable )]
	[RequiredField()]
	[Tooltip("Stores the ShadowOffset value")]
	public FsmVector2 storeShadowOffset;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
    #endregion
	
	#region Local variables
	
	private dfDropdown cachedTarget;

	#endregion
	
	#region FsmStateAction overrides
	
	public override void Reset()
	{
        cachedTarget = null;

		target = null;

		storeShadowOffset = new FsmVector2(){};

		everyFrame = false;
	}

	public override void OnEnter()
	{
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfDropdown>();

		storeShadowOffset.Value = cachedTarget.ShadowOffset;
		
		if( !everyFrame )
			Finish();
	}

	public override void OnUpdate()
	{
		if( everyFrame )
			storeShadowOffset.Value = cachedTarget.ShadowOffset;
	}

	public override void OnExit()
	{
		
		cachedTarget = null;
	}

	#endregion
}
/// <summary>
/// Writes storeShadowOffset into ShadowOffset and, with resetOnExit, restores the entry offset in
/// OnExit. Example: the offset is (1,-1) on entry and the value is (2,-2); OnEnter saves (1,-1) and
/// sets (2,-2), and leaving the state sets (1,-1) back.
/// </summary>
[ActionCategory("zz_DF GUI - Dropdown")]
[Tooltip("Sets the component's ShadowOffset property")]
public sealed class DFGUIDropdownSetShadowOffset : FsmStateAction
{
    #region Public Variables

	[RequiredField()]
	[CheckForComponent(typeof(dfDropdown))]
	[Tooltip("The GameObject containing the dfDropdown instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[RequiredField()]
	[Tooltip("Stores the ShadowOffset value")]
	public FsmVector2 storeShadowOffset;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of ShadowOffset when exiting.")]
	public bool resetOnExit;
	
    #endregion
	
	#region Local variables
	
	/// <summary>
	/// Offset captured on entry for the optional restore; zeroed in Reset and OnExit.
	/// </summary>
	private Vector2 _previousValue;
	
	private dfDropdown cachedTarget;

	#endregion
	
	#region FsmStateAction overrides
	
	public override void Reset()
	{
        cachedTarget = null;

		target = null;

		_previousValue = new Vector2(){};

		storeShadowOffset = new FsmVector2(){};

		everyFrame = false;
		resetOnExit = false;
	}

	/// <summary>
	/// The capture comes before the write, so the saved offset is the one the dropdown had when the
	/// state began.
	/// </summary>
	public override void OnEnter()
	{
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfDropdown>();

		if( resetOnExit )
			_previousValue = cachedTarget.ShadowOffset;

		cachedTarget.ShadowOffset = storeShadowOffset.Value;
		
		if( !everyFrame )
			Finish();
	}

	public override void OnUpdate()
	{
		if( everyFrame )
			cachedTarget.ShadowOffset = storeShadowOffset.Value;
	}

	public override void OnExit()
	{
		if( resetOnExit )
			cachedTarget.ShadowOffset = _previousValue;

		_previousValue = new Vector2(){};
		
		cachedTarget = null;
	}

	#endregion
}

/// <summary>
/// Reads TextColor into the FSM color variable, once or every frame.
/// </summary>
[ActionCategory( "zz_DF GUI - Dropdown" )]
[Tooltip( "Gets the component's TextColor property" )]
public sealed class DFGUIDropdownGetTextColor : FsmStateAction
{
    #region Public Variables

	[RequiredField()]
	[CheckForComponent(typeof(dfDropdown))]
	[Tooltip("The GameObject containing the dfDropdown instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[UIHint( UIHint.Variable )]
	[RequiredField()]
	[Tooltip("Stores the TextColor value")]
	public FsmColor storeTextColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
    #endregion
	
	#region Local variables
	
	private dfDropdown cachedTarget;

	#endregion
	
	#region FsmStateAction overrides
	
	public override void Reset()
	{
        cachedTarget = null;

		target = null;

		storeTextColor = new FsmColor(){};

		everyFrame = false;
	}

	public override void OnEnter()
	{
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfDropdown>();

		storeTextColor.Value = cachedTarget.TextColor;
		
		if( !everyFrame )
			Finish();
	}

	public override void OnUpdate()
	{
		if( everyFrame )
			storeTextColor.Value = cachedTarget.TextColor;
	}

	public override void OnExit()
	{
		
		cachedTarget = null;
	}

	#endregion
}
/// <summary>
/// Applies storeTextColor to TextColor with the same capture, write, finish-or-repeat and restore
/// sequence as the other Set actions.
/// </summary>
[ActionCategory("zz_DF GUI - Dropdown")]
[Tooltip("Sets the component's TextColor property")]
public sealed class DFGUIDropdownSetTextColor : FsmStateAction
{
    #region Public Variables

	[RequiredField()]
	[CheckForComponent(typeof(dfDropdown))]
	[Tooltip("The GameObject containing the dfDropdown instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[RequiredField()]
	[Tooltip("Stores the TextColor value")]
	public FsmColor storeTextColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of TextColor when exiting.")]
	public bool resetOnExit;
	
    #endregion
	
	#region Local variables
	
	/// <summary>
	/// TextColor captured on entry, only when resetOnExit is on.
	/// </summary>
	private Color32 _previousValue;
	
	private dfDropdown cachedTarget;

	#endregion
	
	#region FsmStateAction overrides
	
	public override void Reset()
	{
        cachedTarget = null;

		target = null;

		_previousValue = new Color32(){};

		storeTextColor = new FsmColor(){};

		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfDropdown>();

		if( resetOnExit )
			_previousValue = cachedTarget.TextColor;

		cachedTarget.TextColor = storeTextColor.Value;
		
		if( !everyFrame )
			Finish();
	}

	public override void OnUpdate()
	{
		if( everyFrame )
			cachedTarget.TextColor = storeTextColor.Value;
	}

	/// <summary>
	/// Restores TextColor first, while cachedTarget still refers to the dropdown.
	/// </summary>
	public override void OnExit()
	{
		if( resetOnExit )
			cachedTarget.TextColor = _previousValue;

		_previousValue = new Color32(){};
		
		cachedTarget = null;
	}

	#endregion
}

/// <summary>
/// Reads the float TextScale into storeTextScale, once or each frame.
/// </summary>
[ActionCategory( "zz_DF GUI - Dropdown" )]
[Tooltip( "Gets the component's TextScale property" )]
public sealed class DFGUIDropdownGetTextScale : FsmStateAction
{
    #region Public Variables

	[RequiredField()]
	[CheckForComponent(typeof(dfDropdown))]
	[Tooltip("The GameObject containing the dfDropdown instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[UIHint( UIHint.Variable )]
	[RequiredField()]
	[Tooltip("Stores the TextScale value")]
	public FsmFloat storeTextScale;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
    #endregion
	
	#region Local variables
	
	private dfDropdown cachedTarget;

	#endregion
	
	#region FsmStateAction overrides
	
	public override void Reset()
	{
        cachedTarget = null;

		target = null;

		storeTextScale = new FsmFloat(){};

		everyFrame = false;
	}

	public override void OnEnter()
	{
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfDropdown>();

		storeTextScale.Value = cachedTarget.TextScale;
		
		if( !everyFrame )
			Finish();
	}

	public override void OnUpdate()
	{
		if( everyFrame )
			storeTextScale.Value = cachedTarget.TextScale;
	}

	public override void OnExit()
	{
		
		cachedTarget = null;
	}

	#endregion
}
/// <summary>
/// Writes storeTextScale into TextScale. Example with resetOnExit: the scale is 1 on entry and the
/// value is 1.5; OnEnter saves 1 and sets 1.5, and OnExit sets 1 again and zeroes the buffer.
/// </summary>
[ActionCategory("zz_DF GUI - Dropdown")]
[Tooltip("Sets the component's TextScale property")]
public sealed class DFGUIDropdownSetTextScale : FsmStateAction
{
    #region Public Variables

	[RequiredField()]
	[CheckForComponent(typeof(dfDropdown))]
	[Tooltip("The GameObject containing the dfDropdown instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[RequiredField()]
	[Tooltip("Stores the TextScale value")]
	public FsmFloat storeTextScale;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of TextScale when exiting.")]
	public bool resetOnExit;
	
    #endregion
	
	#region Local variables
	
	/// <summary>
	/// Scale captured in OnEnter; 0 whenever no capture is pending.
	/// </summary>
	private float _previousValue;
	
	private dfDropdown cachedTarget;

	#endregion
	
	#region FsmStateAction overrides
	
	public override void Reset()
	{
        cachedTarget = null;

		target = null;

		_previousValue = 0f;

		storeTextScale = new FsmFloat(){};

		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfDropdown>();

		if( resetOnExit )
			_previousValue = cachedTarget.TextScale;

		cachedTarget.TextScale = storeTextScale.Value;
		
		if( !everyFrame )
			Finish();
	}

	public override void OnUpdate()
	{
		if( everyFrame )
			cachedTarget.TextScale = storeTextScale.Value;
	}

	public override void OnExit()
	{
		if( resetOnExit )
			cachedTarget.TextScale = _previousValue;

		_previousValue = 0f;
		
		cachedTarget = null;
	}

	#endregion
}

/// <summary>
/// Passes _item's string to the dropdown's AddItem on entry, and with everyFrame once more on every
/// update, so each of those frames makes a further call.
/// </summary>
[ActionCategory( "zz_DF GUI - Dropdown" )]
public sealed class DFGUIDropdownCallAddItem : FsmStateAction
{
    #region Public Variables

	[RequiredField()]
	[CheckForComponent(typeof(dfDropdown))]
	[Tooltip("The GameObject containing the dfDropdown component")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	/// <summary>
	/// The string handed to AddItem. Reset leaves it null, so the RequiredField check in the editor
	/// is what provides a variable before OnEnter reads its Value.
	/// </summary>
	[RequiredField()]
	public FsmString _item;
	
    #endregion
	
	#region Local variables
	
	private dfDropdown cachedTarget;

	#endregion
	
	#region FsmStateAction overrides
	
	public override void Reset()
	{
        cachedTarget = null;

		target = null;

		everyFrame = false;
		_item = null;
	}

	public override void OnEnter()
	{
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfDropdown>();

		cachedTarget.AddItem(_item.Value);
		
		if( !everyFrame )
			Finish();
	}

	public override void OnUpdate()
	{
		if( everyFrame )
			cachedTarget.AddItem(_item.Value);
	}

	public override void OnExit()
	{
		
		cachedTarget = null;
	}

	#endregion
}
/// <summary>
/// Invokes ClosePopup on the resolved dropdown once on entry, or on each frame while everyFrame
/// keeps the action running.
/// </summary>
[ActionCategory( "zz_DF GUI - Dropdown" )]
public sealed class DFGUIDropdownCallClosePopup : FsmStateAction
{
    #region Public Variables

	[RequiredField()]
	[CheckForComponent(typeof(dfDropdown))]
	[Tooltip("The GameObject containing the dfDropdown component")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
    #endregion
	
	#region Local variables
	
	private dfDropdown cachedTarget;

	#endregion
	
	#region FsmStateAction overrides
	
	public override void Reset()
	{
        cachedTarget = null;

		target = null;

		everyFrame = false;
	}

	public override void OnEnter()
	{
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfDropdown>();

		cachedTarget.ClosePopup();
		
		if( !everyFrame )
			Finish();
	}

	public override void OnUpdate()
	{
		if( everyFrame )
			cachedTarget.ClosePopup();
	}

	public override void OnExit()
	{
		
		cachedTarget = null;
	}

	#endregion
}
/// <summary>
/// Invokes OpenPopup once on entry, or on each frame while everyFrame keeps the action running.
/// </summary>
[ActionCategory( "zz_DF GUI - Dropdown" )]
public sealed class DFGUIDropdownCallOpenPopup : FsmStateAction
{
    #region Public Variables

	[RequiredField()]
	[CheckForComponent(typeof(dfDropdown))]
	[Tooltip("The GameObject containing the dfDropdown component")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
    #endregion
	
	#region Local variables
	
	private dfDropdown cachedTarget;

	#endregion
	
	#region FsmStateAction overrides
	
	public override void Reset()
	{
        cachedTarget = null;

		target = null;

		everyFrame = false;
	}

	public override void OnEnter()
	{
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfDropdown>();

		cachedTarget.OpenPopup();
		
		if( !everyFrame )
			Finish();
	}

	public override void OnUpdate()
	{
		if( everyFrame )
			cachedTarget.OpenPopup();
	}

	public override void OnExit()
	{
		
		cachedTarget = null;
	}

	#endregion
}

/// <summary>
/// Forwards the dropdown's SelectedIndexChanged event into PlayMaker. It subscribes in OnEnter and
/// unsubscribes in OnExit, so the handler runs only while the state is active. OnEnter never calls
/// Finish, so the action stays active waiting for the event.
/// </summary>
[ActionCategory( "zz_DF GUI - Dropdown" )]
[Tooltip( "Sends an FSM event when a component's SelectedIndexChanged event is raised" )]
public sealed class DFGUIDropdownSelectedIndexChangedEvent : FsmStateAction
{
    #region Public Variables
    
	[RequiredField()]
	[CheckForComponent(typeof(dfDropdown))]
	[Tooltip("The dfDropdown instance")]
	public FsmOwnerDefault target;
    
	[Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfDropdown targetComponent;

	[RequiredField()]
	[Tooltip("The FSM event to send when the event is raised.")]
	public FsmEvent sendEvent;
    
	/// <summary>
	/// When set, the action finishes after the first event it forwards; otherwise it keeps
	/// forwarding until the state exits.
	/// </summary>
	public bool finishWhenEventFired;

	[Tooltip("If checked, the event will be broadcast globally")]
	public bool broadcastEvent;

	/// <summary>
	/// Optional variable that receives the control passed with the event.
	/// </summary>
	[UIHint( UIHint.Variable )]
	public FsmObject _control;

	/// <summary>
	/// Optional variable that receives the int argument passed with the event.
	/// </summary>
	[UIHint( UIHint.Variable )]
	public FsmInt _value;
	
    #endregion
	
	#region Local variables
	
	private dfDropdown cachedTarget;

	#endregion
	
	#region FsmStateAction overrides
	
	/// <summary>
	/// Clears the event and the output variables; finishWhenEventFired and broadcastEvent are not
	/// touched here.
	/// </summary>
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
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfDropdown>();

		// This += must be paired with the -= in OnExit. Without it the handler would stay attached
		// after the state ends, and each new entry would add another subscription.
		cachedTarget.SelectedIndexChanged += OnEventRaised;
	}

	public override void OnExit()
	{
		
		// Unsubscribe before clearing the cache, because the removal needs the same dropdown
		// instance.
		cachedTarget.SelectedIndexChanged -= OnEventRaised;
		cachedTarget = null;
	}
	

	/// <summary>
	/// Matches the event's (dfControl, int) signature. Each argument is written into its variable
	/// when one is bound. Otherwise the field is replaced by a new variable made through implicit
	/// conversion, so the value is still kept on the action. The FSM event is sent after that.
	/// </summary>
	private void OnEventRaised( dfControl control, int value )
	{
		if( _control != null ) _control.Value = control;
		else _control = control;
		if( _value != null ) _value.Value = value;
		else _value = value;

		// BroadcastEvent sends sendEvent to every PlayMaker FSM; Fsm.Event sends it only to the
		// FSM running this action.
		if( broadcastEvent )
			PlayMakerFSM.BroadcastEvent( sendEvent );
		else
			Fsm.Event( sendEvent );

		// Finishing does not unsubscribe; the handler is removed only in OnExit.
		if( finishWhenEventFired )
			Finish();
	}

	#endregion
}

#endregion
