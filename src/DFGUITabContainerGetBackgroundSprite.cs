/*
 * Copies a dfTabContainer's BackgroundSprite string into an FSM string variable, either once when
 * the state is entered or on every frame while it stays active. OnEnter resolves and caches the
 * component, OnUpdate reads through that cache, and OnExit clears it, so OnUpdate depends on
 * OnEnter having run first.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;


[Tooltip("Gets the component's BackgroundSprite property")]
[ActionCategory("zz_DF GUI - Container")]
public sealed class DFGUITabContainerGetBackgroundSprite : FsmStateAction
{
    /// <summary>
    /// Component resolved in OnEnter and reused by OnUpdate; it is null whenever the state is not
    /// active.
    /// </summary>
    private dfTabContainer cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfTabContainer))]
    [Tooltip("The GameObject containing the dfTabContainer instance")]
    public FsmOwnerDefault target;
		
    [Tooltip("If there is more than one dfTabContainer component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTabContainer targetComponent;
 
    
    [UIHint(UIHint.Variable)]
    [Tooltip("Stores the BackgroundSprite value")]
    [RequiredField]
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
        // An assigned targetComponent wins; only when it is empty is the component looked up on
        // the owner-default GameObject.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabContainer>();
        
        storeBackgroundSprite.Value = cachedTarget.BackgroundSprite;

        // Finishing here stops PlayMaker from calling OnUpdate. With everyFrame set, the action
        // keeps running and refreshes the value each frame.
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
