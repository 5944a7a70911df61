/*
 * Adds one string to a dfListbox when its state is entered, and with everyFrame set, adds it again
 * on every frame the state stays active. OnEnter resolves and caches the listbox, OnUpdate reuses
 * that cache, and OnExit clears it.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Check / Listbox")]

public sealed class DFGUIListboxCallAddItem : FsmStateAction
{
	[RequiredField()]
	[CheckForComponent( typeof( dfListbox ) )]
	[Tooltip("The GameObject containing the dfListbox component")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfListbox targetComponent;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[RequiredField()]
	public FsmString _item;

	private dfListbox cachedTarget;

	public override void Reset()
	{
		cachedTarget = null;
		this.target = null;
		this.everyFrame = false;
		this._item = null;
	}

	public override void OnEnter()
	{
		// An assigned targetComponent wins; otherwise the first dfListbox on the owner or chosen
		// GameObject is used.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfListbox>();
		cachedTarget.AddItem( this._item.Value );

		if( !everyFrame )
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if( everyFrame )
		{
			cachedTarget.AddItem( this._item.Value );
		}
	}

	public override void OnExit()
	{
		this.cachedTarget = null;
	}
	
}
