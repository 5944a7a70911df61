/*
 * A PlayMaker state action that sets a rich text label's UseScrollMomentum flag from an FSM bool.
 * On entering the state it resolves the label, keeps the current flag if resetOnExit is checked,
 * and writes the new one; with everyFrame it rewrites it every update. OnExit optionally writes
 * the kept flag back and clears the cache.
 */
using HutongGames.PlayMaker;

[Tooltip("Sets the component's UseScrollMomentum property")]
[ActionCategory("zz_DF GUI - Label (RichText)")]
public sealed class DFGUIRichTextLabelSetUseScrollMomentum : FsmStateAction
{
    /// <summary>
    /// Flag seen on entry, used only by the restore in OnExit.
    /// </summary>
    private bool _previousValue;
    private dfRichTextLabel cachedTarget;
    [RequiredField]
    [Tooltip("The GameObject containing the dfRichTextLabel instance")]
    [CheckForComponent(typeof(dfRichTextLabel))]
    public FsmOwnerDefault target;
    [Tooltip("If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfRichTextLabel targetComponent;
    [Tooltip("Stores the UseScrollMomentum value")]
    [RequiredField]
    public FsmBool storeUseScrollMomentum;
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;
    [Tooltip("If checked, resets the value of UseScrollMomentum when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        this.target = null;
        this._previousValue = false;
        this.storeUseScrollMomentum = new FsmBool();
        this.everyFrame = false;
        this.resetOnExit = false;
    }

    public override void OnEnter() {
        this.cachedTarget = this.targetComponent ??
            base.Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfRichTextLabel>();
        if (this.resetOnExit) {
            // Must be read before the assignment below, or the restore would write back the new
            // value instead of the old one.
            _previousValue = this.cachedTarget.UseScrollMomentum;
        }
        this.cachedTarget.UseScrollMomentum = this.storeUseScrollMomentum.Value;
        if (!this.everyFrame) { base.Finish(); }
    }

    public override void OnUpdate() {
        if (this.everyFrame) { this.cachedTarget.UseScrollMomentum = this.storeUseScrollMomentum.Value; }
    }
    public override void OnExit()
    {
        if (this.resetOnExit) {
            this.cachedTarget.UseScrollMomentum = this._previousValue;
        }
        this._previousValue = false;
        this.cachedTarget = null;
    }
}
