/*
 * Applies a PlayMaker Vector3 to a dfControl's Position, either once when the state is entered or
 * each update while it runs. OnEnter caches the control and, if resetOnExit is set, remembers the
 * position it had before the write. OnExit moves the control back to that position, then zeroes
 * the remembered value and releases the cache. OnUpdate reuses the cached control for repeated
 * writes.
 */
using UnityEngine;

using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Sets the component's Position property")]
public sealed class DFGUIControlSetPosition : FsmStateAction
{
    #region Fields

    [RequiredField, CheckForComponent(typeof(dfControl)), Tooltip("The GameObject containing the dfControl instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfControl targetComponent;

    /// <summary>
    /// Read as the target position and pushed onto the control; nothing writes to it here.
    /// </summary>
    [RequiredField, Tooltip("Stores the Position value")]
    public FsmVector3 storePosition;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of Position when exiting.")]
    public bool resetOnExit;

    private dfControl cachedTarget;
    /// <summary>
    /// Only filled and used when resetOnExit is set.
    /// </summary>
    private Vector3 _previousValue;

    #endregion

    #region FsmStateAction

    public override void Reset()
    {
        cachedTarget = null;

        target         = null;
        _previousValue = new Vector3();

        storePosition = new FsmVector3();

        everyFrame  = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();

        if (resetOnExit)
        {
            // Taken before the move so exit can undo it. Example: position (10, 20, 0) before
            // entry, variable (100, 50, 0), so the control sits at (100, 50, 0) during the state
            // and at (10, 20, 0) after exit.
            _previousValue = cachedTarget.Position;
        }

        cachedTarget.Position = storePosition.Value;

        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            cachedTarget.Position = storePosition.Value;
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            // Moves the control back to where it was on entry.
            cachedTarget.Position = _previousValue;
        }
        _previousValue = new Vector3();

        cachedTarget = null;
    }

    #endregion
}
