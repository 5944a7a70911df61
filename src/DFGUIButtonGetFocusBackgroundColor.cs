/*
 * Reads a dfButton's FocusBackgroundColor into a PlayMaker color variable, resolving the button
 * when the state starts and, if everyFrame is on, refreshing the value on each update until the
 * state exits.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#pragma warning disable 1591

[ActionCategory("zz_DF GUI - Button")]
[Tooltip("Gets the component's FocusBackgroundColor property")]
public sealed class DFGUIButtonGetFocusBackgroundColor : FsmStateAction
{
    private dfButton cachedTarget;

    [CheckForComponent(typeof(dfButton))]
    [RequiredField]
    [Tooltip("The GameObject containing the dfButton instance")]
    public FsmOwnerDefault target;

    /// <summary>
    /// Needed only when the GameObject carries several dfButtons, since the fallback lookup in
    /// OnEnter takes whichever one GetComponent returns.
    /// </summary>
    [Tooltip("If there is more than one dfButton component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfButton targetComponent;

    [RequiredField]
    [Tooltip("Stores the FocusBackgroundColor value")]
    [UIHint(UIHint.Variable)]
    public FsmColor storeFocusBackgroundColor;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeFocusBackgroundColor = new FsmColor();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
        storeFocusBackgroundColor.Value = cachedTarget.FocusBackgroundColor;

        if ( !everyFrame )
        {
            // Without this call a one-shot action would stay active for the whole state, holding
            // back anything that waits for the state's actions to finish.
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if ( everyFrame )
        {
            storeFocusBackgroundColor.Value = cachedTarget.FocusBackgroundColor;
        }
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }
}
