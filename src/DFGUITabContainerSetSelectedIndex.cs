/*
 * Pushes an FSM int into a dfTabContainer's SelectedIndex, either once on state entry or on every
 * frame. It can also restore the index the container had before entry. OnEnter caches the
 * component and, with resetOnExit, saves the current index before overwriting it, and OnExit
 * writes that saved index back and then clears the cache.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;


[Tooltip("Sets the component's SelectedIndex property")]
[ActionCategory("zz_DF GUI - Container")]
public sealed class DFGUITabContainerSetSelectedIndex : FsmStateAction
{
    private dfTabContainer cachedTarget;
       
    /// <summary>
    /// Index recorded on entry for restoring on exit; it stays 0 unless resetOnExit is set.
    /// </summary>
    private int _previousValue;

    [CheckForComponent(typeof(dfTabContainer))]
    [Tooltip("The GameObject containing the dfTabContainer instance")]
    [RequiredField]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfTabContainer component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTabContainer targetComponent;
 
    
    /// <summary>
    /// This is read, not stored: its Value becomes the container's SelectedIndex.
    /// </summary>
    [Tooltip("Stores the SelectedIndex value")]
    [RequiredField]
    public FsmInt storeSelectedIndex;
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;
    [Tooltip("If checked, resets the value of SelectedIndex when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        _previousValue = 0;
        storeSelectedIndex = new FsmInt();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {        
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabContainer>();

        // The snapshot has to come before the assignment below, or the restore would write back
        // the new index.
        if(resetOnExit)
        {
            _previousValue = cachedTarget.SelectedIndex;
        }

        cachedTarget.SelectedIndex = storeSelectedIndex.Value;

        if (!everyFrame)
        {
            Finish();
        }
    }
    
    public override void OnUpdate()
    {
        if(everyFrame)
        {
            cachedTarget.SelectedIndex = storeSelectedIndex.Value;

        }
    }

	public override void OnExit()
    {
        // Example: the index is 1 on entry and the field holds 3, so the container shows 3 while
        // the state is active and returns to 1 on exit.
        if(resetOnExit)
        {
            cachedTarget.SelectedIndex = _previousValue;
        }
        
        _previousValue = 0;
        cachedTarget = null;
    }
}
