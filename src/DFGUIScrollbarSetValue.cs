/*
 * Writes a PlayMaker float into a dfScrollbar's Value when the state is entered, and on every
 * frame when everyFrame is set. With resetOnExit, the value the scrollbar held before entry is
 * remembered and written back when the state exits. That way the change lasts only while the state
 * is active.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Slider/Scroll/ProgressBar")]
[Tooltip("Sets the component's Value property")]
public sealed class DFGUIScrollbarSetValue : FsmStateAction
{
	/// <summary>
	/// The scrollbar's Value from just before OnEnter overwrote it; read only when resetOnExit is
	/// true.
	/// </summary>
	private float _previousValue;

	private dfScrollbar cachedTarget;

	[CheckForComponent(typeof(dfScrollbar))]
	[Tooltip("The GameObject containing the dfScrollbar instance")]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfScrollbar component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfScrollbar targetComponent;

	[Tooltip("Stores the Value value")]
	[RequiredField]
	public FsmFloat storeValue;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of Value when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = 0f;
		storeValue = new FsmFloat();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfScrollbar>();
		// Captured before the write below; swapping the order would save the new value and make
		// the restore a no-op.
		if (resetOnExit)
		{
			_previousValue = cachedTarget.Value;
		}
		cachedTarget.Value = storeValue.Value;
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			cachedTarget.Value = storeValue.Value;
		}
	}

	public override void OnExit()
	{
		if (resetOnExit)
		{
			// Example: the scrollbar is at 0.3 and storeValue is 0.8; OnEnter sets 0.8, and here
			// it returns to 0.3.
			cachedTarget.Value = _previousValue;
		}
		_previousValue = 0f;
		cachedTarget = null;
	}

}
