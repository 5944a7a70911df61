/*
 * Reads a dfControl's Position into a PlayMaker Vector3 variable, either once on entering the
 * state or on every update while it is active. The control is resolved and cached in OnEnter,
 * reread from the cache in OnUpdate, and released in OnExit. Continuous reads therefore depend on
 * OnEnter having run.
 */
using UnityEngine;

using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Gets the component's Position property")]
public sealed class DFGUIControlGetPosition : FsmStateAction
{
    #region Fields

    [RequiredField, CheckForComponent(typeof(dfControl)), Tooltip("The GameObject containing the dfControl instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfControl targetComponent;

    [RequiredField, UIHint(UIHint.Variable), Tooltip("Stores the Position value")]
    public FsmVector3 storePosition;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    /// <summary>
    /// Valid only between OnEnter and OnExit.
    /// </summary>
    private dfControl cachedTarget;

    #endregion

    #region FsmStateAction

    public override void Reset()
    {
        cachedTarget = null;

        target      = null;
        storePosition = new FsmVector3();

        everyFrame = false;
    }

    public override void OnEnter()
    {
        // A dragged-in component overrides the GameObject lookup, which otherwise returns the
        // first dfControl present.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();
        storePosition.Value = cachedTarget.Position;

        if (!everyFrame)
        {
            // A one-shot read completes immediately, so OnUpdate is not reached.
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            storePosition.Value = cachedTarget.Position;
        }
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }

    #endregion
}
