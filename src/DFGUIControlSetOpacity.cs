/*
 * Writes a PlayMaker float into a dfControl's Opacity, once on entering the state or on every
 * update while it stays active. OnEnter finds and caches the control, optionally saves the
 * existing opacity, then applies the variable's value. When resetOnExit is set, OnExit reapplies
 * the saved opacity, then zeroes the saved copy and clears the cache. Per-frame writes go through
 * the cached control.
 */
using UnityEngine;

using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sets the component's Opacity property")]
public sealed class DFGUIControlSetOpacity : FsmStateAction
{
    #region Fields

    [RequiredField, CheckForComponent(typeof(dfControl)), Tooltip("The GameObject containing the dfControl instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfControl targetComponent;

    /// <summary>
    /// The opacity to apply; it is read each time and never assigned by this action.
    /// </summary>
    [RequiredField, Tooltip("Stores the Opacity value")]
    public FsmFloat storeOpacity;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of Opacity when exiting.")]
    public bool resetOnExit;

    private dfControl cachedTarget;
    /// <summary>
    /// Holds the opacity from before entry, but only when resetOnExit is checked.
    /// </summary>
    private float _previousValue;

    #endregion

    #region FsmStateAction

    public override void Reset()
    {
        cachedTarget = null;

        target         = null;
        _previousValue = new float();

        storeOpacity = new FsmFloat();

        everyFrame  = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();

        if (resetOnExit)
        {
            // Saved before the assignment below. Example: opacity 0.4 before entry, variable 1.0,
            // so the control shows 1.0 while the state is active and 0.4 again once it exits.
            _previousValue = cachedTarget.Opacity;
        }

        cachedTarget.Opacity = storeOpacity.Value;

        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            cachedTarget.Opacity = storeOpacity.Value;
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            // Restores the opacity from before entry.
            cachedTarget.Opacity = _previousValue;
        }
        _previousValue = new float();

        cachedTarget = null;
    }

    #endregion
}
