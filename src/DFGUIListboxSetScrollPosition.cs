/*
 * Sets a dfListbox's ScrollPosition from a PlayMaker float on state entry and reapplies it on each
 * update while everyFrame is set. With resetOnExit, the list scrolls back to its earlier position
 * when the state exits.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Sets the component's ScrollPosition property")]
public sealed class DFGUIListboxSetScrollPosition : FsmStateAction
{
    /// <summary>
    /// Scroll position read before the write in OnEnter; captured only when resetOnExit is on.
    /// </summary>
    private float _previousValue;
    private dfListbox cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfListbox))]
    [Tooltip("The GameObject containing the dfListbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfListbox targetComponent;

    [RequiredField]
    [Tooltip("Stores the ScrollPosition value")]
    public FsmFloat storeScrollPosition;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of ScrollPosition when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        _previousValue = 0f;
        storeScrollPosition = new FsmFloat();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfListbox>();

        // Read first, so a list at 40 that this action scrolls to 100 returns to 40 on exit.
        if (resetOnExit)
            _previousValue = cachedTarget.ScrollPosition;

        cachedTarget.ScrollPosition = storeScrollPosition.Value;

        if (!everyFrame)
            Finish();
    }

    public override void OnUpdate()
    {
        // Reapplied every frame, so scrolling by other means is overwritten while the state is
        // active.
        if (everyFrame)
            cachedTarget.ScrollPosition = storeScrollPosition.Value;
    }

    public override void OnExit()
    {
        if (resetOnExit)
            cachedTarget.ScrollPosition = _previousValue;
        // Zeroed after the restore so no saved position carries into the next entry.
        _previousValue = 0f;

        cachedTarget = null;
    }
}
