/*
 * Writes a PlayMaker float into a dfListbox's ItemTextScale on state entry, rewrites it on each
 * update while everyFrame is set, and can put the earlier scale back when the state exits.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Sets the component's ItemTextScale property")]
public sealed class DFGUIListboxSetItemTextScale : FsmStateAction
{
    /// <summary>
    /// Scale from before OnEnter changed it; meaningful only when resetOnExit is checked, otherwise
    /// left at 0.
    /// </summary>
    private float _previousValue;
    private dfListbox cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfListbox))]
    [Tooltip("The GameObject containing the dfListbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfListbox targetComponent;

    [RequiredField]
    [Tooltip("Stores the ItemTextScale value")]
    public FsmFloat storeItemTextScale;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of ItemTextScale when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        _previousValue = 0f;
        storeItemTextScale = new FsmFloat();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfListbox>();

        // Saved before the write below: a scale of 1 overwritten with 1.5 is set back to 1 on
        // exit.
        if (resetOnExit)
            _previousValue = cachedTarget.ItemTextScale;

        cachedTarget.ItemTextScale = storeItemTextScale.Value;

        // Without everyFrame the single write above stands and the action finishes; the saved
        // scale still waits for OnExit.
        if (!everyFrame)
            Finish();
    }

    public override void OnUpdate()
    {
        if (everyFrame)
            cachedTarget.ItemTextScale = storeItemTextScale.Value;
    }

    public override void OnExit()
    {
        if (resetOnExit)
            cachedTarget.ItemTextScale = _previousValue;
        _previousValue = 0f;

        cachedTarget = null;
    }
}
