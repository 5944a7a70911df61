/*
 * Reads a dfTabstrip's SelectedIndex into an FSM int, once when the state is entered or on every
 * frame while it is active. The component is resolved once in OnEnter, read through the cache in
 * OnUpdate, and released in OnExit.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;


[Tooltip("Gets the component's SelectedIndex property")]
[ActionCategory("zz_DF GUI - Container")]
public sealed class DFGUITabstripGetSelectedIndex : FsmStateAction
{
    private dfTabstrip cachedTarget;

    [CheckForComponent(typeof(dfTabstrip))]
    [Tooltip("The GameObject containing the dfTabstrip instance")]
    [RequiredField]
    public FsmOwnerDefault target;
		
    [Tooltip("If there is more than one dfTabstrip component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTabstrip targetComponent;
 
    
    /// <summary>
    /// FSM int variable that receives the selected tab index.
    /// </summary>
    [RequiredField]
    [UIHint(UIHint.Variable)]
    [Tooltip("Stores the SelectedIndex value")]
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
        // An explicit targetComponent takes priority over the lookup on the target GameObject.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabstrip>();
        
        storeSelectedIndex.Value = cachedTarget.SelectedIndex;

        // Without everyFrame the action is finished at once, so the stored index is a snapshot
        // from entry.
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
