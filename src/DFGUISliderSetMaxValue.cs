/*
 * Writes a PlayMaker float into a dfSlider's MaxValue when the state is entered, and each frame
 * when everyFrame is set. With resetOnExit, the MaxValue from before entry is kept in
 * _previousValue and written back in OnExit, undoing the action's change when the state ends.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Slider/Scroll/ProgressBar")]
[Tooltip("Sets the component's MaxValue property")]
public sealed class DFGUISliderSetMaxValue : FsmStateAction
{
	private float _previousValue;

	private dfSlider cachedTarget;

	[CheckForComponent(typeof(dfSlider))]
	[Tooltip("The GameObject containing the dfSlider instance")]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfSlider component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfSlider targetComponent;

	[Tooltip("Stores the MaxValue value")]
	[RequiredField]
	public FsmFloat storeMaxValue;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of MaxValue when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = 0f;
		storeMaxValue = new FsmFloat();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfSlider>();
		if (resetOnExit)
		{
			// Example: MaxValue is 100, storeMaxValue is 50 and resetOnExit is on. 100 is saved
			// here, 50 is written next, and OnExit sets MaxValue back to 100.
			_previousValue = cachedTarget.MaxValue;
		}
		cachedTarget.MaxValue = storeMaxValue.Value;
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			// With everyFrame, edits to storeMaxValue made while the state runs reach the slider
			// on the next frame.
			cachedTarget.MaxValue = storeMaxValue.Value;
		}
	}

	public override void OnExit()
	{
		if (resetOnExit)
		{
			// Runs after any per-frame writes, so the slider ends with its entry-time value rather
			// than the last one written.
			cachedTarget.MaxValue = _previousValue;
		}
		_previousValue = 0f;
		cachedTarget = null;
	}

}
