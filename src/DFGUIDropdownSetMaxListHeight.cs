/*
 * Writes an int FSM variable into a dfDropdown's MaxListHeight when the state is entered and, with
 * everyFrame, again on each update. If resetOnExit is set, OnEnter saves the height the component
 * had before overwriting it, and OnExit restores that height and then clears the saved value and
 * the cached component.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Dropdown")]
[Tooltip("Sets the component's MaxListHeight property")]
public sealed class DFGUIDropdownSetMaxListHeight : FsmStateAction
{
    private int _previousValue;

    private dfDropdown cachedTarget;

    [CheckForComponent(typeof(dfDropdown))]
    [Tooltip("The GameObject containing the dfDropdown instance")]
    [RequiredField]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfDropdown targetComponent;

    /// <summary>
    /// This variable is the input: its value is assigned to MaxListHeight.
    /// </summary>
    [RequiredField]
    [Tooltip("Stores the MaxListHeight value")]
    public FsmInt storeMaxListHeight;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of MaxListHeight when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        _previousValue = 0;
        storeMaxListHeight = new FsmInt();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = (targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>());
        // The original height is saved before it is overwritten. For example, if it is 200 and the
        // variable holds 300, the dropdown uses 300 while the state is active and returns to 200
        // on exit.
        if (resetOnExit)
        {
            _previousValue = cachedTarget.MaxListHeight;
        }
        cachedTarget.MaxListHeight = storeMaxListHeight.Value;
        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            cachedTarget.MaxListHeight = storeMaxListHeight.Value;
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            cachedTarget.MaxListHeight = _previousValue;
        }
        // Cleared after any restore so the next visit starts without a saved height.
        _previousValue = 0;
        cachedTarget = null;
    }
}
