/*
 * Copies a dfControl's IsLocalized flag into a PlayMaker bool variable. It does this once when the
 * state is entered, or on every update while the state stays active. OnEnter finds and caches the
 * control, OnUpdate reuses that cache, and OnExit drops it, so OnUpdate depends on OnEnter having
 * run first.
 */
using UnityEngine;

using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Gets the component's IsLocalized property")]
public sealed class DFGUIControlGetIsLocalized : FsmStateAction
{
    #region Fields

    [RequiredField, CheckForComponent(typeof(dfControl)), Tooltip("The GameObject containing the dfControl instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfControl targetComponent;

    [RequiredField, UIHint(UIHint.Variable), Tooltip("Stores the IsLocalized value")]
    public FsmBool storeIsLocalized;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    /// <summary>
    /// Holds a value only between OnEnter and OnExit; it is null at all other times.
    /// </summary>
    private dfControl cachedTarget;

    #endregion

    #region FsmStateAction

    public override void Reset()
    {
        cachedTarget = null;

        target           = null;
        storeIsLocalized = new FsmBool();

        everyFrame = false;
    }

    public override void OnEnter()
    {
        // An assigned targetComponent takes precedence; otherwise the first dfControl found on the
        // resolved GameObject is used.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();
        storeIsLocalized.Value = cachedTarget.IsLocalized;

        if (!everyFrame)
        {
            // Finishing here means a one-shot read never reaches OnUpdate.
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            storeIsLocalized.Value = cachedTarget.IsLocalized;
        }
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }

    #endregion
}
