/*
 * Copies a dfListbox's ItemTextColor into a PlayMaker color variable on state entry, repeating the
 * copy on each update while everyFrame is set.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Gets the component's ItemTextColor property")]
public sealed class DFGUIListboxGetItemTextColor : FsmStateAction
{
    private dfListbox cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfListbox))]
    [Tooltip("The GameObject containing the dfListbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfListbox targetComponent;

    [RequiredField]
    [UIHint(UIHint.Variable)]
    [Tooltip("Stores the ItemTextColor value")]
    public FsmColor storeItemTextColor;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeItemTextColor = new FsmColor();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // An explicitly assigned component overrides the lookup; without it the dfListbox found on
        // the owner-default GameObject is taken.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfListbox>();
        // The variable is filled before any Finish call, so even a one-shot run leaves it holding
        // the current color.
        storeItemTextColor.Value = cachedTarget.ItemTextColor;

        if (!everyFrame)
            Finish();
    }

    public override void OnUpdate()
    {
        if (everyFrame)
            storeItemTextColor.Value = cachedTarget.ItemTextColor;
    }

    public override void OnExit()
    {
        // Dropping the cached listbox makes the next OnEnter look it up again rather than reuse an
        // old reference.
        cachedTarget = null;
    }
}
