/*
 * Copies a dfLabel's TabSize into an FSM int variable as a PlayMaker state action. OnEnter
 * resolves and caches the label, then reads the value once. With everyFrame set, the action stays
 * unfinished so OnUpdate keeps refreshing the copy; otherwise Finish ends it immediately. OnExit
 * drops the cached reference.
 */
using HutongGames.PlayMaker;
using UnityEngine.Serialization;
[ActionCategory("zz_DF GUI - Label (RichText)")]
[Tooltip("Gets the component's TabSize property")]
public sealed class DFGUILabelGetTabSize : FsmStateAction
{
	private dfLabel cachedTarget;

	[CheckForComponent(typeof(dfLabel))]
	[Tooltip("The GameObject containing the dfLabel instance")]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[UIHint(UIHint.Variable)]
	[RequiredField]
	[Tooltip("Stores the TabSize value")]
	public FsmInt storeTabSize;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeTabSize = new FsmInt();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		// An assigned targetComponent takes precedence; otherwise the first dfLabel on the
		// owner-default GameObject is used.
		cachedTarget = targetComponent ?? base.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>();
		storeTabSize.Value = cachedTarget.TabSize;
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			storeTabSize.Value = cachedTarget.TabSize;
		}
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}
}
