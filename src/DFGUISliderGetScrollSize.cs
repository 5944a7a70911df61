/*
 * Reads a dfSlider's ScrollSize into a PlayMaker float variable when the state is entered. If
 * everyFrame is set, it keeps refreshing it each frame until the state exits. OnEnter resolves and
 * caches the slider, OnUpdate reads from that cache, and OnExit releases it.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Slider/Scroll/ProgressBar")]
[Tooltip("Gets the component's ScrollSize property")]
public sealed class DFGUISliderGetScrollSize : FsmStateAction
{
	private dfSlider cachedTarget;

	[CheckForComponent(typeof(dfSlider))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfSlider instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfSlider component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfSlider targetComponent;

	[RequiredField]
	[Tooltip("Stores the ScrollSize value")]
	[UIHint(UIHint.Variable)]
	public FsmFloat storeScrollSize;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeScrollSize = new FsmFloat();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		// targetComponent overrides the GetComponent lookup on the target GameObject when it is
		// assigned.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfSlider>();
		storeScrollSize.Value = cachedTarget.ScrollSize;
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			storeScrollSize.Value = cachedTarget.ScrollSize;
		}
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}

}
