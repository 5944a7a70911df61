/*
 * Reads a dfLabel's Text into an FSM string variable as a PlayMaker state action. The label is
 * resolved and cached once in OnEnter and read immediately. OnUpdate re-reads it every frame only
 * when everyFrame is set, since otherwise Finish has already ended the action.
 */
using HutongGames.PlayMaker;
using UnityEngine.Serialization;
[ActionCategory("zz_DF GUI - Label (RichText)")]
[Tooltip("Gets the component's Text property")]
public sealed class DFGUILabelGetText : FsmStateAction
{
	private dfLabel cachedTarget;

	[CheckForComponent(typeof(dfLabel))]
	[RequiredField]
	[Tooltip("The GameObject containing the dfLabel instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[UIHint(UIHint.Variable)]
	[RequiredField]
	[Tooltip("Stores the Text value")]
	public FsmString storeText;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeText = new FsmString();
		everyFrame = false;
	}

	public override void OnEnter()
	{
		// An explicitly assigned targetComponent is used first; the fallback takes the first
		// dfLabel found on the owner GameObject.
		cachedTarget = targetComponent ?? base.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfLabel>();
		storeText.Value = cachedTarget.Text;
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			storeText.Value = cachedTarget.Text;
		}
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}
}
