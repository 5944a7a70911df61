/*
 * Reads a dfTabContainer's SelectedIndex into an FSM int variable, once on state entry or again
 * each frame while everyFrame is set. The component found in OnEnter is cached for OnUpdate and
 * released in OnExit, so the per-frame reads never repeat the lookup.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;


[Tooltip("Gets the component's SelectedIndex property")]
[ActionCategory("zz_DF GUI - Container")]
public sealed class DFGUITabContainerGetSelectedIndex : FsmStateAction
{
    private dfTabContainer cachedTarget;

    [CheckForComponent(typeof(dfTabContainer))]
    [Tooltip("The GameObject containing the dfTabContainer instance")]
    [RequiredField]
    public FsmOwnerDefault target;
		
    [Tooltip("If there is more than one dfTabContainer component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTabContainer targetComponent;
 
    
    /// <summary>
    /// Must be bound to an FSM variable, so the read index can be seen by other actions and states.
    /// </summary>
    [UIHint(UIHint.Variable)]
    [Tooltip("Stores the SelectedIndex value")]
    [RequiredField]
    public FsmInt storeSelectedIndex;
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeSelectedIndex = new FsmInt();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // A component dragged into targetComponent takes precedence over the one found on the
        // target GameObject. This lets an object with several tab containers pick a specific one.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabContainer>();
        
        storeSelectedIndex.Value = cachedTarget.SelectedIndex;

        // Without everyFrame the single read above is the only one, because the action is finished
        // at once.
        if (!everyFrame)
        {
            Finish();
        }
    }
    
    public override void OnUpdate()
    {
        if(everyFrame)
        {
            storeSelectedIndex.Value = cachedTarget.SelectedIndex;

        }
    }

	public override void OnExit()
    {
        cachedTarget = null;
    }
}
