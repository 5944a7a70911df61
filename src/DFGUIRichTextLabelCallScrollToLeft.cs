/*
 * A PlayMaker state action that scrolls a rich text label fully to the left on entering its state,
 * repeating once per frame while the state stays active if everyFrame is set. The label is found
 * once in OnEnter and kept in cachedTarget until OnExit.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Label (RichText)")]
public sealed class DFGUIRichTextLabelCallScrollToLeft : FsmStateAction
{
    private dfRichTextLabel cachedTarget;
    [CheckForComponent(typeof(dfRichTextLabel))]
    [Tooltip("The GameObject containing the dfRichTextLabel component")]
    [RequiredField]
    public FsmOwnerDefault target;
    [Tooltip("If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfRichTextLabel targetComponent;
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        this.target = null;
        this.everyFrame = false;
    }

    public override void OnEnter() {
        this.cachedTarget = this.targetComponent ??
            base.Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfRichTextLabel>();
        this.cachedTarget.ScrollToLeft();
        // Without everyFrame the action finishes right after the single scroll, and OnUpdate's own
        // check also skips repeats.
        if (!this.everyFrame) { base.Finish(); }
    }

    public override void OnUpdate() {
        if (this.everyFrame) { this.cachedTarget.ScrollToLeft(); }
    }

    public override void OnExit()
    {
        this.cachedTarget = null;
    }
}
