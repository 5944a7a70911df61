/*
 * Copies a dfControl's Opacity into a PlayMaker float variable, either once when the state is
 * entered or each frame until it exits. OnEnter locates and caches the control and writes the
 * first value. OnUpdate keeps the variable current from the cache, and OnExit forgets the control.
 */
using UnityEngine;

using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Gets the component's Opacity property")]
public sealed class DFGUIControlGetOpacity : FsmStateAction
{
    #region Fields

    [RequiredField, CheckForComponent(typeof(dfControl)), Tooltip("The GameObject containing the dfControl instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfControl targetComponent;

    [RequiredField, UIHint(UIHint.Variable), Tooltip("Stores the Opacity value")]
    public FsmFloat storeOpacity;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    /// <summary>
    /// Holds the control only while the state runs; OnUpdate depends on OnEnter having filled it.
    /// </summary>
    private dfControl cachedTarget;

    #endregion

    #region FsmStateAction

    public override void Reset()
    {
        cachedTarget = null;

        target       = null;
        storeOpacity = new FsmFloat();

        everyFrame = false;
    }

    public override void OnEnter()
    {
        // The assigned targetComponent is used as is; otherwise the first dfControl on the target
        // GameObject is used.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();
        storeOpacity.Value = cachedTarget.Opacity;

        if (!everyFrame)
        {
            // Stops here when only one read is wanted.
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            storeOpacity.Value = cachedTarget.Opacity;
        }
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }

    #endregion
}
