/*
 * Copies the Value of a dfScrollbar into a PlayMaker float variable when the state is entered. If
 * everyFrame is set, it copies it again on each frame until the state exits. OnEnter resolves and
 * caches the component, OnUpdate reuses that cache, and OnExit drops it, so OnUpdate depends on
 * OnEnter having run first.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Slider/Scroll/ProgressBar")]
[Tooltip("Gets the component's Value property")]
public sealed class DFGUIScrollbarGetValue : FsmStateAction
{
	private dfScrollbar cachedTarget;

	[CheckForComponent(typeof(dfScrollbar))]
	[Tooltip("The GameObject containing the dfScrollbar instance")]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfScrollbar component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfScrollbar targetComponent;

	[Tooltip("Stores the Value value")]
	[RequiredField]
	[UIHint(UIHint.Variable)]
	public FsmFloat storeValue;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeValue = new FsmFloat();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		// An assigned targetComponent takes precedence; otherwise the first dfScrollbar found on
		// the owner-default GameObject is used.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfScrollbar>();
		storeValue.Value = cachedTarget.Value;
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		// Finish in OnEnter already stops these calls for one-shot use; this check keeps the copy
		// off as well.
		if (everyFrame)
		{
			storeValue.Value = cachedTarget.Value;
		}
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}

}
