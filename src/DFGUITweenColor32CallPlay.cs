/*
 * Calls Play on a dfTweenColor32 when the PlayMaker state is entered, and again on each update
 * while everyFrame is set. The component is resolved once on entry into cachedTarget, which
 * OnUpdate reuses and OnExit clears.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Tween")]
public sealed class DFGUITweenColor32CallPlay : FsmStateAction
{
    
	private dfTweenColor32 cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfTweenColor32))]
    [Tooltip("The GameObject containing the dfTweenColor32 component")]
    public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfTweenColor32 component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTweenColor32 targetComponent;

	[Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        everyFrame = false;
    }

	public override void OnEnter()
	{
		// An explicit targetComponent wins; otherwise the first dfTweenColor32 on the owner's
		// target GameObject is taken, so that object needs one.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTweenColor32>();
		cachedTarget.Play();
		if (!everyFrame) Finish();
	}

	public override void OnUpdate()
	{
	    // Repeats the call each update only when everyFrame is set; otherwise the action has
	    // already finished.
	    if( everyFrame ) cachedTarget.Play();
	}

    public override void OnExit()
    {
        cachedTarget = null;
    }

}
