/*
 * Copies a dfDropdown's ListOffset into a Vector2 FSM variable when the state is entered and, if
 * everyFrame is set, again on each update. OnEnter finds and caches the component that OnUpdate
 * then reads, and OnExit drops it so the next entry looks it up again.
 */
using HutongGames.PlayMaker;

[Tooltip("Gets the component's ListOffset property")]
[ActionCategory("zz_DF GUI - Dropdown")]
public sealed class DFGUIDropdownGetListOffset : FsmStateAction
{
    private dfDropdown cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfDropdown))]
    [Tooltip("The GameObject containing the dfDropdown instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfDropdown targetComponent;

    [Tooltip("Stores the ListOffset value")]
    [RequiredField]
    [UIHint(UIHint.Variable)]
    public FsmVector2 storeListOffset;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeListOffset = new FsmVector2();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // A dfDropdown dragged into targetComponent is used first; otherwise the one found on the
        // owner-default GameObject is used.
        cachedTarget = (targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>());
        storeListOffset.Value = cachedTarget.ListOffset;
        // With everyFrame off, the single read above is the whole job, so the action finishes
        // straight away.
        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            storeListOffset.Value = cachedTarget.ListOffset;
        }
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }
}
