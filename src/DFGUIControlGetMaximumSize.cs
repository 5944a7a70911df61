/*
 * Copies a dfControl's MaximumSize into a PlayMaker Vector2 variable. The copy happens once when
 * the state is entered, or on every update until it exits. OnEnter resolves and caches the control
 * and does the first copy. OnUpdate repeats the copy from the cache, and OnExit releases the
 * cache.
 */
using UnityEngine;

using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Gets the component's MaximumSize property")]
public sealed class DFGUIControlGetMaximumSize : FsmStateAction
{
    #region Fields

    [RequiredField, CheckForComponent(typeof(dfControl)), Tooltip("The GameObject containing the dfControl instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfControl targetComponent;

    [RequiredField, UIHint(UIHint.Variable), Tooltip("Stores the MaximumSize value")]
    public FsmVector2 storeMaximumSize;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    /// <summary>
    /// Non-null only while the state is active; OnUpdate reads through it without looking the
    /// control up again.
    /// </summary>
    private dfControl cachedTarget;

    #endregion

    #region FsmStateAction

    public override void Reset()
    {
        cachedTarget = null;

        target         = null;
        storeMaximumSize = new FsmVector2();

        everyFrame = false;
    }

    public override void OnEnter()
    {
        // targetComponent wins when assigned; otherwise the first dfControl on the owner-default
        // GameObject supplies the value.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();
        storeMaximumSize.Value = cachedTarget.MaximumSize;

        if (!everyFrame)
        {
            // Ends the action after one read unless every-frame mode is on.
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            storeMaximumSize.Value = cachedTarget.MaximumSize;
        }
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }

    #endregion
}
