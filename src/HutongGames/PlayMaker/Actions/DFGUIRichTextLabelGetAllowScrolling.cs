/*
 * Reads a rich text label's AllowScrolling flag into an FSM bool, on entry and, with everyFrame
 * set, on each update. The label is resolved once in OnEnter and cached, so OnUpdate keeps reading
 * that same instance until OnExit clears it.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("zz_DF GUI - Label (RichText)")]
	[Tooltip("Gets the component's AllowScrolling property")]
	public sealed class DFGUIRichTextLabelGetAllowScrolling : FsmStateAction {

		[Tooltip("The GameObject containing the dfRichTextLabel instance")]
		[RequiredField]
		[CheckForComponent(typeof(dfRichTextLabel))]
		public FsmOwnerDefault target;

		[Tooltip("If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfRichTextLabel targetComponent;

		[Tooltip("Stores the AllowScrolling value")]
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmBool storeAllowScrolling;

		[Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;



		private dfRichTextLabel cachedTarget;

		public override void Reset() {
			cachedTarget = null;
			target = null;
			storeAllowScrolling = new FsmBool();
			everyFrame = false;
		}

		public override void OnEnter() {
			// A component dragged into targetComponent takes precedence over looking one up on the
			// owner-default GameObject.
			this.cachedTarget = ( targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfRichTextLabel>() );

			this.storeAllowScrolling.Value = this.cachedTarget.AllowScrolling;

			// Without everyFrame, the action finishes right after the one read.
			if ( !everyFrame ) {
				Finish();
			}
		}

		public override void OnUpdate() {
			if ( everyFrame ) {
				this.storeAllowScrolling.Value = this.cachedTarget.AllowScrolling;
			}
		}
		public override void OnExit() {
			this.cachedTarget = null;
		}
	}
}
