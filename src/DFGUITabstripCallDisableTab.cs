/*
 * Calls DisableTab on a dfTabstrip with an index taken from an FSM int, once on state entry or
 * again on each frame while everyFrame is set. The component is resolved and cached in OnEnter,
 * reused by OnUpdate, and dropped in OnExit.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;


[ActionCategory("zz_DF GUI - Container")]
public sealed class DFGUITabstripCallDisableTab : FsmStateAction
{
    private dfTabstrip cachedTarget;
    
	[RequiredField]
    [CheckForComponent(typeof(dfTabstrip))]
    [Tooltip("The GameObject containing the dfTabstrip component")]
    public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfTabstrip component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTabstrip targetComponent;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    /// <summary>
    /// Tab index passed unchanged to DisableTab; this action does no range check of its own.
    /// </summary>
    [RequiredField]
    public FsmInt _index;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        everyFrame = false;
		
        _index = null;
    }

    public override void OnEnter()
    {
		// An assigned targetComponent overrides the lookup on the owner-default GameObject.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabstrip>();
		cachedTarget.DisableTab( _index.Value );
		
        if (!everyFrame)
        {
            Finish();
        }
    }
	
	public override void OnUpdate()
    {
        if(everyFrame)
        {
            // _index.Value is read on each call, so a bound variable changed elsewhere takes
            // effect on the next frame.
            cachedTarget.DisableTab( _index.Value );
        }
    }

	public override void OnExit()
    {
        cachedTarget = null;
    }
}
