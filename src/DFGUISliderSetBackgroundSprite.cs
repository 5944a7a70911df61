/*
 * Assigns a PlayMaker string to a dfSlider's BackgroundSprite when the state is entered and, with
 * everyFrame, on each frame after. If resetOnExit is checked, OnEnter saves the sprite name in
 * place before entry and OnExit puts it back. That way the override lasts only while the state is
 * active.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Slider/Scroll/ProgressBar")]
[Tooltip("Sets the component's BackgroundSprite property")]
public sealed class DFGUISliderSetBackgroundSprite : FsmStateAction
{
	/// <summary>
	/// Sprite name from before OnEnter's write; it stays null when resetOnExit is off, because
	/// nothing assigns it then.
	/// </summary>
	private string _previousValue;

	private dfSlider cachedTarget;

	[CheckForComponent(typeof(dfSlider))]
	[Tooltip("The GameObject containing the dfSlider instance")]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfSlider component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfSlider targetComponent;

	[Tooltip("Stores the BackgroundSprite value")]
	[RequiredField]
	public FsmString storeBackgroundSprite;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of BackgroundSprite when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = null;
		storeBackgroundSprite = new FsmString();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfSlider>();
		// Saved before the assignment below, otherwise the restore would write back the new name.
		if (resetOnExit)
		{
			_previousValue = cachedTarget.BackgroundSprite;
		}
		cachedTarget.BackgroundSprite = storeBackgroundSprite.Value;
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			// Repeating the write lets changes to storeBackgroundSprite during the state reach the
			// slider.
			cachedTarget.BackgroundSprite = storeBackgroundSprite.Value;
		}
	}

	public override void OnExit()
	{
		if (resetOnExit)
		{
			cachedTarget.BackgroundSprite = _previousValue;
		}
		// Cleared after the restore so the saved name does not outlive this run of the state.
		_previousValue = null;
		cachedTarget = null;
	}

}
