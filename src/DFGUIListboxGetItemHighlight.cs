/*
 * Reads a dfListbox's ItemHighlight string into a PlayMaker string variable on state entry, and
 * keeps re-reading it on each update while everyFrame is set.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Gets the component's ItemHighlight property")]
public sealed class DFGUIListboxGetItemHighlight : FsmStateAction
{
    /// <summary>
    /// Resolved in OnEnter, read by OnUpdate, and cleared in OnExit so the next entry resolves the
    /// listbox again.
    /// </summary>
    private dfListbox cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfListbox))]
    [Tooltip("The GameObject containing the dfListbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfListbox targetComponent;

    [Tooltip("Stores the ItemHighlight value")]
    [RequiredField]
    [UIHint(UIHint.Variable)]
    public FsmString storeItemHighlight;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeItemHighlight = new FsmString();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // A component dragged into targetComponent takes priority; otherwise the owner-default
        // GameObject is searched, so it must carry a dfListbox.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfListbox>();
        storeItemHighlight.Value = cachedTarget.ItemHighlight;

        // Without everyFrame the action finishes after this single read and OnUpdate does no
        // further copying.
        if (!everyFrame)
            Finish();
    }

    public override void OnUpdate()
    {
        if (everyFrame)
            storeItemHighlight.Value = cachedTarget.ItemHighlight;
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }
}
