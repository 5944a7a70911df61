/*
 * Reads a rich text label's BlankTextureSprite string into an FSM string variable, once on entry
 * or on every update while everyFrame is set. The label found in OnEnter is cached for OnUpdate
 * and released in OnExit.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("zz_DF GUI - Label (RichText)")]
	[Tooltip("Gets the component's BlankTextureSprite property")]
	public sealed class DFGUIRichTextLabelGetBlankTextureSprite : FsmStateAction {

		[Tooltip("The GameObject containing the dfRichTextLabel instance")]
		[RequiredField]
		[CheckForComponent(typeof(dfRichTextLabel))]
		public FsmOwnerDefault target;

		[Tooltip("If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfRichTextLabel targetComponent;

		[Tooltip("Stores the BlankTextureSprite value")]
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmString storeBlankTextureSprite;

		[Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;



		private dfRichTextLabel cachedTarget;

		public override void Reset() {
			cachedTarget = null;
			target = null;
			// A fresh FsmString replaces any earlier binding, so the slot holds an empty variable
			// object until one is assigned.
			storeBlankTextureSprite = new FsmString();
			everyFrame = false;
		}

		public override void OnEnter() {
			// An assigned targetComponent is preferred; otherwise the label is looked up on the
			// owner-default GameObject.
			this.cachedTarget = ( targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfRichTextLabel>() );

			this.storeBlankTextureSprite.Value = this.cachedTarget.BlankTextureSprite;

			if ( !everyFrame ) {
				Finish();
			}
		}

		public override void OnUpdate() {
			if ( everyFrame ) {
				this.storeBlankTextureSprite.Value = this.cachedTarget.BlankTextureSprite;
			}
		}
		public override void OnExit() {
			this.cachedTarget = null;
		}
	}
}
