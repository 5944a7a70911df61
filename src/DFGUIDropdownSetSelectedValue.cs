/*
 * Assigns a string FSM variable to a dfDropdown's SelectedValue on state entry and, with
 * everyFrame, on each update. When resetOnExit is checked, OnEnter saves the selection that was
 * active before the write, and OnExit reassigns it, then clears the saved string and the cached
 * component.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Dropdown")]
[Tooltip("Sets the component's SelectedValue property")]
public sealed class DFGUIDropdownSetSelectedValue : FsmStateAction
{
    private string _previousValue;

    private dfDropdown cachedTarget;

    [RequiredField]
    [Tooltip("The GameObject containing the dfDropdown instance")]
    [CheckForComponent(typeof(dfDropdown))]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfDropdown targetComponent;

    /// <summary>
    /// This variable supplies the value written to SelectedValue; nothing is read back into it.
    /// </summary>
    [Tooltip("Stores the SelectedValue value")]
    [RequiredField]
    public FsmString storeSelectedValue;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of SelectedValue when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        _previousValue = null;
        storeSelectedValue = new FsmString();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = (targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>());
        // This must happen before the assignment below. For example, if "Red" was selected and the
        // variable holds "Blue", "Blue" is selected during the state and "Red" is assigned back on
        // exit.
        if (resetOnExit)
        {
            _previousValue = cachedTarget.SelectedValue;
        }
        cachedTarget.SelectedValue = storeSelectedValue.Value;
        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            cachedTarget.SelectedValue = storeSelectedValue.Value;
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            cachedTarget.SelectedValue = _previousValue;
        }
        // Cleared after any restore so a later entry starts with no saved selection.
        _previousValue = null;
        cachedTarget = null;
    }
}
