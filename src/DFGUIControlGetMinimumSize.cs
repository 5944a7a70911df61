/*
 * Reads a dfControl's MinimumSize into a PlayMaker Vector2 variable, either as a one-time read or
 * repeatedly each update while the state remains active. OnEnter resolves the control, caches it
 * and stores the first value. Later updates read through that cache, and OnExit clears it.
 */
using UnityEngine;

using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Gets the component's MinimumSize property")]
public sealed class DFGUIControlGetMinimumSize : FsmStateAction
{
    #region Fields

    [RequiredField, CheckForComponent(typeof(dfControl)), Tooltip("The GameObject containing the dfControl instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfControl targetComponent;

    [RequiredField, UIHint(UIHint.Variable), Tooltip("Stores the MinimumSize value")]
    public FsmVector2 storeMinimumSize;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    /// <summary>
    /// Cached by OnEnter so per-frame reads skip the component lookup; cleared on exit.
    /// </summary>
    private dfControl cachedTarget;

    #endregion

    #region FsmStateAction

    public override void Reset()
    {
        cachedTarget = null;

        target         = null;
        storeMinimumSize = new FsmVector2();

        everyFrame = false;
    }

    public override void OnEnter()
    {
        // Prefers the explicitly assigned component, falling back to the first dfControl on the
        // target GameObject.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();
        storeMinimumSize.Value = cachedTarget.MinimumSize;

        if (!everyFrame)
        {
            // A single read finishes the action at once.
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            storeMinimumSize.Value = cachedTarget.MinimumSize;
        }
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }

    #endregion
}
