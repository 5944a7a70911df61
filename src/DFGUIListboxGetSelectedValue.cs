/*
 * Copies a dfListbox's SelectedValue string into a PlayMaker string variable when the state
 * starts, and repeats the copy on each update if everyFrame is set.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Gets the component's SelectedValue property")]
public sealed class DFGUIListboxGetSelectedValue : FsmStateAction
{
    /// <summary>
    /// Holds the resolved listbox between OnEnter and OnUpdate; set to null on exit and in Reset.
    /// </summary>
    private dfListbox cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfListbox))]
    [Tooltip("The GameObject containing the dfListbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfListbox targetComponent;

    [RequiredField]
    [UIHint(UIHint.Variable)]
    [Tooltip("Stores the SelectedValue value")]
    public FsmString storeSelectedValue;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeSelectedValue = new FsmString();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // targetComponent overrides the GameObject lookup, which otherwise takes the dfListbox
        // from the owner-default target.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfListbox>();
        storeSelectedValue.Value = cachedTarget.SelectedValue;

        if (!everyFrame)
            Finish();
    }

    public override void OnUpdate()
    {
        // Reached each frame only when everyFrame kept the action from finishing in OnEnter.
        if (everyFrame)
            storeSelectedValue.Value = cachedTarget.SelectedValue;
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }
}
