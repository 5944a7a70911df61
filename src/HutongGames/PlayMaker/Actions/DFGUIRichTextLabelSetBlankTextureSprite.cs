/*
 * Sets a rich text label's BlankTextureSprite from an FSM string variable, once on entry or on
 * every update when everyFrame is set. OnEnter resolves and caches the label for the other
 * callbacks. With resetOnExit, the sprite name in place on entry is saved and restored in OnExit,
 * making the change temporary.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("zz_DF GUI - Label (RichText)")]
	[Tooltip("Sets the component's BlankTextureSprite property")]
	public sealed class DFGUIRichTextLabelSetBlankTextureSprite : FsmStateAction {

		[Tooltip("The GameObject containing the dfRichTextLabel instance")]
		[RequiredField]
		[CheckForComponent(typeof(dfRichTextLabel))]
		public FsmOwnerDefault target;

		[Tooltip("If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfRichTextLabel targetComponent;

		/// <summary>
		/// This supplies the sprite name to apply; the action only reads it.
		/// </summary>
		[Tooltip("Stores the BlankTextureSprite value")]
		[RequiredField]
		public FsmString storeBlankTextureSprite;

		[Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;

		[Tooltip("If checked, resets the value of BlankTextureSprite when exiting.")]
		public bool resetOnExit;

		private string _previousValue;

		private dfRichTextLabel cachedTarget;

		public override void Reset() {
			cachedTarget = null;
			target = null;
			_previousValue = null;
			storeBlankTextureSprite = new FsmString();
			everyFrame = false;
			resetOnExit = false;
		}

		public override void OnEnter() {
			this.cachedTarget = ( targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfRichTextLabel>() );

			// The earlier sprite is recorded only when a restore is wanted, and before the new
			// value replaces it.
			if (resetOnExit) {
				this._previousValue = this.cachedTarget.BlankTextureSprite;
			}
			this.cachedTarget.BlankTextureSprite = this.storeBlankTextureSprite.Value;



			if ( !everyFrame ) {
				Finish();
			}
		}

		public override void OnUpdate() {
			if ( everyFrame ) {
				this.cachedTarget.BlankTextureSprite = this.storeBlankTextureSprite.Value;
			}
		}


		public override void OnExit() {
			if ( resetOnExit ) {
				// This restores exactly what OnEnter saw, even if OnUpdate rewrote the sprite on
				// later frames.
				this.cachedTarget.BlankTextureSprite = this._previousValue;
			}
			this._previousValue = null;
			this.cachedTarget = null;
		}
	}
}
