/*
 * Assigns a PlayMaker Vector2 to a dfControl's MaximumSize, once on entering the state or every
 * update while it remains active. OnEnter caches the control and, when resetOnExit is set, copies
 * the current maximum size before replacing it. OnExit writes that copy back, then resets it to a
 * zero vector and drops the cache. OnUpdate reapplies the variable through the cached control.
 */
using UnityEngine;

using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sets the component's MaximumSize property")]
public sealed class DFGUIControlSetMaximumSize : FsmStateAction
{
    #region Fields

    [RequiredField, CheckForComponent(typeof(dfControl)), Tooltip("The GameObject containing the dfControl instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfControl targetComponent;

    /// <summary>
    /// Supplies the size to apply; the action reads it and never writes it.
    /// </summary>
    [RequiredField, Tooltip("Stores the MaximumSize value")]
    public FsmVector2 storeMaximumSize;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of MaximumSize when exiting.")]
    public bool resetOnExit;

    private dfControl cachedTarget;
    /// <summary>
    /// Used only when resetOnExit is set, to hold the size from before entry.
    /// </summary>
    private Vector2 _previousValue;

    #endregion

    #region FsmStateAction

    public override void Reset()
    {
        cachedTarget = null;

        target           = null;
        _previousValue   = new Vector2();

        storeMaximumSize = new FsmVector2();

        everyFrame  = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();

        if (resetOnExit)
        {
            // Recorded ahead of the assignment; recording after it would make the restore a no-op.
            // Example: (200, 100) before entry, variable (300, 150), so the control uses (300,
            // 150) during the state and returns to (200, 100) on exit.
            _previousValue = cachedTarget.MaximumSize;
        }

        cachedTarget.MaximumSize = storeMaximumSize.Value;

        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            cachedTarget.MaximumSize = storeMaximumSize.Value;
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            // Restores the size recorded on entry.
            cachedTarget.MaximumSize = _previousValue;
        }
        _previousValue = new Vector2();

        cachedTarget = null;
    }

    #endregion
}
