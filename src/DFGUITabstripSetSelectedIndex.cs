/*
 * Assigns an FSM int to a dfTabstrip's SelectedIndex, either once on entry or on every frame while
 * everyFrame is set. With resetOnExit, the index from before entry is saved in OnEnter and written
 * back in OnExit. The component is resolved once per entry and cached for OnUpdate and OnExit.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;


[Tooltip("Sets the component's SelectedIndex property")]
[ActionCategory("zz_DF GUI - Container")]
public sealed class DFGUITabstripSetSelectedIndex : FsmStateAction
{
    private dfTabstrip cachedTarget;
       
    /// <summary>
    /// Index saved on entry for the restore on exit; it stays 0 unless resetOnExit is set.
    /// </summary>
    private int _previousValue;

    [CheckForComponent(typeof(dfTabstrip))]
    [Tooltip("The GameObject containing the dfTabstrip instance")]
    [RequiredField]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfTabstrip component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTabstrip targetComponent;
 
    
    /// <summary>
    /// Source value: its Value is assigned to SelectedIndex, not filled from it.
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
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabstrip>();

        // The current index has to be read before it is overwritten below.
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
        // Example: the tabstrip is on tab 2 on entry and the field holds 0, so tab 0 is selected
        // while the state is active and tab 2 again after it exits.
        if(resetOnExit)
        {
            cachedTarget.SelectedIndex = _previousValue;
        }
        
        _previousValue = 0;
        cachedTarget = null;
    }
}
