/*
 * Reads a dfButton's AutoSize flag into a PlayMaker bool variable, once when the state is entered
 * or repeatedly on each update while everyFrame is set.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#pragma warning disable 1591

[ActionCategory("zz_DF GUI - Button")]
[Tooltip("Gets the component's AutoSize property")]
public sealed class DFGUIButtonGetAutoSize : FsmStateAction
{
    private dfButton cachedTarget;

    [CheckForComponent(typeof(dfButton))]
    [RequiredField]
    [Tooltip("The GameObject containing the dfButton instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfButton component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfButton targetComponent;

    [RequiredField]
    [Tooltip("Stores the AutoSize value")]
    [UIHint(UIHint.Variable)]
    public FsmBool storeAutoSize;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeAutoSize = new FsmBool();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // An instance placed in the inspector slot takes precedence over the lookup on the target
        // GameObject; if neither supplies a dfButton, the read on the next line throws.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
        storeAutoSize.Value = cachedTarget.AutoSize;

        if ( !everyFrame )
        {
            // Finishing right away ends a one-shot read, so OnUpdate only keeps refreshing the
            // variable when everyFrame is checked.
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if ( everyFrame )
        {
            storeAutoSize.Value = cachedTarget.AutoSize;
        }
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }
}
