/*
 * Stores a dfListbox's SelectedIndex in a PlayMaker int variable when the state is entered, and
 * refreshes it on each update while everyFrame is checked.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Gets the component's SelectedIndex property")]
public sealed class DFGUIListboxGetSelectedIndex : FsmStateAction
{
    /// <summary>
    /// Listbox found in OnEnter and shared with OnUpdate; OnExit clears it.
    /// </summary>
    private dfListbox cachedTarget;

    [CheckForComponent(typeof(dfListbox))]
    [RequiredField]
    [Tooltip("The GameObject containing the dfListbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfListbox targetComponent;

    [RequiredField]
    [UIHint(UIHint.Variable)]
    [Tooltip("Stores the SelectedIndex value")]
    public FsmInt storeSelectedIndex;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeSelectedIndex = new FsmInt();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // An assigned targetComponent takes precedence, letting one listbox be chosen among
        // several on the same GameObject; otherwise GetComponent picks one.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfListbox>();
        storeSelectedIndex.Value = cachedTarget.SelectedIndex;

        if (!everyFrame)
            Finish();
    }

    public override void OnUpdate()
    {
        // Re-reads each frame so the variable follows selection changes made while the state is
        // active.
        if (everyFrame)
            storeSelectedIndex.Value = cachedTarget.SelectedIndex;
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }
}
