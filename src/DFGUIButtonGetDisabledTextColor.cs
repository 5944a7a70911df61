/*
 * Copies a dfButton's DisabledTextColor into a PlayMaker color variable, either a single time on
 * state entry or continuously each frame when everyFrame is set.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#pragma warning disable 1591

[ActionCategory("zz_DF GUI - Button")]
[Tooltip("Gets the component's DisabledTextColor property")]
public sealed class DFGUIButtonGetDisabledTextColor : FsmStateAction
{
    private dfButton cachedTarget;

    [CheckForComponent(typeof(dfButton))]
    [RequiredField]
    [Tooltip("The GameObject containing the dfButton instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfButton component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfButton targetComponent;

    [RequiredField]
    [Tooltip("Stores the DisabledTextColor value")]
    [UIHint(UIHint.Variable)]
    public FsmColor storeDisabledTextColor;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        // Reset gives the action a fresh unbound color variable and clears the target, restoring
        // the editor defaults.
        storeDisabledTextColor = new FsmColor();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // A component dragged into targetComponent is used as is; otherwise the first dfButton
        // found on the target GameObject is taken, and a missing one makes the following read
        // throw.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
        storeDisabledTextColor.Value = cachedTarget.DisabledTextColor;

        if ( !everyFrame )
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if ( everyFrame )
        {
            storeDisabledTextColor.Value = cachedTarget.DisabledTextColor;
        }
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }
}
