/*
 * Writes an int FSM variable into a dfDropdown's SelectedIndex on state entry and, if everyFrame
 * is set, on each update, so the selection follows the variable. With resetOnExit, OnEnter saves
 * the index that was selected before the write, and OnExit selects it again before clearing the
 * saved value and the cached component.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Dropdown")]
[Tooltip("Sets the component's SelectedIndex property")]
public sealed class DFGUIDropdownSetSelectedIndex : FsmStateAction
{
    private int _previousValue;

    private dfDropdown cachedTarget;

    [Tooltip("The GameObject containing the dfDropdown instance")]
    [RequiredField]
    [CheckForComponent(typeof(dfDropdown))]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfDropdown targetComponent;

    /// <summary>
    /// Supplies the index that is assigned to the dropdown; it is an input despite its name.
    /// </summary>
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
        cachedTarget = (targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>());
        // The prior index is saved before it is replaced. For example, if item 2 was selected and
        // the variable holds 5, item 5 is selected during the state and item 2 is reselected on
        // exit.
        if (resetOnExit)
        {
            _previousValue = cachedTarget.SelectedIndex;
        }
        cachedTarget.SelectedIndex = storeSelectedIndex.Value;
        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            cachedTarget.SelectedIndex = storeSelectedIndex.Value;
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            cachedTarget.SelectedIndex = _previousValue;
        }
        // Cleared after any restore so the next entry starts with nothing saved.
        _previousValue = 0;
        cachedTarget = null;
    }
}
