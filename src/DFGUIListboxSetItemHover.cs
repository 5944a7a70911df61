/*
 * Applies a PlayMaker string to a dfListbox's ItemHover on state entry, reapplies it on each
 * update if everyFrame is set, and can restore the original on exit.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Sets the component's ItemHover property")]
public sealed class DFGUIListboxSetItemHover : FsmStateAction
{
    /// <summary>
    /// Original ItemHover kept between OnEnter and OnExit; captured only when resetOnExit is on.
    /// </summary>
    private string _previousValue;
    private dfListbox cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfListbox))]
    [Tooltip("The GameObject containing the dfListbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfListbox targetComponent;

    [Tooltip("Stores the ItemHover value")]
    [RequiredField]
    public FsmString storeItemHover;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of ItemHover when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        _previousValue = null;
        storeItemHover = new FsmString();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        // The dragged-in component wins; otherwise the owner-default GameObject's dfListbox is
        // used.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfListbox>();

        if (resetOnExit)
            _previousValue = cachedTarget.ItemHover;

        // Written after the capture above, so the saved value is the listbox's own rather than the
        // input.
        cachedTarget.ItemHover = storeItemHover.Value;

        if (!everyFrame)
            Finish();
    }

    public override void OnUpdate()
    {
        // With everyFrame the input is reapplied every frame, so ItemHover follows changes to the
        // variable and replaces changes made elsewhere while the state runs.
        if (everyFrame)
            cachedTarget.ItemHover = storeItemHover.Value;
    }

    public override void OnExit()
    {
        if (resetOnExit)
            cachedTarget.ItemHover = _previousValue;
        _previousValue = null;

        cachedTarget = null;
    }
}
