/*
 * Reads a dfPanel's BackgroundSprite string into an FSM string variable on state entry, and each
 * frame when everyFrame is set. The panel is resolved once in OnEnter, read again by OnUpdate from
 * the cache, and released in OnExit.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Container")]
[Tooltip("Gets the component's BackgroundSprite property")]
public sealed class DFGUIPanelGetBackgroundSprite : FsmStateAction
{
	[CheckForComponent( typeof( dfPanel ) )]
	[RequiredField()]
	[Tooltip("The GameObject containing the dfPanel instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfPanel targetComponent;

	[RequiredField()]
	[UIHint( UIHint.Variable )]
	[Tooltip("Stores the BackgroundSprite value")]
	public FsmString storeBackgroundSprite;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	private dfPanel cachedTarget;

	public override void Reset()
	{
		cachedTarget = null;
		this.target = null;
		// A new FsmString lets OnEnter assign the result even before a variable has been bound in
		// the editor.
		this.storeBackgroundSprite = new FsmString();
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfPanel>();
		this.storeBackgroundSprite.Value = cachedTarget.BackgroundSprite;

		if( !everyFrame )
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if( everyFrame )
		{
			this.storeBackgroundSprite.Value = cachedTarget.BackgroundSprite;
		}
	}

	public override void OnExit()
	{
		this.cachedTarget = null;
	}
	
}
