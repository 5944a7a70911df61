/*
 * Reads a dfListbox's ShadowOffset into an FSM Vector2 variable on state entry, and again on each
 * frame while everyFrame is set. OnEnter resolves and caches the listbox so OnUpdate need not look
 * it up each frame; OnExit clears the cache.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Gets the component's ShadowOffset property")]
public sealed class DFGUIListboxGetShadowOffset : FsmStateAction
{
	[CheckForComponent( typeof( dfListbox ) )]
	[RequiredField()]
	[Tooltip("The GameObject containing the dfListbox instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfListbox targetComponent;

	[RequiredField()]
	[UIHint( UIHint.Variable )]
	[Tooltip("Stores the ShadowOffset value")]
	public FsmVector2 storeShadowOffset;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	private dfListbox cachedTarget;

	public override void Reset()
	{
		cachedTarget = null;
		this.target = null;
		// A default FsmVector2 gives OnEnter something to write into when no variable has been
		// bound.
		this.storeShadowOffset = new FsmVector2();
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfListbox>();
		this.storeShadowOffset.Value = cachedTarget.ShadowOffset;

		if( !everyFrame )
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		// Finish in OnEnter stops further updates when everyFrame is off, so this path only copies
		// when it is on.
		if( everyFrame )
		{
			this.storeShadowOffset.Value = cachedTarget.ShadowOffset;
		}
	}

	public override void OnExit()
	{
		this.cachedTarget = null;
	}
	
}
