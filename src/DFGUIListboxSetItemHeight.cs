/*
 * Writes an FSM int into a dfListbox's ItemHeight while the state runs. OnEnter resolves and
 * caches the listbox, records the current height when resetOnExit is checked, then applies the
 * variable. OnUpdate reapplies it each frame with everyFrame, and OnExit puts the recorded height
 * back before clearing the cache.
 */
using HutongGames.PlayMaker;
using UnityEngine.Serialization;
[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Sets the component's ItemHeight property")]
public sealed class DFGUIListboxSetItemHeight : FsmStateAction
{
	private int _previousValue;

	private dfListbox cachedTarget;

	[RequiredField]
	[Tooltip("The GameObject containing the dfListbox instance")]
	[CheckForComponent(typeof(dfListbox))]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfListbox targetComponent;

	[RequiredField]
	[Tooltip("Stores the ItemHeight value")]
	public FsmInt storeItemHeight;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of ItemHeight when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = 0;
		storeItemHeight = new FsmInt();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? base.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfListbox>();
		// Example: with a height of 20 on entry, a variable of 30 and resetOnExit on, 20 is saved,
		// the listbox shows 30, and OnExit returns it to 20.
		if (resetOnExit)
		{
			_previousValue = cachedTarget.ItemHeight;
		}
		cachedTarget.ItemHeight = storeItemHeight.Value;
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			cachedTarget.ItemHeight = storeItemHeight.Value;
		}
	}

	public override void OnExit()
	{
		if (resetOnExit)
		{
			cachedTarget.ItemHeight = _previousValue;
		}
		_previousValue = 0;
		cachedTarget = null;
	}
}
