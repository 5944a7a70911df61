/*
 * Applies a PlayMaker bool to a dfControl's IsVisible flag, either once on entering the state or
 * on every update while it is active. OnEnter looks up and caches the control, optionally
 * remembers the current visibility, then assigns the variable's value. With resetOnExit set,
 * OnExit restores the remembered visibility before releasing the control. OnUpdate writes through
 * the same cached control.
 */
using UnityEngine;

using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sets the component's IsVisible property")]
public sealed class DFGUIControlSetIsVisible : FsmStateAction
{
    #region Fields

    [RequiredField, CheckForComponent(typeof(dfControl)), Tooltip("The GameObject containing the dfControl instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfControl targetComponent;

    /// <summary>
    /// Acts as the input value for the control; it is read, never assigned.
    /// </summary>
    [RequiredField, Tooltip("Stores the IsVisible value")]
    public FsmBool storeIsVisible;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of IsVisible when exiting.")]
    public bool resetOnExit;

    private dfControl cachedTarget;
    /// <summary>
    /// Holds the pre-entry visibility for resetOnExit; otherwise it stays at its default.
    /// </summary>
    private bool _previousValue;

    #endregion

    #region FsmStateAction

    public override void Reset()
    {
        cachedTarget = null;

        target         = null;
        _previousValue = false;

        storeIsVisible = new FsmBool();

        everyFrame  = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();

        if (resetOnExit)
        {
            // Taken before the assignment so the original visibility survives. Example: visible
            // before entry, variable false, so the control is hidden during the state and shown
            // again on exit.
            _previousValue = cachedTarget.IsVisible;
        }

        cachedTarget.IsVisible = storeIsVisible.Value;

        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            cachedTarget.IsVisible = storeIsVisible.Value;
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            // Restores the visibility recorded on entry.
            cachedTarget.IsVisible = _previousValue;
        }
        _previousValue = false;

        cachedTarget = null;
    }

    #endregion
}
