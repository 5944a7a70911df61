/*
 * Reads a dfTabstrip's AllowKeyboardNavigation flag into an FSM bool, once on entry or on every
 * frame while the state stays active. OnEnter resolves the component and caches it for OnUpdate,
 * and OnExit releases it, so the lookup is done once per state entry.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;


[Tooltip("Gets the component's AllowKeyboardNavigation property")]
[ActionCategory("zz_DF GUI - Container")]
public sealed class DFGUITabstripGetAllowKeyboardNavigation : FsmStateAction
{
    private dfTabstrip cachedTarget;

    [CheckForComponent(typeof(dfTabstrip))]
    [Tooltip("The GameObject containing the dfTabstrip instance")]
    [RequiredField]
    public FsmOwnerDefault target;
		
    [Tooltip("If there is more than one dfTabstrip component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTabstrip targetComponent;
 
    
    /// <summary>
    /// Bound FSM bool that receives the flag; Reset gives it a fresh, unbound FsmBool.
    /// </summary>
    [RequiredField]
    [UIHint(UIHint.Variable)]
    [Tooltip("Stores the AllowKeyboardNavigation value")]
    public FsmBool storeAllowKeyboardNavigation;
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeAllowKeyboardNavigation = new FsmBool();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // The inspector's targetComponent wins over the component found on the owner-default
        // GameObject.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabstrip>();
        
        storeAllowKeyboardNavigation.Value = cachedTarget.AllowKeyboardNavigation;

        // A one-shot read finishes here, so OnUpdate never runs. With everyFrame set, the flag is
        // re-read on each frame.
        if (!everyFrame)
        {
            Finish();
        }
    }
    
    public override void OnUpdate()
    {
        if(everyFrame)
        {
            storeAllowKeyboardNavigation.Value = cachedTarget.AllowKeyboardNavigation;

        }
    }

	public override void OnExit()
    {
        cachedTarget = null;
    }
}
