/*
 * Writes an FSM bool into a dfLabel's ShowGradient flag, optionally restoring the original flag
 * when the state exits. OnEnter caches the label, snapshots the current flag if resetOnExit is
 * set, then applies the new value. OnUpdate re-applies it each frame when everyFrame is set, and
 * OnExit writes the snapshot back.
 */
using HutongGames.PlayMaker;
using UnityEngine.Serialization;
[ActionCategory("zz_DF GUI - Label (RichText)")]
[Tooltip("Sets the component's ShowGradient property")]
public sealed class DFGUILabelSetShowGradient : FsmStateAction
{
	private bool _previousValue;

	private dfLabel cachedTarget;

	[RequiredField]
	[Tooltip("The GameObject containing the dfLabel instance")]
	[CheckForComponent(typeof(dfLabel))]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[RequiredField]
	[Tooltip("Stores the ShowGradient value")]
	public FsmBool storeShowGradient;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of ShowGradient when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = false;
		storeShowGradient = new FsmBool();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? base.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>();
		// The snapshot must be taken before the write below, or OnExit would restore the new value
		// instead of the old one.
		if (resetOnExit)
		{
			_previousValue = cachedTarget.ShowGradient;
		}
		cachedTarget.ShowGradient = storeShowGradient.Value;
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			cachedTarget.ShowGradient = storeShowGradient.Value;
		}
	}

	public override void OnExit()
	{
		if (resetOnExit)
		{
			cachedTarget.ShowGradient = _previousValue;
		}
		_previousValue = false;
		cachedTarget = null;
	}
}
