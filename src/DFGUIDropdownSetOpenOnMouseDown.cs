/*
 * Sets a dfDropdown's OpenOnMouseDown flag from a bool FSM variable on state entry and, with
 * everyFrame, on each update. When resetOnExit is set, OnEnter saves the flag's prior state and
 * OnExit restores it, then clears the saved value and the cached component.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Dropdown")]
[Tooltip("Sets the component's OpenOnMouseDown property")]
public sealed class DFGUIDropdownSetOpenOnMouseDown : FsmStateAction
{
    private bool _previousValue;

    private dfDropdown cachedTarget;

    [Tooltip("The GameObject containing the dfDropdown instance")]
    [RequiredField]
    [CheckForComponent(typeof(dfDropdown))]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfDropdown targetComponent;

    /// <summary>
    /// This bool is written into OpenOnMouseDown; the component's flag is not copied back into it.
    /// </summary>
    [RequiredField]
    [Tooltip("Stores the OpenOnMouseDown value")]
    public FsmBool storeOpenOnMouseDown;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of OpenOnMouseDown when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        _previousValue = false;
        storeOpenOnMouseDown = new FsmBool();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = (targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>());
        // The current flag is captured before the overwrite. For example, if it was true and the
        // variable is false, the dropdown stays false while the state is active and becomes true
        // again on exit.
        if (resetOnExit)
        {
            _previousValue = cachedTarget.OpenOnMouseDown;
        }
        cachedTarget.OpenOnMouseDown = storeOpenOnMouseDown.Value;
        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            cachedTarget.OpenOnMouseDown = storeOpenOnMouseDown.Value;
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            cachedTarget.OpenOnMouseDown = _previousValue;
        }
        // Cleared after any restore so the next visit starts with nothing saved.
        _previousValue = false;
        cachedTarget = null;
    }
}
