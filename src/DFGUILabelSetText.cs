/*
 * Pushes an FSM string into a dfLabel's Text, with optional per-frame updates and an optional
 * restore of the earlier text on exit. OnEnter resolves the label, saves the old text when
 * resetOnExit is set and writes the new one. OnUpdate repeats the write under everyFrame, and
 * OnExit restores the text, then clears its state.
 */
using HutongGames.PlayMaker;
using UnityEngine.Serialization;
[ActionCategory("zz_DF GUI - Label (RichText)")]
[Tooltip("Sets the component's Text property")]
public sealed class DFGUILabelSetText : FsmStateAction
{
	private string _previousValue;

	private dfLabel cachedTarget;

	[RequiredField]
	[CheckForComponent(typeof(dfLabel))]
	[Tooltip("The GameObject containing the dfLabel instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[RequiredField]
	[Tooltip("Stores the Text value")]
	public FsmString storeText;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of Text when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		_previousValue = null;
		storeText = new FsmString();
		everyFrame = false;
		resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? base.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>();
		if (resetOnExit)
		{
			_previousValue = cachedTarget.Text;
		}
		cachedTarget.Text = storeText.Value;
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			cachedTarget.Text = storeText.Value;
		}
	}

	public override void OnExit()
	{
		if (resetOnExit)
		{
			cachedTarget.Text = _previousValue;
		}
		// Reset to null so no saved text carries over until the next entry with resetOnExit
		// captures one.
		_previousValue = null;
		cachedTarget = null;
	}
}
