/*
 * Copies a dfTabstrip's BackgroundSprite name into an FSM string variable, either once on state
 * entry or on each frame while everyFrame is set. OnEnter resolves and caches the component,
 * OnUpdate reuses it, and OnExit clears it.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;


[Tooltip("Gets the component's BackgroundSprite property")]
[ActionCategory("zz_DF GUI - Container")]
public sealed class DFGUITabstripGetBackgroundSprite : FsmStateAction
{
    private dfTabstrip cachedTarget;

    [CheckForComponent(typeof(dfTabstrip))]
    [Tooltip("The GameObject containing the dfTabstrip instance")]
    [RequiredField]
    public FsmOwnerDefault target;
		
    [Tooltip("If there is more than one dfTabstrip component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTabstrip targetComponent;
 
    
    /// <summary>
    /// Must be bound to an FSM variable; the sprite name is written into it, never read from it.
    /// </summary>
    [RequiredField]
    [UIHint(UIHint.Variable)]
    [Tooltip("Stores the BackgroundSprite value")]
    public FsmString storeBackgroundSprite;
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeBackgroundSprite = new FsmString();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // A targetComponent assigned in the inspector is preferred; otherwise the dfTabstrip is
        // fetched from the target GameObject.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabstrip>();
        
        storeBackgroundSprite.Value = cachedTarget.BackgroundSprite;

        // Finishing stops further updates, so only everyFrame keeps the copy in sync.
        if (!everyFrame)
        {
            Finish();
        }
    }
    
    public override void OnUpdate()
    {
        if(everyFrame)
        {
            storeBackgroundSprite.Value = cachedTarget.BackgroundSprite;

        }
    }

	public override void OnExit()
    {
        cachedTarget = null;
    }
}
