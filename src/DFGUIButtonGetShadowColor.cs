/*
 * Reads a dfButton's ShadowColor into a PlayMaker color variable. OnEnter resolves the button,
 * copies the value once and finishes unless everyFrame is set; in that case OnUpdate keeps copying
 * it each frame until the state exits, which drops the cached button.
 */
using HutongGames.PlayMaker;

[Tooltip("Gets the component's ShadowColor property")]
[ActionCategory("zz_DF GUI - Button")]
public sealed class DFGUIButtonGetShadowColor : FsmStateAction
{
	private dfButton cachedTarget;

	[RequiredField]
	[Tooltip("The GameObject containing the dfButton instance")]
	[CheckForComponent(typeof(dfButton))]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfButton component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfButton targetComponent;

	[RequiredField]
	[UIHint(UIHint.Variable)]
	[Tooltip("Stores the ShadowColor value")]
	public FsmColor storeShadowColor;

	[Tooltip("If checked, the action runs each frame.")] public bool everyFrame;

	public override void Reset()
	{
		cachedTarget = null;
		target = null;
		// A new FsmColor keeps storeShadowColor non-null, since OnEnter and OnUpdate write its
		// Value without checking.
		storeShadowColor = new FsmColor();
		everyFrame = false;
	}
	
	public override void OnEnter() 
	{
		cachedTarget  = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
		storeShadowColor.Value = cachedTarget.ShadowColor;
		
		if (!everyFrame)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (everyFrame)
		{
			storeShadowColor.Value = cachedTarget.ShadowColor;
		}
	}

	public override void OnExit()
	{
		cachedTarget = null;
	}
}
