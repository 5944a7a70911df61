/*
 * Writes a PlayMaker float into a dfSlider's ScrollSize when the state is entered, and on every
 * frame if everyFrame is checked. When resetOnExit is set, OnEnter keeps the ScrollSize held
 * before entry and OnExit writes it back. Otherwise the new size stays after the state ends.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Slider/Scroll/ProgressBar")]
[Tooltip("Sets the component's ScrollSize property")]
public sealed class DFGUISliderSetScrollSize : FsmStateAction
{
	private float _previousValue;

	private dfSlider cachedTarget;

	[RequiredField]
	[CheckForComponent(typeof(dfSlider))]
	[Tooltip("The GameObject containing the dfSlider instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfSlider component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfSlider targetComponent;

	[Tooltip("Stores the ScrollSize value")]
	[RequiredField]
	public FsmFloat storeScrollSize;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of ScrollSize when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = 0f;
		storeScrollSize = new FsmFloat();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfSlider>();
		if (resetOnExit)
		{
			// Taken before the write below; in the other order the saved value would equal
			// storeScrollSize and the restore would change nothing.
			_previousValue = cachedTarget.ScrollSize;
		}
		cachedTarget.ScrollSize = storeScrollSize.Value;
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			// Repeated writes let storeScrollSize changes made during the state show up on the
			// slider.
			cachedTarget.ScrollSize = storeScrollSize.Value;
		}
	}

	public override void OnExit()
	{
		if (resetOnExit)
		{
			// Example: ScrollSize is 1 and storeScrollSize is 5. The slider uses 5 during the
			// state and 1 again after exit.
			cachedTarget.ScrollSize = _previousValue;
		}
		_previousValue = 0f;
		cachedTarget = null;
	}

}
