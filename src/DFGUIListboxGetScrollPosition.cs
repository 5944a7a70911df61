/*
 * Copies a dfListbox's ScrollPosition into a PlayMaker float variable on state entry and, if
 * everyFrame is set, after every update so the variable tracks scrolling.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Gets the component's ScrollPosition property")]
public sealed class DFGUIListboxGetScrollPosition : FsmStateAction
{
    private dfListbox cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfListbox))]
    [Tooltip("The GameObject containing the dfListbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfListbox targetComponent;

    [Tooltip("Stores the ScrollPosition value")]
    [RequiredField]
    [UIHint(UIHint.Variable)]
    public FsmFloat storeScrollPosition;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeScrollPosition = new FsmFloat();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // Chooses the dragged-in component when present, otherwise looks up the dfListbox on the
        // owner-default GameObject.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfListbox>();
        storeScrollPosition.Value = cachedTarget.ScrollPosition;

        // Finishing here makes the value a snapshot taken at entry; later scrolling is seen only
        // with everyFrame.
        if (!everyFrame)
            Finish();
    }

    public override void OnUpdate()
    {
        if (everyFrame)
            storeScrollPosition.Value = cachedTarget.ScrollPosition;
    }

    public override void OnExit()
    {
        // Clearing the reference means a re-entered state resolves the listbox again.
        cachedTarget = null;
    }
}
