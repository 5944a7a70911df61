    /*
     * Reads a dfScrollPanel's ScrollWheelAmount into a PlayMaker int variable. OnEnter finds the
     * panel, caches it and copies the value once. With everyFrame set, OnUpdate copies it again
     * every frame, so the variable tracks later changes on the panel until the state exits and the
     * cache is cleared.
     */
    #region Using Directives

    using System;

    using HutongGames.PlayMaker;

    #endregion

[ActionCategory("zz_DF GUI - Container"), Tooltip("Gets the component's ScrollWheelAmount property")]
public sealed class DFGUIScrollPanelGetScrollWheelAmount : FsmStateAction {
    #region Action parameters

    [CheckForComponent(typeof(dfScrollPanel)), RequiredField, Tooltip("The GameObject containing the dfScrollPanel instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfScrollPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfScrollPanel targetComponent;

    /// <summary>
    /// UIHint.Variable makes the editor offer FSM variables here, because the action writes into
    /// this field rather than reading from it.
    /// </summary>
    [RequiredField, UIHint(UIHint.Variable), Tooltip("Stores the ScrollWheelAmount value")]
    public FsmInt storeScrollWheelAmount;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    #endregion

    #region Action state and logic

    private dfScrollPanel cachedTarget;

    public override void Reset() {
        cachedTarget = null;
        target = null;
        // A fresh FsmInt keeps the field non-null after Reset, so the writes to its Value have an
        // object to land in.
        storeScrollWheelAmount = new FsmInt();
        everyFrame = false;
    }

    public override void OnEnter() {

        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfScrollPanel>();

        storeScrollWheelAmount.Value = cachedTarget.ScrollWheelAmount;

        if (!everyFrame) {
            Finish();
        }

    }

    public override void OnUpdate() {

        if (everyFrame) {
            storeScrollWheelAmount.Value = cachedTarget.ScrollWheelAmount;
        }

    }

    // Called when the state is exited
    public override void OnExit() {
        cachedTarget = null;
    }

    #endregion

}
