/*
 * Copies the listbox's Shadow flag into an FSM bool variable, once on entry or every frame when
 * everyFrame is set. OnEnter caches the resolved dfListbox; OnUpdate reads from that cache; OnExit
 * drops it so the next entry resolves the target again.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Gets the component's Shadow property")]
public sealed class DFGUIListboxGetShadow : FsmStateAction
{
	[CheckForComponent( typeof( dfListbox ) )]
	[RequiredField()]
	[Tooltip("The GameObject containing the dfListbox instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfListbox targetComponent;

	[RequiredField()]
	[UIHint( UIHint.Variable )]
	[Tooltip("Stores the Shadow value")]
	public FsmBool storeShadow;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	private dfListbox cachedTarget;

	public override void Reset()
	{
		cachedTarget = null;
		this.target = null;
		// A fresh FsmBool keeps the field non-null so OnEnter can write to it before a variable is
		// bound in the editor.
		this.storeShadow = new FsmBool();
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfListbox>();
		this.storeShadow.Value = cachedTarget.Shadow;

		if( !everyFrame )
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if( everyFrame )
		{
			this.storeShadow.Value = cachedTarget.Shadow;
		}
	}

	public override void OnExit()
	{
		this.cachedTarget = null;
	}
	
}
