/*
 * Sets a dfSlider's RightToLeft flag from a PlayMaker bool when the state is entered, and each
 * frame while everyFrame is set. With resetOnExit, the flag's value before entry is recorded in
 * OnEnter and reinstated in OnExit, so the direction change is temporary. OnEnter caches the
 * slider, and both other callbacks use that cache.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Slider/Scroll/ProgressBar")]
[Tooltip("Sets the component's RightToLeft property")]
public sealed class DFGUISliderSetRightToLeft : FsmStateAction
{
	/// <summary>
	/// The flag as it was before OnEnter changed it; only read back when resetOnExit is true.
	/// </summary>
	private bool _previousValue;

	private dfSlider cachedTarget;

	[CheckForComponent(typeof(dfSlider))]
	[Tooltip("The GameObject containing the dfSlider instance")]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfSlider component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfSlider targetComponent;

	[Tooltip("Stores the RightToLeft value")]
	[RequiredField]
	public FsmBool storeRightToLeft;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of RightToLeft when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = false;
		storeRightToLeft = new FsmBool();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfSlider>();
		if (resetOnExit)
		{
			// Recorded ahead of the assignment below so the restore returns the slider's own
			// earlier setting.
			_previousValue = cachedTarget.RightToLeft;
		}
		cachedTarget.RightToLeft = storeRightToLeft.Value;
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			cachedTarget.RightToLeft = storeRightToLeft.Value;
		}
	}

	public override void OnExit()
	{
		if (resetOnExit)
		{
			// Example: the flag was false and storeRightToLeft is true. It reads true during the
			// state and false again after this line.
			cachedTarget.RightToLeft = _previousValue;
		}
		_previousValue = false;
		cachedTarget = null;
	}

}
