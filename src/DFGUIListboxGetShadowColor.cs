/*
 * Reads a dfListbox's ShadowColor into an FSM color variable on state entry and, with everyFrame
 * set, on each later frame. The component is resolved once in OnEnter, reused by OnUpdate and
 * released in OnExit.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

[ActionCategory("zz_DF GUI - Check / Listbox")]
[Tooltip("Gets the component's ShadowColor property")]
public sealed class DFGUIListboxGetShadowColor : FsmStateAction
{
	[RequiredField()]
	[CheckForComponent( typeof( dfListbox ) )]
	[Tooltip("The GameObject containing the dfListbox instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfListbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfListbox targetComponent;

	[RequiredField()]
	[UIHint( UIHint.Variable )]
	[Tooltip("Stores the ShadowColor value")]
	public FsmColor storeShadowColor;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	private dfListbox cachedTarget;

	public override void Reset()
	{
		cachedTarget = null;
		this.target = null;
		this.storeShadowColor = new FsmColor();
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		// An assigned targetComponent is used as is; only when it is unassigned is the first
		// dfListbox on the target GameObject fetched.
		cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfListbox>();
		// Without everyFrame the value is a snapshot; later shadow changes do not reach the
		// variable.
		this.storeShadowColor.Value = cachedTarget.ShadowColor;

		if( !everyFrame )
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if( everyFrame )
		{
			this.storeShadowColor.Value = cachedTarget.ShadowColor;
		}
	}

	public override void OnExit()
	{
		this.cachedTarget = null;
	}
	
}
