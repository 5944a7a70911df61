/*
 * Sets a dfLabel's TabSize from an FSM int while the state runs, with an optional restore on exit.
 * The previous TabSize is captured in OnEnter and put back in OnExit only when resetOnExit is
 * checked. everyFrame keeps pushing the variable's current value each frame.
 */
using HutongGames.PlayMaker;
using UnityEngine.Serialization;
[ActionCategory("zz_DF GUI - Label (RichText)")]
[Tooltip("Sets the component's TabSize property")]
public sealed class DFGUILabelSetTabSize : FsmStateAction
{
	private int _previousValue;

	private dfLabel cachedTarget;

	[CheckForComponent(typeof(dfLabel))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfLabel instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[RequiredField]
	[Tooltip("Stores the TabSize value")]
	public FsmInt storeTabSize;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of TabSize when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = 0;
		storeTabSize = new FsmInt();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? base.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>();
		// Example: with TabSize 4, storeTabSize 8 and resetOnExit on, 4 is saved here, the label
		// gets 8, and OnExit sets it back to 4.
		if (resetOnExit)
		{
			_previousValue = cachedTarget.TabSize;
		}
		cachedTarget.TabSize = storeTabSize.Value;
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			cachedTarget.TabSize = storeTabSize.Value;
		}
	}

	public override void OnExit()
	{
		if (resetOnExit)
		{
			cachedTarget.TabSize = _previousValue;
		}
		// Zeroed after any restore, since the saved value is only meaningful between one OnEnter
		// and its OnExit.
		_previousValue = 0;
		cachedTarget = null;
	}
}
