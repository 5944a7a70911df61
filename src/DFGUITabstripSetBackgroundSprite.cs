/*
 * Writes an FSM string into a dfTabstrip's BackgroundSprite, either once when the state is entered
 * or on each frame. It can put the previous sprite back on exit. OnEnter caches the component,
 * saves the current sprite when resetOnExit is set, and assigns the new one. OnExit restores the
 * saved sprite and then clears the cache.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;


[Tooltip("Sets the component's BackgroundSprite property")]
[ActionCategory("zz_DF GUI - Container")]
public sealed class DFGUITabstripSetBackgroundSprite : FsmStateAction
{
    private dfTabstrip cachedTarget;
       
    /// <summary>
    /// Sprite name captured on entry; it stays null unless resetOnExit is set.
    /// </summary>
    private string _previousValue;

    [RequiredField]
    [CheckForComponent(typeof(dfTabstrip))]
    [Tooltip("The GameObject containing the dfTabstrip instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfTabstrip component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTabstrip targetComponent;
 
    
    /// <summary>
    /// This is read, not stored: its Value becomes the tabstrip's BackgroundSprite.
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
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabstrip>();

        // The snapshot must precede the assignment, or the restore would reapply the new sprite.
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
            cachedTarget.BackgroundSprite = storeBackgroundSprite.Value;

        }
    }

	public override void OnExit()
    {
        // Example: "a" on entry and "b" in the field, so the tabstrip shows "b" while the state is
        // active and "a" after it exits.
        if(resetOnExit)
        {
            cachedTarget.BackgroundSprite = _previousValue;
        }
        
        _previousValue = null;
        cachedTarget = null;
    }
}
