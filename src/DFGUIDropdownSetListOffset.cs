/*
 * Pushes a Vector2 FSM variable into a dfDropdown's ListOffset on state entry and, if everyFrame
 * is set, on each update. With resetOnExit checked, OnEnter saves the offset the component had
 * before the first write, and OnExit puts it back before clearing the saved value and the cached
 * component. The alias keeps Tooltip pointing at PlayMaker's attribute even though UnityEngine is
 * also imported.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[Tooltip("Sets the component's ListOffset property")]
[ActionCategory("zz_DF GUI - Dropdown")]
public sealed class DFGUIDropdownSetListOffset : FsmStateAction
{
    private Vector2 _previousValue;

    private dfDropdown cachedTarget;

    [CheckForComponent(typeof(dfDropdown))]
    [Tooltip("The GameObject containing the dfDropdown instance")]
    [RequiredField]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfDropdown component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfDropdown targetComponent;

    /// <summary>
    /// This variable supplies the value written to ListOffset; the action never reads ListOffset
    /// back into it.
    /// </summary>
    [RequiredField]
    [Tooltip("Stores the ListOffset value")]
    public FsmVector2 storeListOffset;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of ListOffset when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        _previousValue = default(Vector2);
        storeListOffset = new FsmVector2();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = (targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfDropdown>());
        // This read must happen before the write below. For example, if the offset is (0,4) and
        // the variable holds (0,10), the saved (0,4) is restored on exit.
        if (resetOnExit)
        {
            _previousValue = cachedTarget.ListOffset;
        }
        cachedTarget.ListOffset = storeListOffset.Value;
        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            cachedTarget.ListOffset = storeListOffset.Value;
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            cachedTarget.ListOffset = _previousValue;
        }
        // Resets the saved value to (0,0) after any restore, ready for the next entry.
        _previousValue = default(Vector2);
        cachedTarget = null;
    }
}
