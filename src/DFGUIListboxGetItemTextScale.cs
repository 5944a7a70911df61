/*
 * Reads a dfListbox's ItemTextScale into a PlayMaker float variable when the state is entered and,
 * with everyFrame, on every later update until exit.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Gets the component's ItemTextScale property")]
public sealed class DFGUIListboxGetItemTextScale : FsmStateAction
{
    /// <summary>
    /// Set by OnEnter and reused by OnUpdate, so the component lookup happens once per state entry,
    /// not once per frame.
    /// </summary>
    private dfListbox cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfListbox))]
    [Tooltip("The GameObject containing the dfListbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfListbox targetComponent;

    [UIHint(UIHint.Variable)]
    [RequiredField]
    [Tooltip("Stores the ItemTextScale value")]
    public FsmFloat storeItemTextScale;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeItemTextScale = new FsmFloat();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // targetComponent is preferred; otherwise the owner-default GameObject must hold a
        // dfListbox for the read below to succeed.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfListbox>();
        storeItemTextScale.Value = cachedTarget.ItemTextScale;

        // One-shot mode ends here; with everyFrame the action stays active and OnUpdate refreshes
        // the float.
        if (!everyFrame)
            Finish();
    }

    public override void OnUpdate()
    {
        if (everyFrame)
            storeItemTextScale.Value = cachedTarget.ItemTextScale;
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }
}
