/*
 * Copies a dfListbox's ItemHover string into a PlayMaker string variable when the state starts,
 * and again on each update when everyFrame is checked.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Gets the component's ItemHover property")]
public sealed class DFGUIListboxGetItemHover : FsmStateAction
{
    private dfListbox cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfListbox))]
    [Tooltip("The GameObject containing the dfListbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfListbox targetComponent;

    [Tooltip("Stores the ItemHover value")]
    [RequiredField]
    [UIHint(UIHint.Variable)]
    public FsmString storeItemHover;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    /// <summary>
    /// Editor defaults: no owner target, a fresh string holder and a one-shot read.
    /// </summary>
    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeItemHover = new FsmString();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // Uses targetComponent when one is assigned, which picks a specific listbox when the
        // GameObject holds several; otherwise GetComponent runs on the owner target.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfListbox>();
        storeItemHover.Value = cachedTarget.ItemHover;

        if (!everyFrame)
            Finish();
    }

    public override void OnUpdate()
    {
        // Guarded so the copy repeats only when everyFrame is on; when it is off, Finish in
        // OnEnter has already ended the action.
        if (everyFrame)
            storeItemHover.Value = cachedTarget.ItemHover;
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }
}
