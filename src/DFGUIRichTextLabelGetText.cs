/*
 * A PlayMaker state action that copies a rich text label's Text into an FSM string variable. It
 * reads once on entering the state and finishes, unless everyFrame is set, in which case it
 * rereads the text on every update. The label found in OnEnter is cached and then cleared in
 * OnExit.
 */
using HutongGames.PlayMaker;

[Tooltip("Gets the component's Text property")]
[ActionCategory("zz_DF GUI - Label (RichText)")]
public sealed class DFGUIRichTextLabelGetText : FsmStateAction
{
    private dfRichTextLabel cachedTarget;
    [Tooltip("The GameObject containing the dfRichTextLabel instance")]
    [RequiredField]
    [CheckForComponent(typeof(dfRichTextLabel))]
    public FsmOwnerDefault target;
    [Tooltip("If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfRichTextLabel targetComponent;
    [RequiredField]
    [Tooltip("Stores the Text value")]
    [UIHint(UIHint.Variable)]
    public FsmString storeText;
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        this.target = null;
        this.storeText = new FsmString();
        this.everyFrame = false;
    }

    public override void OnEnter() {
        this.cachedTarget = this.targetComponent ??
            base.Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfRichTextLabel>();
        // Whatever the label holds, including null or an empty string, is stored as is.
        this.storeText.Value = this.cachedTarget.Text;
        if (!this.everyFrame) { base.Finish(); }
    }

    public override void OnUpdate() {
        if (this.everyFrame) { this.storeText.Value = this.cachedTarget.Text; }
    }
    public override void OnExit()
    {
        this.cachedTarget = null;
    }
}
