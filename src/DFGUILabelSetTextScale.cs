/*
 * Applies an FSM float to a dfLabel's TextScale for the life of the state. A cached label
 * reference links OnEnter, OnUpdate and OnExit. When resetOnExit is checked, the scale found on
 * entry is saved before the write and written back on exit. everyFrame makes OnUpdate re-apply the
 * variable so later changes reach the label.
 */
using HutongGames.PlayMaker;
using UnityEngine.Serialization;
[ActionCategory("zz_DF GUI - Label (RichText)")]
[Tooltip("Sets the component's TextScale property")]
public sealed class DFGUILabelSetTextScale : FsmStateAction
{
	private float _previousValue;

	private dfLabel cachedTarget;

	[RequiredField]
	[Tooltip("The GameObject containing the dfLabel instance")]
	[CheckForComponent(typeof(dfLabel))]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[Tooltip("Stores the TextScale value")]
	[RequiredField]
	public FsmFloat storeTextScale;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of TextScale when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = 0f;
		storeTextScale = new FsmFloat();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? base.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>();
		if (resetOnExit)
		{
			_previousValue = cachedTarget.TextScale;
		}
		// Example: with scale 1 on entry and a variable of 1.5, the label becomes 1.5 now and
		// returns to 1 on exit when resetOnExit is set.
		cachedTarget.TextScale = storeTextScale.Value;
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			cachedTarget.TextScale = storeTextScale.Value;
		}
	}

	public override void OnExit()
	{
		if (resetOnExit)
		{
			cachedTarget.TextScale = _previousValue;
		}
		_previousValue = 0f;
		cachedTarget = null;
	}
}
