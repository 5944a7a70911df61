/*
 * Copies a dfButton's Text into a string variable on entry and, if everyFrame is set, on each
 * update too, so the variable follows text changes made while the state is active.
 */
using HutongGames.PlayMaker;

[Tooltip("Gets the component's Text property")]
[ActionCategory("zz_DF GUI - Button")]
public sealed class DFGUIButtonGetText : FsmStateAction 
{
	private dfButton cachedTarget;

	[Tooltip("The GameObject containing the dfButton instance")]
	[RequiredField]
	[CheckForComponent(typeof(dfButton))]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfButton component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfButton targetComponent;
	
	[RequiredField]
	[UIHint(UIHint.Variable)]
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
		// OnUpdate reads through this cached reference; OnExit clears it so the action holds no
		// button between state visits.
		cachedTarget  = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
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
