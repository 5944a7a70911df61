/*
 * Stores a dfButton's FocusTextColor in a PlayMaker color variable, reading it once on state entry
 * or again on each frame while everyFrame is enabled.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#pragma warning disable 1591

[ActionCategory("zz_DF GUI - Button")]
[Tooltip("Gets the component's FocusTextColor property")]
public sealed class DFGUIButtonGetFocusTextColor : FsmStateAction
{
    private dfButton cachedTarget;

    [CheckForComponent(typeof(dfButton))]
    [RequiredField]
    [Tooltip("The GameObject containing the dfButton instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfButton component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfButton targetComponent;

    [RequiredField]
    [Tooltip("Stores the FocusTextColor value")]
    [UIHint(UIHint.Variable)]
    public FsmColor storeFocusTextColor;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeFocusTextColor = new FsmColor();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
        // The first value is written during OnEnter, so the variable is filled even before any
        // update runs in every-frame mode.
        storeFocusTextColor.Value = cachedTarget.FocusTextColor;

        if ( !everyFrame )
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if ( everyFrame )
        {
            // Reads through the button cached in OnEnter rather than looking it up again, keeping
            // the per-frame cost to one property read.
            storeFocusTextColor.Value = cachedTarget.FocusTextColor;
        }
    }

    public override void OnExit()
    {
        // Clearing the cache on exit makes the next entry resolve the button afresh.
        cachedTarget = null;
    }
}
