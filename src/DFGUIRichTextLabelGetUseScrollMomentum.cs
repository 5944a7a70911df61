/*
 * A PlayMaker state action that reads a rich text label's UseScrollMomentum flag into an FSM bool
 * variable. It takes one reading on entering the state; with everyFrame checked it stays active
 * and takes another on each update. cachedTarget is set in OnEnter, read by OnUpdate and cleared
 * in OnExit.
 */
using HutongGames.PlayMaker;

[Tooltip("Gets the component's UseScrollMomentum property")]
[ActionCategory("zz_DF GUI - Label (RichText)")]
public sealed class DFGUIRichTextLabelGetUseScrollMomentum : FsmStateAction
{
    private dfRichTextLabel cachedTarget;
    [CheckForComponent(typeof(dfRichTextLabel))]
    [Tooltip("The GameObject containing the dfRichTextLabel instance")]
    [RequiredField]
    public FsmOwnerDefault target;
    [Tooltip("If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfRichTextLabel targetComponent;
    [Tooltip("Stores the UseScrollMomentum value")]
    [RequiredField]
    [UIHint(UIHint.Variable)]
    public FsmBool storeUseScrollMomentum;
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        this.target = null;
        this.storeUseScrollMomentum = new FsmBool();
        this.everyFrame = false;
    }

    public override void OnEnter() {
        // An assigned targetComponent takes priority, which picks one label when the GameObject
        // carries several; otherwise GetComponent returns the first one found.
        this.cachedTarget = this.targetComponent ??
            base.Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfRichTextLabel>();
        this.storeUseScrollMomentum.Value = this.cachedTarget.UseScrollMomentum;
        if (!this.everyFrame) { base.Finish(); }
    }

    public override void OnUpdate() {
        if (this.everyFrame) { this.storeUseScrollMomentum.Value = this.cachedTarget.UseScrollMomentum; }
    }
    public override void OnExit()
    {
        this.cachedTarget = null;
    }
}
