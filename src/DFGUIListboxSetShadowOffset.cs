/*
 * Sets a dfListbox's ShadowOffset from an FSM Vector2 when the state is entered, and every frame
 * if everyFrame is on. With resetOnExit, the offset in place before entry is kept in
 * _previousValue and restored in OnExit. OnEnter resolves the listbox once; OnUpdate and OnExit
 * use that cached reference.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Sets the component's ShadowOffset property")]
public sealed class DFGUIListboxSetShadowOffset : FsmStateAction
{
	[RequiredField()]
	[CheckForComponent( typeof( dfListbox ) )]
	[Tooltip("The GameObject containing the dfListbox instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfListbox targetComponent;

	[RequiredField()]
	[Tooltip("Stores the ShadowOffset value")]
	public FsmVector2 storeShadowOffset;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of ShadowOffset when exiting.")]
	public bool resetOnExit;

	private Vector2 _previousValue;
	private dfListbox cachedTarget;

	public override void Reset()
	{
		cachedTarget = null;
		this.target = null;
		this._previousValue = new Vector2();
		this.storeShadowOffset = new FsmVector2();
		this.everyFrame = false;
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfListbox>();

		if( resetOnExit )
		{
			// Example: offset (1,-1) and storeShadowOffset (3,-3) give (3,-3) during the state and
			// (1,-1) again after exit.
			this._previousValue = cachedTarget.ShadowOffset;
		}

		cachedTarget.ShadowOffset = this.storeShadowOffset.Value;

		if( !everyFrame )
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if( everyFrame )
		{
			cachedTarget.ShadowOffset = this.storeShadowOffset.Value;
		}
	}

	public override void OnExit()
	{
		if( resetOnExit )
		{
			cachedTarget.ShadowOffset = this._previousValue;
		}

		// Zeroing the saved offset and dropping the reference leave no state behind for the next
		// entry.
		this._previousValue = new Vector2();
		this.cachedTarget = null;
	}
	
}
