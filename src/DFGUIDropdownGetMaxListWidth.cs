/*
 * Reads a dfDropdown's MaxListWidth into an int FSM variable when the state starts and, with
 * everyFrame checked, again on each update. OnEnter finds and caches the component for OnUpdate to
 * use, and OnExit releases it so each new entry looks it up afresh.
 */
using HutongGames.PlayMaker;

[Tooltip("Gets the component's MaxListWidth property")]
[ActionCategory("zz_DF GUI - Dropdown")]
public sealed class DFGUIDropdownGetMaxListWidth : FsmStateAction
{
    private dfDropdown cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfDropdown))]
    [Tooltip("The GameObject containing the dfDropdown instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfDropdown targetComponent;

    [Tooltip("Stores the MaxListWidth value")]
    [RequiredField]
    [UIHint(UIHint.Variable)]
    public FsmInt storeMaxListWidth;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeMaxListWidth = new FsmInt();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // An assigned targetComponent is used first, which lets one of several dfDropdowns on the
        // same object be chosen.
        cachedTarget = (targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>());
        storeMaxListWidth.Value = cachedTarget.MaxListWidth;
        // Without everyFrame the value is read once and the action finishes immediately.
        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            storeMaxListWidth.Value = cachedTarget.MaxListWidth;
        }
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }
}
