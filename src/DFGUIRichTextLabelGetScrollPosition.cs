/*
 * A PlayMaker state action that copies a rich text label's ScrollPosition into an FSM Vector2
 * variable. It reads once when the state is entered, then either finishes or, with everyFrame set,
 * rereads on each update so the variable follows scrolling. The label is located in OnEnter and
 * cached until OnExit.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[Tooltip("Gets the component's ScrollPosition property")]
[ActionCategory("zz_DF GUI - Label (RichText)")]
public sealed class DFGUIRichTextLabelGetScrollPosition : FsmStateAction
{
    private dfRichTextLabel cachedTarget;
    [RequiredField]
    [CheckForComponent(typeof(dfRichTextLabel))]
    [Tooltip("The GameObject containing the dfRichTextLabel instance")]
    public FsmOwnerDefault target;
    [Tooltip("If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfRichTextLabel targetComponent;
    [RequiredField]
    [Tooltip("Stores the ScrollPosition value")]
    [UIHint(UIHint.Variable)]
    public FsmVector2 storeScrollPosition;
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        this.target = null;
        this.storeScrollPosition = new FsmVector2();
        this.everyFrame = false;
    }

    public override void OnEnter() {
        this.cachedTarget = this.targetComponent ??
            base.Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfRichTextLabel>();
        // Vector2 is a value type, so the variable holds a snapshot rather than a live link to the
        // label.
        this.storeScrollPosition.Value = this.cachedTarget.ScrollPosition;
        if (!this.everyFrame) { base.Finish(); }
    }

    public override void OnUpdate() {
        if (this.everyFrame) { this.storeScrollPosition.Value = this.cachedTarget.ScrollPosition; }
    }
    public override void OnExit()
    {
        this.cachedTarget = null;
    }
}
