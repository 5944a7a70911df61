/*
 * A PlayMaker state action that writes an FSM integer into a rich text label's LineHeight. OnEnter
 * finds the label, optionally saves its current line height, and applies the new one; with
 * everyFrame set OnUpdate reapplies it each frame. If resetOnExit is checked, OnExit puts the
 * saved height back before the cached label is dropped.
 */
using HutongGames.PlayMaker;

[Tooltip("Sets the component's LineHeight property")]
[ActionCategory("zz_DF GUI - Label (RichText)")]
public sealed class DFGUIRichTextLabelSetLineHeight : FsmStateAction
{
    /// <summary>
    /// Line height seen on entry, kept only when resetOnExit is set.
    /// </summary>
    private int _previousValue;
    private dfRichTextLabel cachedTarget;
    [RequiredField]
    [Tooltip("The GameObject containing the dfRichTextLabel instance")]
    [CheckForComponent(typeof(dfRichTextLabel))]
    public FsmOwnerDefault target;
    [Tooltip("If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfRichTextLabel targetComponent;
    [RequiredField]
    [Tooltip("Stores the LineHeight value")]
    public FsmInt storeLineHeight;
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;
    [Tooltip("If checked, resets the value of LineHeight when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        this.target = null;
        this._previousValue = 0;
        this.storeLineHeight = new FsmInt();
        this.everyFrame = false;
        this.resetOnExit = false;
    }

    public override void OnEnter() {
        this.cachedTarget = this.targetComponent ??
            base.Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfRichTextLabel>();
        if (this.resetOnExit) {
            // Saved before the write below; for example a label at 20 that this state sets to 30
            // returns to 20 when the state exits.
            _previousValue = this.cachedTarget.LineHeight;
        }
        this.cachedTarget.LineHeight = this.storeLineHeight.Value;
        if (!this.everyFrame) { base.Finish(); }
    }

    public override void OnUpdate() {
        if (this.everyFrame) { this.cachedTarget.LineHeight = this.storeLineHeight.Value; }
    }
    public override void OnExit()
    {
        if (this.resetOnExit) {
            this.cachedTarget.LineHeight = this._previousValue;
        }
        this._previousValue = 0;
        this.cachedTarget = null;
    }
}
