/*
 * A PlayMaker state action that sets a rich text label's ScrollPosition from an FSM Vector2.
 * OnEnter resolves the label, records the current position when resetOnExit is checked, then
 * applies the new one; with everyFrame set, OnUpdate reapplies it each frame. OnExit can restore
 * the recorded position before dropping the cache.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[Tooltip("Sets the component's ScrollPosition property")]
[ActionCategory("zz_DF GUI - Label (RichText)")]
public sealed class DFGUIRichTextLabelSetScrollPosition : FsmStateAction
{
    /// <summary>
    /// Position at entry, held as a Vector2 copy, so later scrolling does not alter it.
    /// </summary>
    private Vector2 _previousValue;
    private dfRichTextLabel cachedTarget;
    [RequiredField]
    [Tooltip("The GameObject containing the dfRichTextLabel instance")]
    [CheckForComponent(typeof(dfRichTextLabel))]
    public FsmOwnerDefault target;
    [Tooltip("If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfRichTextLabel targetComponent;
    [RequiredField]
    [Tooltip("Stores the ScrollPosition value")]
    public FsmVector2 storeScrollPosition;
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;
    [Tooltip("If checked, resets the value of ScrollPosition when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        this.target = null;
        this._previousValue = default(Vector2);
        this.storeScrollPosition = new FsmVector2();
        this.everyFrame = false;
        this.resetOnExit = false;
    }

    public override void OnEnter() {
        this.cachedTarget = this.targetComponent ??
            base.Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfRichTextLabel>();
        if (this.resetOnExit) {
            _previousValue = this.cachedTarget.ScrollPosition;
        }
        this.cachedTarget.ScrollPosition = this.storeScrollPosition.Value;
        if (!this.everyFrame) { base.Finish(); }
    }

    public override void OnUpdate() {
        // Per-frame writes override any scrolling of the label while the state is active.
        if (this.everyFrame) { this.cachedTarget.ScrollPosition = this.storeScrollPosition.Value; }
    }
    public override void OnExit()
    {
        if (this.resetOnExit) {
            this.cachedTarget.ScrollPosition = this._previousValue;
        }
        this._previousValue = default(Vector2);
        this.cachedTarget = null;
    }
}
