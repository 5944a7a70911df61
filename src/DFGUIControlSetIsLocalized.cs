/*
 * Writes a PlayMaker bool into a dfControl's IsLocalized flag, either once when the state is
 * entered or each frame while it runs. OnEnter caches the control and, if resetOnExit is on, saves
 * the flag's existing value before assigning the new one. OnExit puts the saved value back, then
 * clears the saved value and the cache. The restore is therefore tied to the entry that captured
 * it.
 */
using UnityEngine;

using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sets the component's IsLocalized property")]
public sealed class DFGUIControlSetIsLocalized : FsmStateAction
{
    #region Fields

    [RequiredField, CheckForComponent(typeof(dfControl)), Tooltip("The GameObject containing the dfControl instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfControl targetComponent;

    /// <summary>
    /// Read as the value to apply to the control; this action never writes to it.
    /// </summary>
    [RequiredField, Tooltip("Stores the IsLocalized value")]
    public FsmBool storeIsLocalized;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of IsLocalized when exiting.")]
    public bool resetOnExit;

    private dfControl cachedTarget;
    /// <summary>
    /// Filled only when resetOnExit is set, and read only under the same condition in OnExit.
    /// </summary>
    private bool _previousValue;

    #endregion

    #region FsmStateAction

    public override void Reset()
    {
        cachedTarget = null;

        target           = null;
        _previousValue   = false;

        storeIsLocalized = new FsmBool();

        everyFrame  = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();

        if (resetOnExit)
        {
            // The save has to come before the assignment below, or the restore would reapply the
            // new value. Example: false before entry, variable true, so the flag is true during
            // the state and false again after exit.
            _previousValue = cachedTarget.IsLocalized;
        }

        cachedTarget.IsLocalized = storeIsLocalized.Value;

        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            cachedTarget.IsLocalized = storeIsLocalized.Value;
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            // Puts back the flag as it was when the state was entered.
            cachedTarget.IsLocalized = _previousValue;
        }
        _previousValue = false;

        cachedTarget = null;
    }

    #endregion
}
