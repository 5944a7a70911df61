/*
 * Stores a dfDropdown's OpenOnMouseDown flag in a bool FSM variable on state entry and, if
 * everyFrame is set, refreshes it on each update. The component is looked up once in OnEnter and
 * cached so OnUpdate can read it cheaply, and OnExit clears it so the next entry looks it up
 * again.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Dropdown")]
[Tooltip("Gets the component's OpenOnMouseDown property")]
public sealed class DFGUIDropdownGetOpenOnMouseDown : FsmStateAction
{
    private dfDropdown cachedTarget;

    [CheckForComponent(typeof(dfDropdown))]
    [RequiredField]
    [Tooltip("The GameObject containing the dfDropdown instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfDropdown targetComponent;

    [UIHint(UIHint.Variable)]
    [RequiredField]
    [Tooltip("Stores the OpenOnMouseDown value")]
    public FsmBool storeOpenOnMouseDown;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeOpenOnMouseDown = new FsmBool();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // The dragged-in targetComponent is used first; otherwise the dfDropdown on the
        // owner-default GameObject is used.
        cachedTarget = (targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>());
        storeOpenOnMouseDown.Value = cachedTarget.OpenOnMouseDown;
        // When everyFrame is off, one read is enough and the action finishes at once.
        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            storeOpenOnMouseDown.Value = cachedTarget.OpenOnMouseDown;
        }
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }
}
