/*
 * Swaps the sprite shown by a dfButton while pressed, taking the sprite name from an FSM string
 * variable. On entry the button is resolved and cached. If resetOnExit is set, the current sprite
 * name is saved, and the new one is then assigned once, or every frame when everyFrame is set. On
 * exit the saved name is put back when requested, and the cache is cleared.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;


[ActionCategory("zz_DF GUI - Button")]
[Tooltip("Sets the component's PressedSprite property")]
public sealed class DFGUIButtonSetPressedSprite : FsmStateAction
{
	/// <summary>
	/// Sprite name saved on entry; it is reset to null by Reset and at the end of each OnExit.
	/// </summary>
	private string _previousValue;

    private dfButton cachedTarget;

	[RequiredField]
    [Tooltip("The GameObject containing the dfButton instance")]
    [CheckForComponent(typeof(dfButton))]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfButton component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfButton targetComponent;

    [RequiredField]
    [Tooltip("Stores the PressedSprite value")]
    public FsmString storePressedSprite;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

	[Tooltip("If checked, resets the value of PressedSprite when exiting.")]
	public bool resetOnExit;
	
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = null;
		storePressedSprite = new FsmString();
		everyFrame = false;
		resetOnExit = false;
	}

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
		
        if (resetOnExit)
	    {
		    _previousValue = cachedTarget.PressedSprite;
	    }
	    
	    // The FsmString's Value is passed through as is; this action does not check whether the
	    // name is empty or null.
	    cachedTarget.PressedSprite = storePressedSprite.Value;
	
	    if (!everyFrame) { Finish(); }
    }

    public override void OnUpdate()
    {
		if (everyFrame)
		{
			cachedTarget.PressedSprite = storePressedSprite.Value;
		}
    }

    public override void OnExit()
    {
		if (resetOnExit)
		{
			cachedTarget.PressedSprite = _previousValue;
		}
		
		_previousValue = null;
		cachedTarget = null;
    }
}
