/*
 * Copies a dfSlider's MinValue into a PlayMaker float variable when the state starts, and repeats
 * the copy each frame while everyFrame is set. OnEnter finds and caches the slider, OnUpdate reads
 * from that cache, and OnExit clears it.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Slider/Scroll/ProgressBar")]
[Tooltip("Gets the component's MinValue property")]
public sealed class DFGUISliderGetMinValue : FsmStateAction
{
	private dfSlider cachedTarget;

	[CheckForComponent(typeof(dfSlider))]
	[Tooltip("The GameObject containing the dfSlider instance")]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfSlider component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfSlider targetComponent;

	[Tooltip("Stores the MinValue value")]
	[RequiredField]
	[UIHint(UIHint.Variable)]
	public FsmFloat storeMinValue;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeMinValue = new FsmFloat();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		// targetComponent, if set, picks one specific slider; otherwise the lookup runs on the
		// GameObject resolved from target.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfSlider>();
		storeMinValue.Value = cachedTarget.MinValue;
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			// Polling here keeps storeMinValue in step when something else changes MinValue during
			// the state.
			storeMinValue.Value = cachedTarget.MinValue;
		}
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}

}
