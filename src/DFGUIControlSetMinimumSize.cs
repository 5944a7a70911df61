/*
 * Sets a dfControl's MinimumSize from a PlayMaker Vector2, either once when the state starts or
 * every frame until it exits. OnEnter resolves and caches the control and, if resetOnExit is
 * checked, stores the size already in place before overwriting it. OnExit reapplies that stored
 * size, clears it to a zero vector and releases the control. Each per-frame update writes through
 * the same cache.
 */
using UnityEngine;

using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sets the component's MinimumSize property")]
public sealed class DFGUIControlSetMinimumSize : FsmStateAction
{
    #region Fields

    [RequiredField, CheckForComponent(typeof(dfControl)), Tooltip("The GameObject containing the dfControl instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfControl targetComponent;

    /// <summary>
    /// The source of the new size; it is only read here.
    /// </summary>
    [RequiredField, Tooltip("Stores the MinimumSize value")]
    public FsmVector2 storeMinimumSize;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of MinimumSize when exiting.")]
    public bool resetOnExit;

    private dfControl cachedTarget;
    /// <summary>
    /// Captured on entry only when resetOnExit is set, and used on exit under the same condition.
    /// </summary>
    private Vector2 _previousValue;

    #endregion

    #region FsmStateAction

    public override void Reset()
    {
        cachedTarget = null;

        target           = null;
        _previousValue   = new Vector2();

        storeMinimumSize = new FsmVector2();

        everyFrame  = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();

        if (resetOnExit)
        {
            // Read before the overwrite so the original can be restored. Example: (50, 20) before
            // entry, variable (80, 40), so the control holds (80, 40) while active and (50, 20)
            // after exit.
            _previousValue = cachedTarget.MinimumSize;
        }

        cachedTarget.MinimumSize = storeMinimumSize.Value;

        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            cachedTarget.MinimumSize = storeMinimumSize.Value;
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            // Restores the size saved in OnEnter.
            cachedTarget.MinimumSize = _previousValue;
        }
        _previousValue = new Vector2();

        cachedTarget = null;
    }

    #endregion
}
