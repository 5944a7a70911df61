/*
 * Sets a dfListbox's SelectedIndex from a PlayMaker int when the state is entered and reapplies it
 * on each update if everyFrame is set. With resetOnExit, the earlier selection is restored on
 * exit.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Sets the component's SelectedIndex property")]
public sealed class DFGUIListboxSetSelectedIndex : FsmStateAction
{
    /// <summary>
    /// Selection index from before OnEnter's write; captured only when resetOnExit is checked.
    /// </summary>
    private int _previousValue;
    private dfListbox cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfListbox))]
    [Tooltip("The GameObject containing the dfListbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfListbox targetComponent;

    [RequiredField]
    [Tooltip("Stores the SelectedIndex value")]
    public FsmInt storeSelectedIndex;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of SelectedIndex when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        _previousValue = 0;
        storeSelectedIndex = new FsmInt();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfListbox>();

        // Captured before the write below: with index 2 selected and an input of 5, the state
        // shows 5 and exit reselects 2.
        if (resetOnExit)
            _previousValue = cachedTarget.SelectedIndex;

        cachedTarget.SelectedIndex = storeSelectedIndex.Value;

        if (!everyFrame)
            Finish();
    }

    public override void OnUpdate()
    {
        // Forced each frame, so selections made elsewhere while the state runs are replaced by the
        // input.
        if (everyFrame)
            cachedTarget.SelectedIndex = storeSelectedIndex.Value;
    }

    public override void OnExit()
    {
        if (resetOnExit)
            cachedTarget.SelectedIndex = _previousValue;
        // Set to 0 after restoring, and the listbox reference is dropped so the next entry
        // resolves it again.
        _previousValue = 0;

        cachedTarget = null;
    }
}
