/*
 * Copies a dfDropdown's SelectedValue string into a string FSM variable when the state is entered
 * and, if everyFrame is set, on each update. The component found in OnEnter is cached for
 * OnUpdate, and OnExit drops it so the next entry looks it up fresh.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Dropdown")]
[Tooltip("Gets the component's SelectedValue property")]
public sealed class DFGUIDropdownGetSelectedValue : FsmStateAction
{
    private dfDropdown cachedTarget;

    [Tooltip("The GameObject containing the dfDropdown instance")]
    [RequiredField]
    [CheckForComponent(typeof(dfDropdown))]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfDropdown targetComponent;

    [Tooltip("Stores the SelectedValue value")]
    [UIHint(UIHint.Variable)]
    [RequiredField]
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
        // An explicitly assigned targetComponent is used first; otherwise the dfDropdown on the
        // owner-default GameObject is used.
        cachedTarget = (targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>());
        storeSelectedValue.Value = cachedTarget.SelectedValue;
        // A single read finishes the action; only everyFrame keeps the variable in step with later
        // selection changes.
        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            storeSelectedValue.Value = cachedTarget.SelectedValue;
        }
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }
}
