/*
 * Reads a dfListbox's SelectedItem string into a PlayMaker string variable on state entry,
 * re-reading it on each update when everyFrame is set.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Gets the component's SelectedItem property")]
public sealed class DFGUIListboxGetSelectedItem : FsmStateAction
{
    private dfListbox cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfListbox))]
    [Tooltip("The GameObject containing the dfListbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfListbox targetComponent;

    [Tooltip("Stores the SelectedItem value")]
    [UIHint(UIHint.Variable)]
    [RequiredField]
    public FsmString storeSelectedItem;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    /// <summary>
    /// Editor defaults: no target, an empty string holder, everyFrame off.
    /// </summary>
    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeSelectedItem = new FsmString();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // Falls back to the owner-default GameObject's dfListbox only when no specific component
        // was dragged into targetComponent.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfListbox>();
        storeSelectedItem.Value = cachedTarget.SelectedItem;

        // The single read has already happened above, so finishing now leaves the variable set;
        // everyFrame keeps OnUpdate running instead.
        if (!everyFrame)
            Finish();
    }

    public override void OnUpdate()
    {
        if (everyFrame)
            storeSelectedItem.Value = cachedTarget.SelectedItem;
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }
}
