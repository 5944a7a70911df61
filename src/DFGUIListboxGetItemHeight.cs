/*
 * Reads a dfListbox's ItemHeight into an FSM int as a PlayMaker action. OnEnter caches the listbox
 * and reads the value immediately, then finishes unless everyFrame asks OnUpdate to keep
 * refreshing it each frame. OnExit releases the cached listbox so no reference is held while the
 * state is inactive.
 */
using HutongGames.PlayMaker;
using UnityEngine.Serialization;
[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Gets the component's ItemHeight property")]
public sealed class DFGUIListboxGetItemHeight : FsmStateAction
{
	private dfListbox cachedTarget;

	[CheckForComponent(typeof(dfListbox))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfListbox instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfListbox targetComponent;

	[Tooltip("Stores the ItemHeight value")]
	[RequiredField]
	[UIHint(UIHint.Variable)]
	public FsmInt storeItemHeight;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeItemHeight = new FsmInt();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		// The listbox must exist on entry, because both this read and every later OnUpdate use the
		// reference unchecked.
		cachedTarget = targetComponent ?? base.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfListbox>();
		storeItemHeight.Value = cachedTarget.ItemHeight;
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			storeItemHeight.Value = cachedTarget.ItemHeight;
		}
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}
}
