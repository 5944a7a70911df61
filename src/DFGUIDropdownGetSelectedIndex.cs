/*
 * Reads a dfDropdown's SelectedIndex into an int FSM variable on state entry and, when everyFrame
 * is set, on each update after that, so the variable tracks the current selection. OnEnter caches
 * the component for OnUpdate, and OnExit clears the cache.
 */
using HutongGames.PlayMaker;

[Tooltip("Gets the component's SelectedIndex property")]
[ActionCategory("zz_DF GUI - Dropdown")]
public sealed class DFGUIDropdownGetSelectedIndex : FsmStateAction
{
    private dfDropdown cachedTarget;

    [Tooltip("The GameObject containing the dfDropdown instance")]
    [CheckForComponent(typeof(dfDropdown))]
    [RequiredField]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfDropdown targetComponent;

    [RequiredField]
    [UIHint(UIHint.Variable)]
    [Tooltip("Stores the SelectedIndex value")]
    public FsmInt storeSelectedIndex;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeSelectedIndex = new FsmInt();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // Uses targetComponent when one is assigned; otherwise it takes the dfDropdown on the
        // owner-default GameObject.
        cachedTarget = (targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>());
        storeSelectedIndex.Value = cachedTarget.SelectedIndex;
        // With everyFrame off, the value copied above stays fixed until the state is entered
        // again.
        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            storeSelectedIndex.Value = cachedTarget.SelectedIndex;
        }
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }
}
