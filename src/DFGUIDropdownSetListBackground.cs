/*
 * Writes a string from an FSM variable into a dfDropdown's ListBackground on state entry and, with
 * everyFrame set, again on each update. When resetOnExit is set, OnEnter saves the component's own
 * value before overwriting it, and OnExit writes that value back and then clears both the saved
 * value and the cached component.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Dropdown")]
[Tooltip("Sets the component's ListBackground property")]
public sealed class DFGUIDropdownSetListBackground : FsmStateAction
{
    private string _previousValue;

    private dfDropdown cachedTarget;

    [Tooltip("The GameObject containing the dfDropdown instance")]
    [CheckForComponent(typeof(dfDropdown))]
    [RequiredField]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfDropdown targetComponent;

    /// <summary>
    /// Despite its name, this variable is the source: its value is written into ListBackground, not
    /// read from it.
    /// </summary>
    [RequiredField]
    [Tooltip("Stores the ListBackground value")]
    public FsmString storeListBackground;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of ListBackground when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        _previousValue = null;
        storeListBackground = new FsmString();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = (targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>());
        // The old value must be captured before the assignment below. For example, if
        // ListBackground is "PanelA" and the variable holds "PanelB", the saved "PanelA" is what
        // OnExit restores.
        if (resetOnExit)
        {
            _previousValue = cachedTarget.ListBackground;
        }
        cachedTarget.ListBackground = storeListBackground.Value;
        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            cachedTarget.ListBackground = storeListBackground.Value;
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            cachedTarget.ListBackground = _previousValue;
        }
        // Cleared after any restore so nothing saved during this visit carries into the next.
        _previousValue = null;
        cachedTarget = null;
    }
}
