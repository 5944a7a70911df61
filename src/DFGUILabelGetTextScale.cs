/*
 * Copies a dfLabel's TextScale float into an FSM variable. OnEnter caches the label and performs
 * the first read. If everyFrame is false it finishes right away; otherwise OnUpdate repeats the
 * read each frame, so the variable tracks scale changes until the state exits and OnExit clears
 * the cache.
 */
using HutongGames.PlayMaker;
using UnityEngine.Serialization;
[ActionCategory("zz_DF GUI - Label (RichText)")]
[Tooltip("Gets the component's TextScale property")]
public sealed class DFGUILabelGetTextScale : FsmStateAction
{
	private dfLabel cachedTarget;

	[CheckForComponent(typeof(dfLabel))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfLabel instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[RequiredField]
	[UIHint(UIHint.Variable)]
	[Tooltip("Stores the TextScale value")]
	public FsmFloat storeTextScale;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeTextScale = new FsmFloat();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		// Lookup order is the dragged-in component first, then the first dfLabel on the target
		// GameObject.
		cachedTarget = targetComponent ?? base.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>();
		storeTextScale.Value = cachedTarget.TextScale;
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			storeTextScale.Value = cachedTarget.TextScale;
		}
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}
}
