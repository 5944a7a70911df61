/*
 * Copies a rich text label's ContentSize, a Vector2, into an FSM Vector2 variable on entry and,
 * with everyFrame set, on each update, so the variable keeps tracking the current size. OnEnter
 * caches the label for OnUpdate, and OnExit clears it.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("zz_DF GUI - Label (RichText)")]
	[Tooltip("Gets the component's ContentSize property")]
	public sealed class DFGUIRichTextLabelGetContentSize : FsmStateAction {

		[Tooltip("The GameObject containing the dfRichTextLabel instance")]
		[RequiredField]
		[CheckForComponent(typeof(dfRichTextLabel))]
		public FsmOwnerDefault target;

		[Tooltip("If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfRichTextLabel targetComponent;

		[Tooltip("Stores the ContentSize value")]
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmVector2 storeContentSize;

		[Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;



		private dfRichTextLabel cachedTarget;

		public override void Reset() {
			cachedTarget = null;
			target = null;
			storeContentSize = new FsmVector2();
			everyFrame = false;
		}

		public override void OnEnter() {
			// The explicit component is used first; otherwise the first dfRichTextLabel on the
			// owner-default GameObject is taken.
			this.cachedTarget = ( targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfRichTextLabel>() );

			this.storeContentSize.Value = this.cachedTarget.ContentSize;

			// Without everyFrame, the action finishes after this single copy.
			if ( !everyFrame ) {
				Finish();
			}
		}

		public override void OnUpdate() {
			if ( everyFrame ) {
				this.storeContentSize.Value = this.cachedTarget.ContentSize;
			}
		}
		public override void OnExit() {
			this.cachedTarget = null;
		}
	}
}
