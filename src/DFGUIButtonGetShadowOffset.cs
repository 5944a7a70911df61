/*
 * Copies a dfButton's ShadowOffset into a Vector2 variable, once on entry or, with everyFrame,
 * again on every update while the state runs. The button is resolved in OnEnter, preferring
 * targetComponent over the dfButton found on the owner target, and is cached for OnUpdate.
 */
using HutongGames.PlayMaker;

[Tooltip("Gets the component's ShadowOffset property")]
[ActionCategory("zz_DF GUI - Button")]
public sealed class DFGUIButtonGetShadowOffset : FsmStateAction 
{
	private dfButton cachedTarget;

	[Tooltip("The GameObject containing the dfButton instance")]
	[RequiredField]
	[CheckForComponent(typeof(dfButton))]
	public FsmOwnerDefault target;
	
	[Tooltip("If there is more than one dfButton component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfButton targetComponent;

	[Tooltip("Stores the ShadowOffset value")]
	[RequiredField]
	[UIHint(UIHint.Variable)]
	public FsmVector2 storeShadowOffset;

	[Tooltip("If checked, the action runs each frame.")] 
	public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		storeShadowOffset = new FsmVector2();
		everyFrame = false;
	}
	
	public override void OnEnter() 
	{
		cachedTarget  = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
		storeShadowOffset.Value = cachedTarget.ShadowOffset;
		
		// Finishing right after the first read stops further updates; with everyFrame the action
		// never finishes itself.
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			storeShadowOffset.Value = cachedTarget.ShadowOffset;
		}
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}
}
