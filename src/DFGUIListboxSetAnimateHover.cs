/*
 * Sets a dfListbox's AnimateHover flag from an FSM bool, optionally undoing the change when the
 * state exits. The cached listbox connects the three callbacks. OnEnter saves the old flag if
 * resetOnExit is set and writes the new one, OnUpdate rewrites it while everyFrame holds, and
 * OnExit restores the flag and clears the cache.
 */
using HutongGames.PlayMaker;
using UnityEngine.Serialization;
[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Sets the component's AnimateHover property")]
public sealed class DFGUIListboxSetAnimateHover : FsmStateAction
{
	private bool _previousValue;

	private dfListbox cachedTarget;

	[CheckForComponent(typeof(dfListbox))]
	[Tooltip("The GameObject containing the dfListbox instance")]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfListbox targetComponent;

	[RequiredField]
	[Tooltip("Stores the AnimateHover value")]
	public FsmBool storeAnimateHover;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of AnimateHover when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = false;
		storeAnimateHover = new FsmBool();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? base.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfListbox>();
		// The flag must be saved before the write; in the reverse order, the restore would just
		// reapply the new flag.
		if (resetOnExit)
		{
			_previousValue = cachedTarget.AnimateHover;
		}
		cachedTarget.AnimateHover = storeAnimateHover.Value;
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			cachedTarget.AnimateHover = storeAnimateHover.Value;
		}
	}

	public override void OnExit()
	{
		if (resetOnExit)
		{
			cachedTarget.AnimateHover = _previousValue;
		}
		_previousValue = false;
		cachedTarget = null;
	}
}
