/*
 * Sets a dfListbox's ItemTextColor from a PlayMaker color when the state is entered and reapplies
 * it on each update with everyFrame. With resetOnExit, the original color is returned when the
 * state exits.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Sets the component's ItemTextColor property")]
public sealed class DFGUIListboxSetItemTextColor : FsmStateAction
{
    /// <summary>
    /// Original color saved in OnEnter for OnExit, held as a Color32 with byte channels and set
    /// back to a default Color32 between uses.
    /// </summary>
    private Color32 _previousValue;
    private dfListbox cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfListbox))]
    [Tooltip("The GameObject containing the dfListbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfListbox targetComponent;

    [Tooltip("Stores the ItemTextColor value")]
    [RequiredField]
    public FsmColor storeItemTextColor;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of ItemTextColor when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        _previousValue = new Color32();
        storeItemTextColor = new FsmColor();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfListbox>();

        // Captured before the write below, so a resetOnExit run restores the color the listbox had
        // before the state started.
        if (resetOnExit)
            _previousValue = cachedTarget.ItemTextColor;

        cachedTarget.ItemTextColor = storeItemTextColor.Value;

        if (!everyFrame)
            Finish();
    }

    public override void OnUpdate()
    {
        if (everyFrame)
            cachedTarget.ItemTextColor = storeItemTextColor.Value;
    }

    public override void OnExit()
    {
        // Restores the saved color, then zeroes the field and drops the cached listbox so the next
        // entry resolves it again.
        if (resetOnExit)
            cachedTarget.ItemTextColor = _previousValue;
        _previousValue = new Color32();

        cachedTarget = null;
    }
}
