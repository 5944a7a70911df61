/*
 * Pushes a PlayMaker bool into a dfControl's IsInteractive flag, once on entering the state or
 * again on every update while it stays active. OnEnter resolves and caches the control. When
 * resetOnExit is set, OnEnter also records the flag's current value before overwriting it, and
 * OnExit writes that value back. OnUpdate and OnExit both work through the control cached by
 * OnEnter.
 */
using UnityEngine;

using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sets the component's IsInteractive property")]
public sealed class DFGUIControlSetIsInteractive : FsmStateAction
{
    #region Fields

    [RequiredField, CheckForComponent(typeof(dfControl)), Tooltip("The GameObject containing the dfControl instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfControl targetComponent;

    /// <summary>
    /// Despite its name, this variable is the source: its value is written onto the control, not
    /// filled from it.
    /// </summary>
    [RequiredField, Tooltip("Stores the IsInteractive value")]
    public FsmBool storeIsInteractive;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of IsInteractive when exiting.")]
    public bool resetOnExit;

    private dfControl cachedTarget;
    /// <summary>
    /// Meaningful only when resetOnExit is set; it holds the flag as it was before this state
    /// changed it.
    /// </summary>
    private bool _previousValue;

    #endregion

    #region FsmStateAction

    public override void Reset()
    {
        cachedTarget      = null;

        target            = null;
        _previousValue    = false;

        storeIsInteractive  = new FsmBool();

        everyFrame        = false;
        resetOnExit       = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();

        if (resetOnExit)
        {
            // Must be captured before the write below; capturing afterwards would restore the new
            // value instead. Example: flag true, variable false, so the control becomes false and
            // returns to true on exit.
            _previousValue = cachedTarget.IsInteractive;
        }

        cachedTarget.IsInteractive = storeIsInteractive.Value;

        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            cachedTarget.IsInteractive = storeIsInteractive.Value;
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            // Restores the value captured in OnEnter.
            cachedTarget.IsInteractive = _previousValue;
        }
        _previousValue = false;

        cachedTarget = null;
    }

    #endregion
}
