/*
 * A PlayMaker state action that writes an FSM string into a rich text label's Text. OnEnter
 * resolves the label, saves its current text when resetOnExit is checked, then writes the new
 * text; everyFrame rewrites it on each update. On exit the saved text can be put back, after which
 * the saved copy and the cached label are cleared.
 */
using HutongGames.PlayMaker;

[Tooltip("Sets the component's Text property")]
[ActionCategory("zz_DF GUI - Label (RichText)")]
public sealed class DFGUIRichTextLabelSetText : FsmStateAction
{
    /// <summary>
    /// Text seen on entry; it stays null unless resetOnExit is set.
    /// </summary>
    private string _previousValue;
    private dfRichTextLabel cachedTarget;
    [Tooltip("The GameObject containing the dfRichTextLabel instance")]
    [CheckForComponent(typeof(dfRichTextLabel))]
    [RequiredField]
    public FsmOwnerDefault target;
    [Tooltip("If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfRichTextLabel targetComponent;
    [RequiredField]
    [Tooltip("Stores the Text value")]
    public FsmString storeText;
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;
    [Tooltip("If checked, resets the value of Text when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        this.target = null;
        this._previousValue = null;
        this.storeText = new FsmString();
        this.everyFrame = false;
        this.resetOnExit = false;
    }

    public override void OnEnter() {
        this.cachedTarget = this.targetComponent ??
            base.Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfRichTextLabel>();
        if (this.resetOnExit) {
            _previousValue = this.cachedTarget.Text;
        }
        this.cachedTarget.Text = this.storeText.Value;
        if (!this.everyFrame) { base.Finish(); }
    }

    public override void OnUpdate() {
        // Every update assigns the text again, even when it is unchanged.
        if (this.everyFrame) { this.cachedTarget.Text = this.storeText.Value; }
    }
    public override void OnExit()
    {
        if (this.resetOnExit) {
            this.cachedTarget.Text = this._previousValue;
        }
        this._previousValue = null;
        this.cachedTarget = null;
    }
}
