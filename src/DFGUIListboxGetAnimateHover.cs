/*
 * Copies a dfListbox's AnimateHover flag into an FSM bool. The listbox is resolved and cached on
 * state entry and read once. The action finishes straight away unless everyFrame is set, in which
 * case OnUpdate keeps the bool in step with the listbox until OnExit clears the reference.
 */
using HutongGames.PlayMaker;
using UnityEngine.Serialization;
[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Gets the component's AnimateHover property")]
public sealed class DFGUIListboxGetAnimateHover : FsmStateAction
{
	private dfListbox cachedTarget;

	[RequiredField]
	[CheckForComponent(typeof(dfListbox))]
	[Tooltip("The GameObject containing the dfListbox instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfListbox targetComponent;

	[UIHint(UIHint.Variable)]
	[RequiredField]
	[Tooltip("Stores the AnimateHover value")]
	public FsmBool storeAnimateHover;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeAnimateHover = new FsmBool();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		// A component assigned in the slot is used as is; otherwise the first dfListbox on the
		// owner GameObject is fetched.
		cachedTarget = targetComponent ?? base.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfListbox>();
		storeAnimateHover.Value = cachedTarget.AnimateHover;
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			storeAnimateHover.Value = cachedTarget.AnimateHover;
		}
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}
}
