/*
 * PlayMaker action that copies a dfLabel's AutoHeight flag into an FSM bool variable, once when
 * its state is entered or on every frame with everyFrame. It uses the assigned component when
 * there is one, otherwise the dfLabel found on the owner-default GameObject.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#region dfLabel (RichText)


[ActionCategory( "zz_DF GUI - Label (RichText)" )]
[Tooltip( "Gets the component's AutoHeight property" )]
public sealed class DFGUILabelGetAutoHeight : FsmStateAction
{
    #region Public Variables

	[CheckForComponent(typeof(dfLabel))]
	[RequiredField()]
	[Tooltip("The GameObject containing the dfLabel instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfLabel targetComponent;

	[RequiredField()]
	[UIHint( UIHint.Variable )]
	[Tooltip("Stores the AutoHeight value")]
	public FsmBool storeAutoHeight;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;
	
    #endregion
	
	#region Local variables
	
	private dfLabel cachedTarget;

	#endregion
	
	#region FsmStateAction overrides
	
	public override void Reset()
	{
        cachedTarget = null;

		target = null;

		storeAutoHeight = new FsmBool(){};

		everyFrame = false;
	}

	/// <summary>
	/// Reads AutoHeight right after resolving the label; without everyFrame, Finish stops further
	/// OnUpdate calls, so the variable keeps the value from entry.
	/// </summary>
	public override void OnEnter()
	{
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfLabel>();

		storeAutoHeight.Value = cachedTarget.AutoHeight;
		
		if( !everyFrame )
			Finish();
	}

	public override void OnUpdate()
	{
		if( everyFrame )
			storeAutoHeight.Value = cachedTarget.AutoHeight;
	}

	/// <summary>
	/// Clears only the cache; the bool variable keeps its last value.
	/// </summary>
	public override void OnExit()
	{
		
		cachedTarget = null;
	}

	#endregion
}
#endregion
