/*
 * Sets a dfTabstrip's AllowKeyboardNavigation flag from an FSM bool, either once on state entry or
 * on every frame. It can also restore the flag the tabstrip had before entry when the state exits.
 * OnEnter resolves and caches the component, records the old flag if resetOnExit is set, and then
 * writes. OnExit restores the flag and clears both private fields.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;


[Tooltip("Sets the component's AllowKeyboardNavigation property")]
[ActionCategory("zz_DF GUI - Container")]
public sealed class DFGUITabstripSetAllowKeyboardNavigation : FsmStateAction
{
    private dfTabstrip cachedTarget;
       
    /// <summary>
    /// Flag recorded on entry, used only when resetOnExit is set.
    /// </summary>
    private bool _previousValue;

    [RequiredField]
    [CheckForComponent(typeof(dfTabstrip))]
    [Tooltip("The GameObject containing the dfTabstrip instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfTabstrip component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTabstrip targetComponent;
 
    
    /// <summary>
    /// Despite its name, this is the source: its Value is assigned to the tabstrip.
    /// </summary>
    [Tooltip("Stores the AllowKeyboardNavigation value")]
    [RequiredField]
    public FsmBool storeAllowKeyboardNavigation;
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;
    [Tooltip("If checked, resets the value of AllowKeyboardNavigation when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        _previousValue = false;
        storeAllowKeyboardNavigation = new FsmBool();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {        
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabstrip>();

        // The current flag must be captured before the assignment below, or the restore would
        // write back the new value.
        if(resetOnExit)
        {
            _previousValue = cachedTarget.AllowKeyboardNavigation;
        }

        cachedTarget.AllowKeyboardNavigation = storeAllowKeyboardNavigation.Value;

        if (!everyFrame)
        {
            Finish();
        }
    }
    
    public override void OnUpdate()
    {
        if(everyFrame)
        {
            // Reading the bool on every frame lets a bound variable toggle navigation while the
            // state runs.
            cachedTarget.AllowKeyboardNavigation = storeAllowKeyboardNavigation.Value;

        }
    }

	public override void OnExit()
    {
        // Example: the flag is true on entry and the field is false, so keyboard navigation is off
        // while the state is active and on again after it exits.
        if(resetOnExit)
        {
            cachedTarget.AllowKeyboardNavigation = _previousValue;
        }
        
        _previousValue = false;
        cachedTarget = null;
    }
}
