/*
 * Applies an FSM color variable to a dfButton's HoverTextColor from a PlayMaker state. OnEnter
 * finds the button, optionally remembers its current text color, assigns the new value and calls
 * Finish unless everyFrame is on. With everyFrame on, OnUpdate keeps reassigning the color every
 * frame, so later changes to the variable reach the button. OnExit puts back the remembered color
 * when resetOnExit is set and clears the cache.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;


[ActionCategory("zz_DF GUI - Button")]
[Tooltip("Sets the component's HoverTextColor property")]
public sealed class DFGUIButtonSetHoverTextColor : FsmStateAction
{
	private Color32 _previousValue;

    private dfButton cachedTarget;

	[RequiredField]
    [Tooltip("The GameObject containing the dfButton instance")]
    [CheckForComponent(typeof(dfButton))]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfButton component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfButton targetComponent;

    [RequiredField]
    [Tooltip("Stores the HoverTextColor value")]
    public FsmColor storeHoverTextColor;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

	[Tooltip("If checked, resets the value of HoverTextColor when exiting.")]
	public bool resetOnExit;
	
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = default(Color32);
		storeHoverTextColor = new FsmColor();
		everyFrame = false;
		resetOnExit = false;
	}

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
		
        if (resetOnExit)
	    {
		    _previousValue = cachedTarget.HoverTextColor;
	    }
	    
	    cachedTarget.HoverTextColor = storeHoverTextColor.Value;
	
	    if (!everyFrame) { Finish(); }
    }

    public override void OnUpdate()
    {
		if (everyFrame)
		{
			cachedTarget.HoverTextColor = storeHoverTextColor.Value;
		}
    }

    public override void OnExit()
    {
		if (resetOnExit)
		{
			cachedTarget.HoverTextColor = _previousValue;
		}
		
		_previousValue = default(Color32);
		cachedTarget = null;
    }
}
