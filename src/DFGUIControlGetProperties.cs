/*
 * Nine PlayMaker state actions each copy one property of a dfControl into an FSM variable. They
 * all follow the same cycle. OnEnter resolves the control, caches it in cachedTarget and reads the
 * property once. It then either calls Finish or leaves the action running, so OnUpdate reads the
 * same property again every frame. OnExit drops the cached reference, so each entry into the state
 * looks the control up again. The classes share no state with one another.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#region Color
/// <summary>
/// Groups every action in this file under one category in the PlayMaker action browser.
/// </summary>
[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Gets the component's Color property")]
public sealed class DFGUIControlGetColor : FsmStateAction
{
	/// <summary>
	/// Holds the resolved control from OnEnter until OnExit, so the per-frame reads skip the
	/// component lookup. It is null whenever the action is not active.
	/// </summary>
	private dfControl cachedTarget;
	
	/// <summary>
	/// CheckForComponent lets the editor flag a GameObject that has no dfControl. At runtime
	/// OnEnter uses the lookup result with no null check, so the chosen GameObject must carry a
	/// dfControl.
	/// </summary>
	[CheckForComponent(typeof(dfControl))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfControl instance")]
	public FsmOwnerDefault target;
	
	/// <summary>
	/// When assigned, this takes precedence over target, and OnEnter never resolves target at all.
	/// </summary>
	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;

	/// <summary>
	/// UIHint.Variable makes the inspector offer only FSM variables, because the action writes its
	/// result into this field.
	/// </summary>
	[RequiredField]
	[Tooltip("Stores the Color value")]
	[UIHint(UIHint.Variable)]
	public FsmColor storeColor;

	/// <summary>
	/// When false, the action makes one read and then finishes. When true, the variable keeps
	/// tracking the control until the state exits.
	/// </summary>
	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	/// <summary>
	/// Restores the inspector defaults: no target, a fresh FsmColor to receive the value, and
	/// single-shot mode.
	/// </summary>
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeColor = new FsmColor();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		// The ?? operator uses targetComponent when it is assigned. Otherwise
		// Fsm.GetOwnerDefaultTarget turns target into a GameObject, either the FSM owner or an
		// explicitly chosen object, and the dfControl on it is fetched.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();

		// The first read happens on entry, so the variable holds the control's value from this
		// frame onward, even in every-frame mode.
		storeColor.Value = cachedTarget.Color;

		if (!everyFrame)
		{
			// Finishing stops PlayMaker from calling OnUpdate for this action, so single-shot mode
			// costs nothing after entry.
			Finish();
		}
	}

	public override void OnUpdate()
	{
		// OnUpdate is reached only while the action is unfinished, which happens only when
		// everyFrame was true at entry.
		if (everyFrame)	storeColor.Value = cachedTarget.Color;
	}

	public override void OnExit()
	{
		// Releasing the reference forces the next OnEnter to resolve the control again, so a
		// changed target or component is picked up.
		cachedTarget = null;
	}
}
#endregion

#region ContainsFocus
/// <summary>
/// Same cycle as DFGUIControlGetColor, but the bool ContainsFocus goes into an FsmBool.
/// </summary>
[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Gets the component's ContainsFocus property")]
public sealed class DFGUIControlGetContainsFocus : FsmStateAction
{
	private dfControl cachedTarget;

	[CheckForComponent(typeof(dfControl))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfControl instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;
	
	[RequiredField]
	[Tooltip("Stores the ContainsFocus value")]
	[UIHint(UIHint.Variable)]
	public FsmBool storeContainsFocus;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeContainsFocus = new FsmBool();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		// Resolution works the same way as in the other actions: an assigned component wins, and
		// otherwise the dfControl on the resolved GameObject is used.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();

		storeContainsFocus.Value = cachedTarget.ContainsFocus;

		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)	storeContainsFocus.Value = cachedTarget.ContainsFocus;
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}
}
#endregion

#region ContainsMouse
/// <summary>
/// Same cycle, copying the bool ContainsMouse into an FsmBool. In every-frame mode the variable
/// follows the pointer moving over and off the control.
/// </summary>
[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Gets the component's ContainsMouse property")]
public sealed class DFGUIControlGetContainsMouse : FsmStateAction
{
	private dfControl cachedTarget;

	[CheckForComponent(typeof(dfControl))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfControl instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;
	
	[RequiredField]
	[Tooltip("Stores the ContainsMouse value")]
	[UIHint(UIHint.Variable)]
	public FsmBool storeContainsMouse;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeContainsMouse = new FsmBool();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();

		storeContainsMouse.Value = cachedTarget.ContainsMouse;

		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)	storeContainsMouse.Value = cachedTarget.ContainsMouse;
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}
}
#endregion

#region DisabledColor
/// <summary>
/// Same cycle, but the value read is DisabledColor rather than Color, stored in an FsmColor.
/// </summary>
[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Gets the component's DisabledColor property")]
public sealed class DFGUIControlGetDisabledColor : FsmStateAction
{
	private dfControl cachedTarget;

	[CheckForComponent(typeof(dfControl))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfControl instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;
	
	[RequiredField]
	[Tooltip("Stores the DisabledColor value")]
	[UIHint(UIHint.Variable)]
	public FsmColor storeDisabledColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeDisabledColor = new FsmColor();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();

		// Copies only the DisabledColor property and touches nothing on the control.
		storeDisabledColor.Value = cachedTarget.DisabledColor;

		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)	storeDisabledColor.Value = cachedTarget.DisabledColor;
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}
}
#endregion

#region HasFocus
/// <summary>
/// Same cycle, copying the bool HasFocus into an FsmBool. This reads a different property from the
/// one DFGUIControlGetContainsFocus copies.
/// </summary>
[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Gets the component's HasFocus property")]
public sealed class DFGUIControlGetHasFocus : FsmStateAction
{
	private dfControl cachedTarget;

	[CheckForComponent(typeof(dfControl))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfControl instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;
	
	[RequiredField]
	[Tooltip("Stores the HasFocus value")]
	[UIHint(UIHint.Variable)]
	public FsmBool storeHasFocus;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeHasFocus = new FsmBool();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();

		storeHasFocus.Value = cachedTarget.HasFocus;

		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)	storeHasFocus.Value = cachedTarget.HasFocus;
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}
}
#endregion

#region Height
/// <summary>
/// Same cycle, copying the float Height into an FsmFloat.
/// </summary>
[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Gets the component's Height property")]
public sealed class DFGUIControlGetHeight : FsmStateAction
{
	private dfControl cachedTarget;

	[CheckForComponent(typeof(dfControl))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfControl instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;
	
	[RequiredField]
	[Tooltip("Stores the Height value")]
	[UIHint(UIHint.Variable)]
	public FsmFloat storeHeight;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeHeight = new FsmFloat();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();

		// The value is copied as is, with no rounding or conversion.
		storeHeight.Value = cachedTarget.Height;

		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)	storeHeight.Value = cachedTarget.Height;
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}
}
#endregion

#region HotZoneScale
/// <summary>
/// Same cycle, copying the Vector2 HotZoneScale into an FsmVector2.
/// </summary>
[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Gets the component's HotZoneScale property")]
public sealed class DFGUIControlGetHotZoneScale : FsmStateAction
{
	private dfControl cachedTarget;

	[CheckForComponent(typeof(dfControl))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfControl instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;
	
	[RequiredField]
	[Tooltip("Stores the HotZoneScale value")]
	[UIHint(UIHint.Variable)]
	public FsmVector2 storeHotZoneScale;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeHotZoneScale = new FsmVector2();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();

		// Both components of the vector are copied in a single assignment.
		storeHotZoneScale.Value = cachedTarget.HotZoneScale;

		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)	storeHotZoneScale.Value = cachedTarget.HotZoneScale;
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}
}
#endregion

#region IsEnabled
/// <summary>
/// Same cycle, copying the bool IsEnabled into an FsmBool.
/// </summary>
[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Gets the component's IsEnabled property")]
public sealed class DFGUIControlGetIsEnabled : FsmStateAction
{
	private dfControl cachedTarget;

	[CheckForComponent(typeof(dfControl))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfControl instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;
	
	[RequiredField]
	[Tooltip("Stores the IsEnabled value")]
	[UIHint(UIHint.Variable)]
	public FsmBool storeIsEnabled;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeIsEnabled = new FsmBool();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();

		// Reads the control's IsEnabled property, not the enabled flag of the Unity component.
		storeIsEnabled.Value = cachedTarget.IsEnabled;

		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)	storeIsEnabled.Value = cachedTarget.IsEnabled;
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}
}
#endregion

#region IsInteractive
/// <summary>
/// Same cycle, copying the bool IsInteractive into an FsmBool.
/// </summary>
[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Gets the component's IsInteractive property")]
public sealed class DFGUIControlGetIsInteractive : FsmStateAction
{
	private dfControl cachedTarget;

	[CheckForComponent(typeof(dfControl))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfControl instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;
	
	[RequiredField]
	[Tooltip("Stores the IsInteractive value")]
	[UIHint(UIHint.Variable)]
	public FsmBool storeIsInteractive;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeIsInteractive = new FsmBool();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();

		// One read on entry. The action then either finishes or, with everyFrame, keeps reading in
		// OnUpdate.
		storeIsInteractive.Value = cachedTarget.IsInteractive;

		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		// Runs every frame only in every-frame mode, because Finish was skipped on entry.
		if (everyFrame)	storeIsInteractive.Value = cachedTarget.IsInteractive;
	}

	public override void OnExit()
	{
		// Clearing the cache here matches the other actions, so re-entering the state resolves the
		// control anew.
		cachedTarget = null;
	}
}
#endregion
