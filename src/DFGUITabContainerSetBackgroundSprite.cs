/*
 * Writes an FSM string into a dfTabContainer's BackgroundSprite, either once on entry or every
 * frame, and can put the earlier sprite back when the state exits. OnEnter resolves and caches the
 * component, records its current value if asked, and then writes the new one. OnExit restores that
 * record and clears both private fields.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;


[Tooltip("Sets the component's BackgroundSprite property")]
[ActionCategory("zz_DF GUI - Container")]
public sealed class DFGUITabContainerSetBackgroundSprite : FsmStateAction
{
    private dfTabContainer cachedTarget;
       
    /// <summary>
    /// The sprite name seen on entry, captured only when resetOnExit is set.
    /// </summary>
    private string _previousValue;

    [Tooltip("The GameObject containing the dfTabContainer instance")]
    [CheckForComponent(typeof(dfTabContainer))]
    [RequiredField]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfTabContainer component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTabContainer targetComponent;
 
    
    /// <summary>
    /// Despite its name, this field is the input: its Value is written onto the component and never
    /// filled from it.
    /// </summary>
    [Tooltip("Stores the BackgroundSprite value")]
    [RequiredField]
    public FsmString storeBackgroundSprite;
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;
    [Tooltip("If checked, resets the value of BackgroundSprite when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        _previousValue = null;
        storeBackgroundSprite = new FsmString();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {        
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabContainer>();

        // The old value must be captured before the write below. Reading it afterwards would
        // record the new sprite, so the restore would change nothing.
        if(resetOnExit)
        {
            _previousValue = cachedTarget.BackgroundSprite;
        }

        cachedTarget.BackgroundSprite = storeBackgroundSprite.Value;

        if (!everyFrame)
        {
            Finish();
        }
    }
    
    public override void OnUpdate()
    {
        if(everyFrame)
        {
            // Re-reading storeBackgroundSprite.Value on every frame lets changes to a bound
            // variable reach the component while the state runs.
            cachedTarget.BackgroundSprite = storeBackgroundSprite.Value;

        }
    }

	public override void OnExit()
    {
        // Example: with sprite "a" on entry and "b" in the field, the component shows "b" while
        // the state is active and "a" again after it exits.
        if(resetOnExit)
        {
            cachedTarget.BackgroundSprite = _previousValue;
        }
        
        _previousValue = null;
        cachedTarget = null;
    }
}
