/*
 * PlayMaker state actions that copy rich-text styling properties between a dfLabel component and
 * FSM variables, in matching Get and Set pairs. Each action resolves its dfLabel once in OnEnter,
 * using the assigned targetComponent if there is one and otherwise looking the component up on the
 * owner-default GameObject. It keeps that label in cachedTarget until OnExit clears it. Get
 * actions copy the property into a variable. Set actions copy a value onto the property, and with
 * resetOnExit they record the prior value on entry and write it back on exit. With everyFrame
 * unchecked an action does one copy and calls Finish; with it checked, OnUpdate repeats the copy
 * each frame while the state is active.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

/// <summary>
/// Reads dfLabel.Outline into a Bool variable, once on entry or continuously while the state runs;
/// it never writes to the label.
/// </summary>
[ActionCategory("zz_DF GUI - Label (RichText)")]
[Tooltip("Gets the component's Outline property")]
public sealed class DFGUILabelGetOutline : FsmStateAction {
	
	[Tooltip("The GameObject containing the dfLabel instance")]
	[RequiredField]
	[CheckForComponent(typeof(dfLabel))]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[RequiredField]
	[Tooltip("Stores the Outline value")]
	[UIHint(UIHint.Variable)]
	public FsmBool storeOutline;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	/// <summary>
	/// The label resolved in OnEnter. OnUpdate uses it instead of repeating the GetComponent lookup
	/// each frame, so a component added to or swapped on the GameObject mid-state is not seen until
	/// the state is entered again.
	/// </summary>
	private dfLabel cachedTarget;

	/// <summary>
	/// Editor defaults are no target, a fresh unbound Bool and a single read; targetComponent keeps
	/// whatever it held.
	/// </summary>
	public override void Reset() {
		cachedTarget = null;
		target = null;
		storeOutline = new FsmBool();
		everyFrame = false;
	}

	public override void OnEnter() {
		// An assigned targetComponent takes priority over the GameObject lookup, which matters
		// when several dfLabel components share one object. When it is blank, GetComponent returns
		// one dfLabel from the resolved GameObject, so the action relies on a dfLabel already
		// being present when the state is entered.
		cachedTarget = targetComponent ?? (Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>());
		storeOutline.Value = cachedTarget.Outline;
		
		// Finishing here ends the action after its single read, and OnUpdate no longer runs for
		// it. With everyFrame set, the action stays active until the state exits.
		if (!everyFrame) {
			Finish();
		}
	}

	/// <summary>
	/// Refreshes the variable each frame so that it tracks changes made to the label by other
	/// actions or scripts while the state is active.
	/// </summary>
	public override void OnUpdate() {
		if (everyFrame) {
			storeOutline.Value = cachedTarget.Outline;
		}
	}

	/// <summary>
	/// Drops the reference so the action holds no label between visits to the state; the next
	/// OnEnter resolves it again.
	/// </summary>
	public override void OnExit() {
		cachedTarget = null;
	}
}

/// <summary>
/// Writes a Bool onto dfLabel.Outline. With resetOnExit set, it restores the Outline value that was
/// in place when the state was entered.
/// </summary>
[ActionCategoryAttribute("zz_DF GUI - Label (RichText)")]
[Tooltip("Sets the component's Outline property")]
public sealed class DFGUILabelSetOutline : FsmStateAction {

	/// <summary>
	/// Outline as it was at entry. It is captured only when resetOnExit is set and is written back
	/// in OnExit.
	/// </summary>
	private bool _previousValue;
	
	[CheckForComponent(typeof(dfLabel))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfLabel instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	/// <summary>
	/// Despite its name, this field is the source value written to the label. It lacks the
	/// UIHint.Variable attribute that the getter's field carries.
	/// </summary>
	[RequiredField]
	[Tooltip("Stores the Outline value")]
	public FsmBool storeOutline;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of Outline when exiting.")]
	public bool resetOnExit;
	
	private dfLabel cachedTarget;
	
	public override void Reset() {
		cachedTarget = null;
		target = null;
		_previousValue = false;
		storeOutline = new FsmBool();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter() {
		cachedTarget = targetComponent ?? (Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>());
		// The capture must come before the write on the next line; if they were swapped, the new
		// value would be saved and the exit restore would change nothing. Example: Outline is true
		// at entry, storeOutline is false and resetOnExit is set. _previousValue becomes true, the
		// label is set to false, and OnExit puts true back.
		if (resetOnExit) _previousValue = cachedTarget.Outline;
		
		cachedTarget.Outline = storeOutline.Value;
		
		if (!everyFrame) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if (everyFrame) {
			// Re-applies the variable every frame, so changes to the variable reach the label, and
			// a change made by any other writer is overwritten on the next frame.
			cachedTarget.Outline = storeOutline.Value;
		}
	}

	public override void OnExit() {
		// The restore writes through cachedTarget, so it must run before the reference is cleared
		// below. It puts back the entry value no matter how many times everyFrame wrote in
		// between.
		if (resetOnExit) cachedTarget.Outline = _previousValue;
		
		// Returns the saved value to its Reset default so that nothing from this visit carries
		// into the next.
		_previousValue = false;
		cachedTarget = null;
	}
}
/// <summary>
/// Reads dfLabel.OutlineColor into a Color variable, once on entry or every frame.
/// </summary>
[ActionCategoryAttribute("zz_DF GUI - Label (RichText)")]
[Tooltip("Gets the component's OutlineColor property")]
public sealed class DFGUILabelGetOutlineColor : FsmStateAction {
	
	[RequiredField]
	[CheckForComponent(typeof(dfLabel))]
	[Tooltip("The GameObject containing the dfLabel instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[RequiredField]
	[Tooltip("Stores the OutlineColor value")]
	[UIHint(UIHint.Variable)]
	public FsmColor storeOutlineColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	private dfLabel cachedTarget;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		storeOutlineColor = new FsmColor();
		everyFrame = false;
	}

	public override void OnEnter() {
		cachedTarget = targetComponent ?? (Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>());
		storeOutlineColor.Value = cachedTarget.OutlineColor;
		
		if (!everyFrame) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if (everyFrame) {
			storeOutlineColor.Value = cachedTarget.OutlineColor;
		}
	}

	public override void OnExit() {
		cachedTarget = null;
	}
}

/// <summary>
/// Writes a Color onto dfLabel.OutlineColor and can restore the entry color on exit.
/// </summary>
[ActionCategoryAttribute("zz_DF GUI - Label (RichText)")]
[Tooltip("Sets the component's OutlineColor property")]
public sealed class DFGUILabelSetOutlineColor : FsmStateAction {

	/// <summary>
	/// Entry OutlineColor, held as a Color32 with four byte channels. Its Reset default has all
	/// channels at zero.
	/// </summary>
	private Color32 _previousValue;
	
	[CheckForComponent(typeof(dfLabel))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfLabel instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[RequiredField]
	[Tooltip("Stores the OutlineColor value")]
	public FsmColor storeOutlineColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of OutlineColor when exiting.")]
	public bool resetOnExit;
	
	private dfLabel cachedTarget;
	
	public override void Reset() {
		cachedTarget = null;
		target = null;
		_previousValue = default(Color32);
		storeOutlineColor = new FsmColor();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter() {
		cachedTarget = targetComponent ?? (Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>());
		// Capture precedes the write, as in the other setters. The variable's value is applied
		// once here, so a change to the variable during the state reaches the label only when
		// everyFrame is set.
		if (resetOnExit) _previousValue = cachedTarget.OutlineColor;
		
		cachedTarget.OutlineColor = storeOutlineColor.Value;
		
		if (!everyFrame) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if (everyFrame) {
			cachedTarget.OutlineColor = storeOutlineColor.Value;
		}
	}

	public override void OnExit() {
		// Restores the color captured at entry before the reference is dropped.
		if (resetOnExit) cachedTarget.OutlineColor = _previousValue;
		
		_previousValue = default(Color32);
		cachedTarget = null;
	}
}
/// <summary>
/// Reads dfLabel.OutlineSize into an Int variable, once on entry or every frame.
/// </summary>
[ActionCategoryAttribute("zz_DF GUI - Label (RichText)")]
[Tooltip("Gets the component's OutlineSize property")]
public sealed class DFGUILabelGetOutlineSize : FsmStateAction {
	
	[Tooltip("The GameObject containing the dfLabel instance")]
	[RequiredField]
	[CheckForComponent(typeof(dfLabel))]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[RequiredField]
	[Tooltip("Stores the OutlineSize value")]
	[UIHint(UIHint.Variable)]
	public FsmInt storeOutlineSize;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	private dfLabel cachedTarget;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		storeOutlineSize = new FsmInt();
		everyFrame = false;
	}

	public override void OnEnter() {
		cachedTarget = targetComponent ?? (Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>());
		// The size is copied as an int with no range check, so whatever the label reports,
		// including zero, goes into the variable.
		storeOutlineSize.Value = cachedTarget.OutlineSize;
		
		if (!everyFrame) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if (everyFrame) {
			storeOutlineSize.Value = cachedTarget.OutlineSize;
		}
	}

	public override void OnExit() {
		cachedTarget = null;
	}
}

/// <summary>
/// Writes an Int onto dfLabel.OutlineSize. No clamping happens in this action, so the variable's
/// value is passed through unchanged, even if it is zero or negative.
/// </summary>
[ActionCategoryAttribute("zz_DF GUI - Label (RichText)")]
[Tooltip("Sets the component's OutlineSize property")]
public sealed class DFGUILabelSetOutlineSize : FsmStateAction {

	private int _previousValue;
	
	[CheckForComponent(typeof(dfLabel))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfLabel instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[RequiredField]
	[Tooltip("Stores the OutlineSize value")]
	public FsmInt storeOutlineSize;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of OutlineSize when exiting.")]
	public bool resetOnExit;
	
	private dfLabel cachedTarget;
	
	public override void Reset() {
		cachedTarget = null;
		target = null;
		_previousValue = 0;
		storeOutlineSize = new FsmInt();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter() {
		cachedTarget = targetComponent ?? (Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>());
		// Example: the size is 2 at entry, the variable holds 5 and resetOnExit is set.
		// _previousValue becomes 2, the label gets 5, and it returns to 2 when the state exits.
		if (resetOnExit) _previousValue = cachedTarget.OutlineSize;
		
		cachedTarget.OutlineSize = storeOutlineSize.Value;
		
		if (!everyFrame) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if (everyFrame) {
			cachedTarget.OutlineSize = storeOutlineSize.Value;
		}
	}

	public override void OnExit() {
		// Restores the entry size through cachedTarget, then clears both pieces of per-visit
		// state.
		if (resetOnExit) cachedTarget.OutlineSize = _previousValue;
		
		_previousValue = 0;
		cachedTarget = null;
	}
}
/// <summary>
/// Reads dfLabel.ProcessMarkup into a Bool variable, once on entry or every frame.
/// </summary>
[ActionCategoryAttribute("zz_DF GUI - Label (RichText)")]
[Tooltip("Gets the component's ProcessMarkup property")]
public sealed class DFGUILabelGetProcessMarkup : FsmStateAction {
	
	[RequiredField]
	[CheckForComponent(typeof(dfLabel))]
	[Tooltip("The GameObject containing the dfLabel instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[RequiredField]
	[Tooltip("Stores the ProcessMarkup value")]
	[UIHint(UIHint.Variable)]
	public FsmBool storeProcessMarkup;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	private dfLabel cachedTarget;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		storeProcessMarkup = new FsmBool();
		everyFrame = false;
	}

	public override void OnEnter() {
		cachedTarget = targetComponent ?? (Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>());
		storeProcessMarkup.Value = cachedTarget.ProcessMarkup;
		
		if (!everyFrame) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if (everyFrame) {
			storeProcessMarkup.Value = cachedTarget.ProcessMarkup;
		}
	}

	public override void OnExit() {
		cachedTarget = null;
	}
}

/// <summary>
/// Writes a Bool onto dfLabel.ProcessMarkup, using the same capture, write and restore sequence as
/// the Outline setter.
/// </summary>
[ActionCategoryAttribute("zz_DF GUI - Label (RichText)")]
[Tooltip("Sets the component's ProcessMarkup property")]
public sealed class DFGUILabelSetProcessMarkup : FsmStateAction {

	private bool _previousValue;
	
	[CheckForComponent(typeof(dfLabel))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfLabel instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[RequiredField]
	[Tooltip("Stores the ProcessMarkup value")]
	public FsmBool storeProcessMarkup;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of ProcessMarkup when exiting.")]
	public bool resetOnExit;
	
	private dfLabel cachedTarget;
	
	public override void Reset() {
		cachedTarget = null;
		target = null;
		_previousValue = false;
		storeProcessMarkup = new FsmBool();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter() {
		cachedTarget = targetComponent ?? (Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>());
		// With resetOnExit off nothing is captured, so exiting leaves ProcessMarkup at the value
		// this action last wrote.
		if (resetOnExit) _previousValue = cachedTarget.ProcessMarkup;
		
		cachedTarget.ProcessMarkup = storeProcessMarkup.Value;
		
		if (!everyFrame) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if (everyFrame) {
			cachedTarget.ProcessMarkup = storeProcessMarkup.Value;
		}
	}

	public override void OnExit() {
		if (resetOnExit) cachedTarget.ProcessMarkup = _previousValue;
		
		_previousValue = false;
		cachedTarget = null;
	}
}
/// <summary>
/// Reads dfLabel.Shadow into a Bool variable, once on entry or every frame.
/// </summary>
[ActionCategoryAttribute("zz_DF GUI - Label (RichText)")]
[Tooltip("Gets the component's Shadow property")]
public sealed class DFGUILabelGetShadow : FsmStateAction {
	
	[Tooltip("The GameObject containing the dfLabel instance")]
	[RequiredField]
	[CheckForComponent(typeof(dfLabel))]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[RequiredField]
	[Tooltip("Stores the Shadow value")]
	[UIHint(UIHint.Variable)]
	public FsmBool storeShadow;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	private dfLabel cachedTarget;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		storeShadow = new FsmBool();
		everyFrame = false;
	}

	public override void OnEnter() {
		cachedTarget = targetComponent ?? (Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>());
		storeShadow.Value = cachedTarget.Shadow;
		
		if (!everyFrame) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if (everyFrame) {
			storeShadow.Value = cachedTarget.Shadow;
		}
	}

	public override void OnExit() {
		cachedTarget = null;
	}
}

/// <summary>
/// Writes a Bool onto dfLabel.Shadow and can restore the entry value on exit.
/// </summary>
[ActionCategoryAttribute("zz_DF GUI - Label (RichText)")]
[Tooltip("Sets the component's Shadow property")]
public sealed class DFGUILabelSetShadow : FsmStateAction {

	private bool _previousValue;
	
	[CheckForComponent(typeof(dfLabel))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfLabel instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[RequiredField]
	[Tooltip("Stores the Shadow value")]
	public FsmBool storeShadow;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of Shadow when exiting.")]
	public bool resetOnExit;
	
	private dfLabel cachedTarget;
	
	public override void Reset() {
		cachedTarget = null;
		target = null;
		_previousValue = false;
		storeShadow = new FsmBool();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter() {
		cachedTarget = targetComponent ?? (Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>());
		if (resetOnExit) _previousValue = cachedTarget.Shadow;
		
		cachedTarget.Shadow = storeShadow.Value;
		
		if (!everyFrame) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if (everyFrame) {
			cachedTarget.Shadow = storeShadow.Value;
		}
	}

	public override void OnExit() {
		// If several actions in one state set Shadow with resetOnExit, each one restores the value
		// it saw at its own entry, so the last one to exit decides the final value.
		if (resetOnExit) cachedTarget.Shadow = _previousValue;
		
		_previousValue = false;
		cachedTarget = null;
	}
}
/// <summary>
/// Reads dfLabel.ShadowColor into a Color variable, once on entry or every frame.
/// </summary>
[ActionCategoryAttribute("zz_DF GUI - Label (RichText)")]
[Tooltip("Gets the component's ShadowColor property")]
public sealed class DFGUILabelGetShadowColor : FsmStateAction {
	
	[Tooltip("The GameObject containing the dfLabel instance")]
	[RequiredField]
	[CheckForComponent(typeof(dfLabel))]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[RequiredField]
	[Tooltip("Stores the ShadowColor value")]
	[UIHint(UIHint.Variable)]
	public FsmColor storeShadowColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	private dfLabel cachedTarget;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		storeShadowColor = new FsmColor();
		everyFrame = false;
	}

	public override void OnEnter() {
		cachedTarget = targetComponent ?? (Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>());
		storeShadowColor.Value = cachedTarget.ShadowColor;
		
		if (!everyFrame) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if (everyFrame) {
			storeShadowColor.Value = cachedTarget.ShadowColor;
		}
	}

	public override void OnExit() {
		cachedTarget = null;
	}
}

/// <summary>
/// Writes a Color onto dfLabel.ShadowColor and can restore the entry color on exit.
/// </summary>
[ActionCategoryAttribute("zz_DF GUI - Label (RichText)")]
[Tooltip("Sets the component's ShadowColor property")]
public sealed class DFGUILabelSetShadowColor : FsmStateAction {

	/// <summary>
	/// Entry ShadowColor as a Color32. Both Reset and each exit set it back to all-zero channels.
	/// </summary>
	private Color32 _previousValue;
	
	[CheckForComponent(typeof(dfLabel))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfLabel instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[RequiredField]
	[Tooltip("Stores the ShadowColor value")]
	public FsmColor storeShadowColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of ShadowColor when exiting.")]
	public bool resetOnExit;
	
	private dfLabel cachedTarget;
	
	public override void Reset() {
		cachedTarget = null;
		target = null;
		_previousValue = default(Color32);
		storeShadowColor = new FsmColor();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter() {
		cachedTarget = targetComponent ?? (Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>());
		if (resetOnExit) _previousValue = cachedTarget.ShadowColor;
		
		cachedTarget.ShadowColor = storeShadowColor.Value;
		
		if (!everyFrame) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if (everyFrame) {
			cachedTarget.ShadowColor = storeShadowColor.Value;
		}
	}

	public override void OnExit() {
		// Restores the captured color before cachedTarget is cleared on the line below.
		if (resetOnExit) cachedTarget.ShadowColor = _previousValue;
		
		_previousValue = default(Color32);
		cachedTarget = null;
	}
}
/// <summary>
/// Reads dfLabel.ShadowOffset into a Vector2 variable, once on entry or every frame.
/// </summary>
[ActionCategoryAttribute("zz_DF GUI - Label (RichText)")]
[Tooltip("Gets the component's ShadowOffset property")]
public sealed class DFGUILabelGetShadowOffset : FsmStateAction {
	
	[Tooltip("The GameObject containing the dfLabel instance")]
	[RequiredField]
	[CheckForComponent(typeof(dfLabel))]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[RequiredField]
	[Tooltip("Stores the ShadowOffset value")]
	[UIHint(UIHint.Variable)]
	public FsmVector2 storeShadowOffset;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	private dfLabel cachedTarget;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		storeShadowOffset = new FsmVector2();
		everyFrame = false;
	}

	public override void OnEnter() {
		cachedTarget = targetComponent ?? (Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>());
		storeShadowOffset.Value = cachedTarget.ShadowOffset;
		
		if (!everyFrame) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if (everyFrame) {
			storeShadowOffset.Value = cachedTarget.ShadowOffset;
		}
	}

	public override void OnExit() {
		cachedTarget = null;
	}
}

/// <summary>
/// Writes a Vector2 onto dfLabel.ShadowOffset and can restore the entry offset on exit.
/// </summary>
[ActionCategoryAttribute("zz_DF GUI - Label (RichText)")]
[Tooltip("Sets the component's ShadowOffset property")]
public sealed class DFGUILabelSetShadowOffset : FsmStateAction {

	/// <summary>
	/// Entry offset. Its default, set by Reset and after each exit, is (0, 0).
	/// </summary>
	private Vector2 _previousValue;
	
	[CheckForComponent(typeof(dfLabel))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfLabel instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[RequiredField]
	[Tooltip("Stores the ShadowOffset value")]
	public FsmVector2 storeShadowOffset;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
	[Tooltip("If checked, resets the value of ShadowOffset when exiting.")]
	public bool resetOnExit;
	
	private dfLabel cachedTarget;
	
	public override void Reset() {
		cachedTarget = null;
		target = null;
		_previousValue = default(Vector2);
		storeShadowOffset = new FsmVector2();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter() {
		cachedTarget = targetComponent ?? (Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>());
		if (resetOnExit) _previousValue = cachedTarget.ShadowOffset;
		
		// Both components are written together. Example: the offset is (1, -1) at entry, the
		// variable holds (3, -3) and resetOnExit is set. The label shows (3, -3) during the state
		// and (1, -1) after it.
		cachedTarget.ShadowOffset = storeShadowOffset.Value;
		
		if (!everyFrame) {
			Finish();
		}
	}

	public override void OnUpdate() {
		if (everyFrame) {
			cachedTarget.ShadowOffset = storeShadowOffset.Value;
		}
	}

	public override void OnExit() {
		// Puts back the entry offset, then clears the saved value and the reference so the next
		// visit starts fresh.
		if (resetOnExit) cachedTarget.ShadowOffset = _previousValue;
		
		_previousValue = default(Vector2);
		cachedTarget = null;
	}
}
/// <summary>
/// Reads dfLabel.ShowGradient into a Bool variable, once on entry or every frame.
/// </summary>
[ActionCategoryAttribute("zz_DF GUI - Label (RichText)")]
[Tooltip("Gets the component's ShowGradient property")]
public sealed class DFGUILabelGetShowGradient : FsmStateAction {
	
	[Tooltip("The GameObject containing the dfLabel instance")]
	[RequiredField]
	[CheckForComponent(typeof(dfLabel))]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[RequiredField]
	[Tooltip("Stores the ShowGradient value")]
	[UIHint(UIHint.Variable)]
	public FsmBool storeShowGradient;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	private dfLabel cachedTarget;

	public override void Reset() {
		cachedTarget = null;
		target = null;
		storeShowGradient = new FsmBool();
		everyFrame = false;
	}

	public override void OnEnter() {
		// The label is resolved the same way as in the other actions: an assigned targetComponent
		// is used as is, and otherwise a dfLabel is looked up on the owner-default GameObject.
		cachedTarget = targetComponent ?? (Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>());
		storeShowGradient.Value = cachedTarget.ShowGradient;
		
		if (!everyFrame) {
			Finish();
		}
	}

	/// <summary>
	/// Keeps the variable in step with the label each frame, so anything that reads it later in the
	/// state sees the current ShowGradient value.
	/// </summary>
	public override void OnUpdate() {
		if (everyFrame) {
			storeShowGradient.Value = cachedTarget.ShowGradient;
		}
	}

	/// <summary>
	/// Clears the cached label; the stored Bool keeps the last value that was read.
	/// </summary>
	public override void OnExit() {
		cachedTarget = null;
	}
}
