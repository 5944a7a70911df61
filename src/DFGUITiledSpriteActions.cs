/*
 * PlayMaker state actions that read and write a dfTiledSprite's TileScale and TileScroll, both
 * Vector2 values, through FSM Vector2 variables. The Get actions copy the component value into the
 * variable on enter and, with everyFrame, on each update. The Set actions push the variable into
 * the component the same way and, with resetOnExit, put back the value they captured on enter.
 * Every action resolves its component once in OnEnter, using the assigned targetComponent when
 * present and otherwise searching the owner GameObject, then drops the cached reference in OnExit.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using TooltipAttribute = HutongGames.PlayMaker.TooltipAttribute;

#region Get/Set

[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip("Gets the component's TileScale property")]
public sealed class DFGUITiledSpriteGetTileScale : FsmStateAction
{
	/// <summary>
	/// Shared by OnEnter and OnUpdate; it is set in OnEnter and set back to null by OnExit.
	/// </summary>
	private dfTiledSprite cachedTarget;

	[RequiredField]
	[CheckForComponent(typeof(dfTiledSprite))]
	[Tooltip("The GameObject containing the dfTiledSprite instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfTiledSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTiledSprite targetComponent;

	[UIHint(UIHint.Variable)]
	[Tooltip("Stores the TileScale value")]
	[RequiredField]
	public FsmVector2 storeTileScale;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.storeTileScale = new FsmVector2();
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		// Get component instance once
		this.cachedTarget = this.targetComponent ??
			Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfTiledSprite>();

		// Assigns the bound variable's Value, so the scale is visible to every action reading that
		// FSM variable.
		this.storeTileScale.Value = cachedTarget.TileScale;

		// Without everyFrame this is a one-shot read, and the finished action gets no OnUpdate
		// calls.
		if (!this.everyFrame)
		{
			base.Finish();
		}
	}

	public override void OnUpdate()
	{
		if (this.everyFrame)
		{
			this.storeTileScale.Value = cachedTarget.TileScale;
		}
	}

	public override void OnExit()
	{
		this.cachedTarget = null;
	}
}


[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip("Sets the component's TileScale property")]
public sealed class DFGUITiledSpriteSetTileScale : FsmStateAction
{
	/// <summary>
	/// Vector2 is a struct, so this holds a copy of the old scale; OnExit reads it only when
	/// resetOnExit is set and then clears it to (0,0).
	/// </summary>
	private Vector2 _previousValue;
	private dfTiledSprite cachedTarget;

	[RequiredField]
	[CheckForComponent(typeof(dfTiledSprite))]
	[Tooltip("The GameObject containing the dfTiledSprite instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfTiledSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTiledSprite targetComponent;

	[Tooltip("Stores the TileScale value")]
	[RequiredField]
	public FsmVector2 storeTileScale;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of TileScale when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this._previousValue = default(Vector2);
		this.storeTileScale = new FsmVector2();
		this.everyFrame = false;
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		// Get component instance once
		this.cachedTarget = this.targetComponent ??
			Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfTiledSprite>();

		// Example: the component has tile scale (1,1) and the variable holds (2,2). With
		// resetOnExit, (1,1) is captured here, the component shows (2,2) while the state runs, and
		// OnExit puts (1,1) back.
		if (this.resetOnExit)
		{
			this._previousValue = this.cachedTarget.TileScale;
		}

		this.cachedTarget.TileScale = this.storeTileScale.Value;

		if (!this.everyFrame)
		{
			base.Finish();
		}
	}

	public override void OnUpdate()
	{
		if (this.everyFrame)
		{
			// The variable's value is written unconditionally each frame, so it replaces any
			// change made to the component elsewhere during that frame's earlier work.
			this.cachedTarget.TileScale = this.storeTileScale.Value;
		}
	}

	public override void OnExit()
	{
		if (this.resetOnExit)
		{
			this.cachedTarget.TileScale = this._previousValue;
		}

		// Clearing after the restore keeps an old scale from lingering; the next OnEnter captures
		// a fresh one when resetOnExit is set.
		this._previousValue = default(Vector2);
		this.cachedTarget = null;
	}
}

[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip("Gets the component's TileScroll property")]
public sealed class DFGUITiledSpriteGetTileScroll : FsmStateAction
{
	private dfTiledSprite cachedTarget;

	[RequiredField]
	[CheckForComponent(typeof(dfTiledSprite))]
	[Tooltip("The GameObject containing the dfTiledSprite instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfTiledSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTiledSprite targetComponent;

	[UIHint(UIHint.Variable)]
	[Tooltip("Stores the TileScroll value")]
	[RequiredField]
	public FsmVector2 storeTileScroll;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this.storeTileScroll = new FsmVector2();
		this.everyFrame = false;
	}

	public override void OnEnter()
	{
		// Get component instance once
		this.cachedTarget = this.targetComponent ??
			Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfTiledSprite>();

		// Same flow as the TileScale getter, reading the scroll offset instead.
		this.storeTileScroll.Value = this.cachedTarget.TileScroll;

		if (!this.everyFrame)
		{
			base.Finish();
		}
	}

	public override void OnUpdate()
	{

		if (this.everyFrame)
		{
			this.storeTileScroll.Value = cachedTarget.TileScroll;
		}
	}

	public override void OnExit()
	{
		this.cachedTarget = null;
	}
}

[ActionCategory("zz_DF GUI - Sprite")]
[Tooltip("Sets the component's TileScroll property")]
public sealed class DFGUITiledSpriteSetTileScroll : FsmStateAction
{
	private Vector2 _previousValue;
	private dfTiledSprite cachedTarget;

	[RequiredField]
	[CheckForComponent(typeof(dfTiledSprite))]
	[Tooltip("The GameObject containing the dfTiledSprite instance")]
	public FsmOwnerDefault target;

	[Tooltip("If there is more than one dfTiledSprite component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
	public dfTiledSprite targetComponent;

	[Tooltip("Stores the TileScroll value")]
	[RequiredField]
	public FsmVector2 storeTileScroll;

	[Tooltip("If checked, the action runs each frame.")]
	public bool everyFrame;

	[Tooltip("If checked, resets the value of TileScroll when exiting.")]
	public bool resetOnExit;

	public override void Reset()
	{
		this.cachedTarget = null;
		this.target = null;
		this._previousValue = default(Vector2);
		this.storeTileScroll = new FsmVector2();
		this.everyFrame = false;
		this.resetOnExit = false;
	}

	public override void OnEnter()
	{
		// Get component instance once
		this.cachedTarget = this.targetComponent ??
			Fsm.GetOwnerDefaultTarget(this.target).GetComponent<dfTiledSprite>();

		if (this.resetOnExit)
		{
			// Captured before the write below, so OnExit restores the scroll offset the component
			// had when the state was entered, not the FSM value.
			this._previousValue = this.cachedTarget.TileScroll;
		}

		this.cachedTarget.TileScroll = this.storeTileScroll.Value;

		if (!this.everyFrame)
		{
			base.Finish();
		}
	}

	public override void OnUpdate()
	{
		if (this.everyFrame)
		{
			// With everyFrame set, the action never finishes by itself, so this repeats until the
			// state is left.
			this.cachedTarget.TileScroll = this.storeTileScroll.Value;
		}
	}

	public override void OnExit()
	{
		if (this.resetOnExit)
		{
			this.cachedTarget.TileScroll = this._previousValue;
		}

		this._previousValue = default(Vector2);
		this.cachedTarget = null;
	}
}

#endregion
