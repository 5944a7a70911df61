/*
 * Copies a dfControl's RelativePosition into a PlayMaker Vector3 variable. The copy is made once
 * when the state starts, or repeatedly each update until the state is left. OnEnter finds the
 * control, caches it and makes the first copy. OnUpdate refreshes the copy through the cache, and
 * OnExit discards the cached reference.
 */
using UnityEngine;

using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Gets the component's RelativePosition property")]
public sealed class DFGUIControlGetRelativePosition : FsmStateAction
{
    #region Fields

    [RequiredField, CheckForComponent(typeof(dfControl)), Tooltip("The GameObject containing the dfControl instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfControl targetComponent;

    [RequiredField, UIHint(UIHint.Variable), Tooltip("Stores the RelativePosition value")]
    public FsmVector3 storeRelativePosition;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    /// <summary>
    /// Filled by OnEnter and cleared by OnExit, so OnUpdate reads through it only while the state
    /// is active.
    /// </summary>
    private dfControl cachedTarget;

    #endregion

    #region FsmStateAction

    public override void Reset()
    {
        cachedTarget = null;

        target      = null;
        storeRelativePosition = new FsmVector3();

        everyFrame = false;
    }

    public override void OnEnter()
    {
        // Uses targetComponent when assigned, otherwise the first dfControl on the target
        // GameObject.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();
        storeRelativePosition.Value = cachedTarget.RelativePosition;

        if (!everyFrame)
        {
            // When every-frame mode is off, the action ends after this first copy.
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            storeRelativePosition.Value = cachedTarget.RelativePosition;
        }
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }

    #endregion
}
