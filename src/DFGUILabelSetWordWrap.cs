/*
 * Turns a dfLabel's word wrapping on or off from an FSM bool while the state is active. OnEnter
 * caches the label, optionally remembers its current WordWrap, and writes the variable. OnUpdate
 * rewrites it every frame under everyFrame, and OnExit restores the remembered flag when
 * resetOnExit is set before dropping the reference.
 */
using HutongGames.PlayMaker;
using UnityEngine.Serialization;
[ActionCategory("zz_DF GUI - Label (RichText)")]
[Tooltip("Sets the component's WordWrap property")]
public sealed class DFGUILabelSetWordWrap : FsmStateAction
{
	private bool _previousValue;

	private dfLabel cachedTarget;

	[Tooltip("The GameObject containing the dfLabel instance")]
	[CheckForComponent(typeof(dfLabel))]
	[RequiredField]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[Tooltip("Stores the WordWrap value")]
	[RequiredField]
	public FsmBool storeWordWrap;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of WordWrap when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = false;
		storeWordWrap = new FsmBool();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? base.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>();
		if (resetOnExit)
		{
			_previousValue = cachedTarget.WordWrap;
		}
		cachedTarget.WordWrap = storeWordWrap.Value;
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			cachedTarget.WordWrap = storeWordWrap.Value;
		}
	}

	public override void OnExit()
	{
		if (resetOnExit)
		{
			// Only the flag saved in OnEnter is restored, so any changes made by other code while
			// the state was active are overwritten.
			cachedTarget.WordWrap = _previousValue;
		}
		_previousValue = false;
		cachedTarget = null;
	}
}
