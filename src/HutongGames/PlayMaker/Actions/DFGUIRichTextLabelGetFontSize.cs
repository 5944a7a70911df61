/*
 * Reads a rich text label's FontSize into an FSM int, once when the state starts or on every
 * update if everyFrame is set. The label is resolved and cached in OnEnter, read again from that
 * cache in OnUpdate, and forgotten in OnExit.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("zz_DF GUI - Label (RichText)")]
	[Tooltip("Gets the component's FontSize property")]
	public sealed class DFGUIRichTextLabelGetFontSize : FsmStateAction {

		[Tooltip("The GameObject containing the dfRichTextLabel instance")]
		[RequiredField]
		[CheckForComponent(typeof(dfRichTextLabel))]
		public FsmOwnerDefault target;

		[Tooltip( "If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
		public dfRichTextLabel targetComponent;

		[Tooltip("Stores the FontSize value")]
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmInt storeFontSize;

		[Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;



		private dfRichTextLabel cachedTarget;

		public override void Reset() {
			cachedTarget = null;
			target = null;
			storeFontSize = new FsmInt();
			everyFrame = false;
		}

		public override void OnEnter() {
			// A dragged-in targetComponent overrides the lookup, which matters when a GameObject
			// carries more than one label.
			this.cachedTarget = ( targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfRichTextLabel>() );

			this.storeFontSize.Value = this.cachedTarget.FontSize;

			// The read is one-shot unless everyFrame is set.
			if ( !everyFrame ) {
				Finish();
			}
		}

		public override void OnUpdate() {
			if ( everyFrame ) {
				this.storeFontSize.Value = this.cachedTarget.FontSize;
			}
		}
		public override void OnExit() {
			this.cachedTarget = null;
		}
	}
}
