/*
 * Asks a dfListbox to bring the item at the given index into view on state entry, and repeats that
 * each frame when everyFrame is set. The listbox is found once in OnEnter and cached for OnUpdate
 * until OnExit clears it.
 */
using HutongGames.PlayMaker;

[ActionCategory("zz_DF GUI - Check / Listbox")]

public sealed class DFGUIListboxCallEnsureVisible : FsmStateAction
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
	public FsmInt _index;

	private dfListbox cachedTarget;

	public override void Reset()
	{
		cachedTarget = null;
		this.target = null;
		this.everyFrame = false;
		this._index = null;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfListbox>();
		// The index is read from the FSM variable at each call, so a variable changed by another
		// action is picked up on the next frame.
		cachedTarget.EnsureVisible( this._index.Value );

		if( !everyFrame )
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if( everyFrame )
		{
			cachedTarget.EnsureVisible( this._index.Value );
		}
	}

	public override void OnExit()
	{
		this.cachedTarget = null;
	}
	
}
