/*
 * A PlayMaker state action that copies a rich text label's LineHeight into an FSM integer
 * variable. It reads once on entering the state and finishes, or with everyFrame set keeps the
 * variable in step by reading again each update. The label reference is cached in OnEnter and
 * released in OnExit.
 */
using HutongGames.PlayMaker;

[Tooltip("Gets the component's LineHeight property")]
[ActionCategory("zz_DF GUI - Label (RichText)")]
public sealed class DFGUIRichTextLabelGetLineHeight : FsmStateAction
{
    private dfRichTextLabel cachedTarget;
    [Tooltip("The GameObject containing the dfRichTextLabel instance")]
    [CheckForComponent(typeof(dfRichTextLabel))]
    [RequiredField]
    public FsmOwnerDefault target;
    [Tooltip("If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfRichTextLabel targetComponent;
    [RequiredField]
    [Tooltip("Stores the LineHeight value")]
    [UIHint(UIHint.Variable)]
    public FsmInt storeLineHeight;
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        this.target = null;
        this.storeLineHeight = new FsmInt();
        this.everyFrame = false;
    }

    public override void OnEnter() {
        this.cachedTarget = this.targetComponent ??
            base.Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfRichTextLabel>();
        // Read before Finish so the variable is set even when the action ends at once.
        this.storeLineHeight.Value = this.cachedTarget.LineHeight;
        if (!this.everyFrame) { base.Finish(); }
    }

    public override void OnUpdate() {
        if (this.everyFrame) { this.storeLineHeight.Value = this.cachedTarget.LineHeight; }
    }
    public override void OnExit()
    {
        this.cachedTarget = null;
    }
}
