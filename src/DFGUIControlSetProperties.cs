/*
 * Five PlayMaker state actions each write an FSM value into one property of a dfControl: Color,
 * DisabledColor, Height, HotZoneScale or IsEnabled. OnEnter resolves and caches the control,
 * optionally saves the property's current value, and then writes the FSM value. With everyFrame
 * set, the write repeats in OnUpdate, so later changes to the variable keep reaching the control.
 * OnExit writes the saved value back when resetOnExit is set, then clears both the saved value and
 * the cache.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#region Color
[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sets the component's Color property")]
public sealed class DFGUIControlSetColor : FsmStateAction
{
	private dfControl cachedTarget;
	/// <summary>
	/// The property value from before this action's first write. It is captured only when
	/// resetOnExit is set and read back only in OnExit.
	/// </summary>
	private Color32 _previousValue;

	[CheckForComponent(typeof(dfControl))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfControl instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;
	
	/// <summary>
	/// Despite its name, this field is the source the action writes into the control, not a place
	/// where a result is stored.
	/// </summary>
	[RequiredField]
	[Tooltip("Stores the Color value")]
	public FsmColor storeColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	/// <summary>
	/// Controls both the snapshot on entry and the restore on exit.
	/// </summary>
	[Tooltip("If checked, resets the value of Color when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = default(Color32);
		storeColor = new FsmColor();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();

		// The snapshot must come before the write below. Otherwise the restore on exit would put
		// back the new value instead of the original.
		if (resetOnExit)
		{
			_previousValue = cachedTarget.Color;
		}

		// The first write happens on entry, so the control changes on the same frame the state is
		// entered.
		cachedTarget.Color = storeColor.Value;

		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		// Repeats the write each frame while the action is unfinished, which happens only in
		// every-frame mode.
		if (everyFrame)	cachedTarget.Color = storeColor.Value;
	}

	public override void OnExit()
	{
		// Puts the entry-time color back, undoing every write this action made during the state.
		if (resetOnExit)	cachedTarget.Color = _previousValue;
		
		// Resets the snapshot so a stale value cannot carry over into a later entry.
		_previousValue = default(Color32);
		cachedTarget = null;
	}
}
#endregion

#region DisabledColor
/// <summary>
/// Same cycle as DFGUIControlSetColor, but applied to DisabledColor.
/// </summary>
[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sets the component's DisabledColor property")]
public sealed class DFGUIControlSetDisabledColor : FsmStateAction
{
	private dfControl cachedTarget;
	private Color32 _previousValue;

	[CheckForComponent(typeof(dfControl))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfControl instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;
	
	[RequiredField]
	[Tooltip("Stores the DisabledColor value")]
	public FsmColor storeDisabledColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of DisabledColor when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = default(Color32);
		storeDisabledColor = new FsmColor();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();

		if (resetOnExit)
		{
			_previousValue = cachedTarget.DisabledColor;
		}

		cachedTarget.DisabledColor = storeDisabledColor.Value;

		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)	cachedTarget.DisabledColor = storeDisabledColor.Value;
	}

	public override void OnExit()
	{
		// Only the snapshot taken at entry is restored, whatever intermediate values were written
		// each frame.
		if (resetOnExit)	cachedTarget.DisabledColor = _previousValue;
		
		_previousValue = default(Color32);
		cachedTarget = null;
	}
}
#endregion

#region Height
/// <summary>
/// Same cycle, writing a float to Height.
/// </summary>
[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sets the component's Height property")]
public sealed class DFGUIControlSetHeight : FsmStateAction
{
	private dfControl cachedTarget;
	private float _previousValue;

	[CheckForComponent(typeof(dfControl))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfControl instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;
	
	[RequiredField]
	[Tooltip("Stores the Height value")]
	public FsmFloat storeHeight;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of Height when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = default(float);
		storeHeight = new FsmFloat();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();

		if (resetOnExit)
		{
			// Example: with Height 40 and storeHeight 60, entry sets the height to 60 and exit
			// restores 40. Every-frame writes in between do not change what is restored.
			_previousValue = cachedTarget.Height;
		}

		cachedTarget.Height = storeHeight.Value;

		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)	cachedTarget.Height = storeHeight.Value;
	}

	public override void OnExit()
	{
		// When resetOnExit is false, the last written height stays on the control after the state
		// exits.
		if (resetOnExit)	cachedTarget.Height = _previousValue;
		
		_previousValue = default(float);
		cachedTarget = null;
	}
}
#endregion

#region HotZoneScale
/// <summary>
/// Same cycle, writing a Vector2 to HotZoneScale.
/// </summary>
[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sets the component's HotZoneScale property")]
public sealed class DFGUIControlSetHotZoneScale : FsmStateAction
{
	private dfControl cachedTarget;
	/// <summary>
	/// Holds both components of the scale captured at entry.
	/// </summary>
	private Vector2 _previousValue;

	[CheckForComponent(typeof(dfControl))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfControl instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;
	
	[RequiredField]
	[Tooltip("Stores the HotZoneScale value")]
	public FsmVector2 storeHotZoneScale;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of HotZoneScale when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = default(Vector2);
		storeHotZoneScale = new FsmVector2();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();

		if (resetOnExit)
		{
			_previousValue = cachedTarget.HotZoneScale;
		}

		cachedTarget.HotZoneScale = storeHotZoneScale.Value;

		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)	cachedTarget.HotZoneScale = storeHotZoneScale.Value;
	}

	public override void OnExit()
	{
		if (resetOnExit)	cachedTarget.HotZoneScale = _previousValue;
		
		_previousValue = default(Vector2);
		cachedTarget = null;
	}
}
#endregion

#region IsEnabled
/// <summary>
/// Same cycle, writing a bool to IsEnabled.
/// </summary>
[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sets the component's IsEnabled property")]
public sealed class DFGUIControlSetIsEnabled : FsmStateAction
{
	private dfControl cachedTarget;
	private bool _previousValue;

	[CheckForComponent(typeof(dfControl))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfControl instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfControl targetComponent;
	
	[RequiredField]
	[Tooltip("Stores the IsEnabled value")]
	public FsmBool storeIsEnabled;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of IsEnabled when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = default(bool);
		storeIsEnabled = new FsmBool();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();

		if (resetOnExit)
		{
			// Example: a control that is enabled on entry, with storeIsEnabled false and
			// resetOnExit set, is disabled while the state is active and enabled again on exit.
			_previousValue = cachedTarget.IsEnabled;
		}

		cachedTarget.IsEnabled = storeIsEnabled.Value;

		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)	cachedTarget.IsEnabled = storeIsEnabled.Value;
	}

	public override void OnExit()
	{
		// Restores the entry-time flag before the snapshot and the cached control are cleared
		// below. Clearing them first would lose the value and the target.
		if (resetOnExit)	cachedTarget.IsEnabled = _previousValue;
		
		_previousValue = default(bool);
		cachedTarget = null;
	}
}
#endregion
