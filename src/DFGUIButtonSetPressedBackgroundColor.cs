/*
 * Sets a dfButton's PressedBackgroundColor from an FSM color when a PlayMaker state is entered,
 * optionally repeating the write every frame. OnEnter caches the button and, if resetOnExit is
 * set, the color it had. OnExit uses both to undo the change before forgetting them.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;


[ActionCategory("zz_DF GUI - Button")]
[Tooltip("Sets the component's PressedBackgroundColor property")]
public sealed class DFGUIButtonSetPressedBackgroundColor : FsmStateAction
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
    [Tooltip("Stores the PressedBackgroundColor value")]
    public FsmColor storePressedBackgroundColor;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

	[Tooltip("If checked, resets the value of PressedBackgroundColor when exiting.")]
	public bool resetOnExit;
	
	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = default(Color32);
		storePressedBackgroundColor = new FsmColor();
		everyFrame = false;
		resetOnExit = false;
	}

    public override void OnEnter()
    {
        // The inspector slot is needed to pick one dfButton when the GameObject carries several;
        // when it is left empty, the owner-default GameObject's component is used.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
		
        if (resetOnExit)
	    {
		    _previousValue = cachedTarget.PressedBackgroundColor;
	    }
	    
	    cachedTarget.PressedBackgroundColor = storePressedBackgroundColor.Value;
	
	    // Without everyFrame the action is done after one write; OnExit still restores the color
	    // when the state is left.
	    if (!everyFrame) { Finish(); }
    }

    public override void OnUpdate()
    {
		if (everyFrame)
		{
			cachedTarget.PressedBackgroundColor = storePressedBackgroundColor.Value;
		}
    }

    public override void OnExit()
    {
		if (resetOnExit)
		{
			cachedTarget.PressedBackgroundColor = _previousValue;
		}
		
		_previousValue = default(Color32);
		cachedTarget = null;
    }
}
