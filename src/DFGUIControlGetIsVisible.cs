/*
 * Reads a dfControl's IsVisible flag into a PlayMaker bool variable, either once on entering the
 * state or every frame while the state runs. The control is looked up in OnEnter and cached, read
 * again from the cache in OnUpdate, and released in OnExit. Reads outside that window therefore
 * have no control to use.
 */
using UnityEngine;

using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - *Control")]
[Tooltip("Gets the component's IsVisible property")]
public sealed class DFGUIControlGetIsVisible : FsmStateAction
{
    #region Fields

    [RequiredField, CheckForComponent(typeof(dfControl)), Tooltip("The GameObject containing the dfControl instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfControl component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfControl targetComponent;

    [RequiredField, UIHint(UIHint.Variable), Tooltip("Stores the IsVisible value")]
    public FsmBool storeIsVisible;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    /// <summary>
    /// Set by OnEnter and cleared by OnExit, so OnUpdate depends on OnEnter having run.
    /// </summary>
    private dfControl cachedTarget;

    #endregion

    #region FsmStateAction

    public override void Reset()
    {
        cachedTarget = null;

        target         = null;
        storeIsVisible = new FsmBool();

        everyFrame = false;
    }

    public override void OnEnter()
    {
        // A component dragged into targetComponent overrides the GameObject lookup, which picks
        // the first dfControl on it.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfControl>();
        storeIsVisible.Value = cachedTarget.IsVisible;

        if (!everyFrame)
        {
            // Without every-frame mode the action completes after this single copy.
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            storeIsVisible.Value = cachedTarget.IsVisible;
        }
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }

    #endregion
}
