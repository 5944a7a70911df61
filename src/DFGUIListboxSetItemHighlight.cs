/*
 * Writes a PlayMaker string into a dfListbox's ItemHighlight on state entry and rewrites it on
 * each update while everyFrame is set. With resetOnExit, OnEnter saves the earlier value and
 * OnExit puts it back.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Sets the component's ItemHighlight property")]
public sealed class DFGUIListboxSetItemHighlight : FsmStateAction
{
    /// <summary>
    /// ItemHighlight as found before OnEnter overwrote it; filled only when resetOnExit is checked.
    /// </summary>
    private string _previousValue;
    private dfListbox cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfListbox))]
    [Tooltip("The GameObject containing the dfListbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfListbox targetComponent;

    [Tooltip("Stores the ItemHighlight value")]
    [RequiredField]
    public FsmString storeItemHighlight;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of ItemHighlight when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        _previousValue = null;
        storeItemHighlight = new FsmString();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfListbox>();

        // Saved before the write below, or the restore would put back the new value; e.g. "A"
        // replaced by "B" returns to "A" on exit.
        if (resetOnExit)
            _previousValue = cachedTarget.ItemHighlight;

        cachedTarget.ItemHighlight = storeItemHighlight.Value;

        if (!everyFrame)
            Finish();
    }

    public override void OnUpdate()
    {
        if (everyFrame)
            cachedTarget.ItemHighlight = storeItemHighlight.Value;
    }

    public override void OnExit()
    {
        // After restoring, the saved value and the cached listbox are cleared so the next entry
        // starts fresh.
        if (resetOnExit)
            cachedTarget.ItemHighlight = _previousValue;
        _previousValue = null;

        cachedTarget = null;
    }
}
