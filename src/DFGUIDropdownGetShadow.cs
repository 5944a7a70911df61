/*
 * Reads a dfDropdown's Shadow flag into a bool FSM variable on state entry and, with everyFrame
 * checked, on each update too. OnEnter finds and caches the component for OnUpdate, and OnExit
 * clears the cache so each entry looks it up again.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Dropdown")]
[Tooltip("Gets the component's Shadow property")]
public sealed class DFGUIDropdownGetShadow : FsmStateAction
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
    [Tooltip("Stores the Shadow value")]
    public FsmBool storeShadow;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeShadow = new FsmBool();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // targetComponent is used first; otherwise the dfDropdown on the owner-default GameObject
        // is used.
        cachedTarget = (targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>());
        storeShadow.Value = cachedTarget.Shadow;
        // With everyFrame off, the one read above is all the action does.
        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            storeShadow.Value = cachedTarget.Shadow;
        }
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }
}
