/*
 * Stores a dfButton's ClickWhenSpacePressed flag in a PlayMaker bool variable, with the button
 * found on state entry and the value re-read every frame only when everyFrame is enabled.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#pragma warning disable 1591

[ActionCategory("zz_DF GUI - Button")]
[Tooltip("Gets the component's ClickWhenSpacePressed property")]
public sealed class DFGUIButtonGetClickWhenSpacePressed : FsmStateAction
{
    /// <summary>
    /// Resolved once in OnEnter and reused by OnUpdate so per-frame polling skips the component
    /// lookup; cleared again in OnExit.
    /// </summary>
    private dfButton cachedTarget;

    [CheckForComponent(typeof(dfButton))]
    [RequiredField]
    [Tooltip("The GameObject containing the dfButton instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfButton component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfButton targetComponent;

    [RequiredField]
    [Tooltip("Stores the ClickWhenSpacePressed value")]
    [UIHint(UIHint.Variable)]
    public FsmBool storeClickWhenSpacePressed;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeClickWhenSpacePressed = new FsmBool();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
        storeClickWhenSpacePressed.Value = cachedTarget.ClickWhenSpacePressed;

        if ( !everyFrame )
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        // A one-shot run has already called Finish in OnEnter, and this check keeps it from
        // writing the value again.
        if ( everyFrame )
        {
            storeClickWhenSpacePressed.Value = cachedTarget.ClickWhenSpacePressed;
        }
    }

    public override void OnExit()
    {
        // Dropping the reference means the next state entry looks the button up again, picking up
        // any change to target or targetComponent.
        cachedTarget = null;
    }
}
