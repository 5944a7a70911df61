/*
 * Reports whether a dfLabel wraps words by copying its WordWrap flag into an FSM bool. The label
 * reference is resolved once on state entry and reused by OnUpdate, which refreshes the bool only
 * when everyFrame keeps the action alive. OnExit releases the reference.
 */
using HutongGames.PlayMaker;
using UnityEngine.Serialization;
[ActionCategory("zz_DF GUI - Label (RichText)")]
[Tooltip("Gets the component's WordWrap property")]
public sealed class DFGUILabelGetWordWrap : FsmStateAction
{
	private dfLabel cachedTarget;

	[RequiredField]
	[Tooltip("The GameObject containing the dfLabel instance")]
	[CheckForComponent(typeof(dfLabel))]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[Tooltip("Stores the WordWrap value")]
	[UIHint(UIHint.Variable)]
	[RequiredField]
	public FsmBool storeWordWrap;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeWordWrap = new FsmBool();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		// A label must be found here, because the reference is dereferenced on the next line and
		// on every later update without a check.
		cachedTarget = targetComponent ?? base.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>();
		storeWordWrap.Value = cachedTarget.WordWrap;
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			storeWordWrap.Value = cachedTarget.WordWrap;
		}
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}
}
