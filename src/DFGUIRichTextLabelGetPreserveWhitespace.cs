/*
 * A PlayMaker state action that reads a rich text label's PreserveWhitespace flag into an FSM bool
 * variable. One read happens on entering the state; with everyFrame checked the action stays
 * active and refreshes the variable on each update. OnEnter fills cachedTarget, which OnUpdate
 * reads and OnExit clears.
 */
using HutongGames.PlayMaker;

[Tooltip("Gets the component's PreserveWhitespace property")]
[ActionCategory("zz_DF GUI - Label (RichText)")]
public sealed class DFGUIRichTextLabelGetPreserveWhitespace : FsmStateAction
{
    private dfRichTextLabel cachedTarget;
    [Tooltip("The GameObject containing the dfRichTextLabel instance")]
    [CheckForComponent(typeof(dfRichTextLabel))]
    [RequiredField]
    public FsmOwnerDefault target;
    [Tooltip("If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfRichTextLabel targetComponent;
    [RequiredField]
    [Tooltip("Stores the PreserveWhitespace value")]
    [UIHint(UIHint.Variable)]
    public FsmBool storePreserveWhitespace;
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        this.target = null;
        // Reset replaces the output with a new FsmBool, so the field no longer refers to any
        // variable chosen earlier.
        this.storePreserveWhitespace = new FsmBool();
        this.everyFrame = false;
    }

    public override void OnEnter() {
        this.cachedTarget = this.targetComponent ??
            base.Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfRichTextLabel>();
        this.storePreserveWhitespace.Value = this.cachedTarget.PreserveWhitespace;
        if (!this.everyFrame) { base.Finish(); }
    }

    public override void OnUpdate() {
        // Polling keeps the bool current if the label's flag is changed elsewhere while this state
        // runs.
        if (this.everyFrame) { this.storePreserveWhitespace.Value = this.cachedTarget.PreserveWhitespace; }
    }
    public override void OnExit()
    {
        this.cachedTarget = null;
    }
}
