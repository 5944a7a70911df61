/*
 * Copies a rich text label's AutoHeight flag into an FSM bool when the state is entered, and again
 * on every update if everyFrame is set. OnEnter finds and caches the label, OnUpdate reuses that
 * cache, and OnExit releases it.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("zz_DF GUI - Label (RichText)")]
	[Tooltip("Gets the component's AutoHeight property")]
	public sealed class DFGUIRichTextLabelGetAutoHeight : FsmStateAction {

		[Tooltip("The GameObject containing the dfRichTextLabel instance")]
		[RequiredField]
		[CheckForComponent(typeof(dfRichTextLabel))]
		public FsmOwnerDefault target;

		[Tooltip("If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfRichTextLabel targetComponent;

		[Tooltip("Stores the AutoHeight value")]
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmBool storeAutoHeight;

		[Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;



		private dfRichTextLabel cachedTarget;

		public override void Reset() {
			cachedTarget = null;
			target = null;
			storeAutoHeight = new FsmBool();
			everyFrame = false;
		}

		public override void OnEnter() {
			// When targetComponent is assigned it is used directly; otherwise GetComponent picks
			// the first dfRichTextLabel on the resolved GameObject.
			this.cachedTarget = ( targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfRichTextLabel>() );

			this.storeAutoHeight.Value = this.cachedTarget.AutoHeight;

			// Finishing immediately makes this a one-shot read; everyFrame keeps the action
			// running so that OnUpdate refreshes the variable.
			if ( !everyFrame ) {
				Finish();
			}
		}

		public override void OnUpdate() {
			if ( everyFrame ) {
				this.storeAutoHeight.Value = this.cachedTarget.AutoHeight;
			}
		}
		public override void OnExit() {
			this.cachedTarget = null;
		}
	}
}
