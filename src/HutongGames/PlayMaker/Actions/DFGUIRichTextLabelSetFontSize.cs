/*
 * Pushes an FSM int into a rich text label's FontSize on entry and, while everyFrame is set, on
 * every update. The label resolved in OnEnter is cached for OnUpdate and OnExit. When resetOnExit
 * is set, the size found on entry is kept and restored when the state exits.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("zz_DF GUI - Label (RichText)")]
	[Tooltip("Sets the component's FontSize property")]
	public sealed class DFGUIRichTextLabelSetFontSize : FsmStateAction {

		[Tooltip("The GameObject containing the dfRichTextLabel instance")]
		[RequiredField]
		[CheckForComponent(typeof(dfRichTextLabel))]
		public FsmOwnerDefault target;

		[Tooltip("If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfRichTextLabel targetComponent;

		[Tooltip("Stores the FontSize value")]
		[RequiredField]
		public FsmInt storeFontSize;

		[Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;

		[Tooltip("If checked, resets the value of FontSize when exiting.")]
		public bool resetOnExit;

		private int _previousValue;

		private dfRichTextLabel cachedTarget;

		public override void Reset() {
			cachedTarget = null;
			target = null;
			_previousValue = 0;
			storeFontSize = new FsmInt();
			everyFrame = false;
			resetOnExit = false;
		}

		public override void OnEnter() {
			this.cachedTarget = ( targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfRichTextLabel>() );

			// The size is captured before the write: for example, a label at size 12 that is set
			// to 20 here returns to 12 in OnExit.
			if (resetOnExit) {
				this._previousValue = this.cachedTarget.FontSize;
			}
			this.cachedTarget.FontSize = this.storeFontSize.Value;



			if ( !everyFrame ) {
				Finish();
			}
		}

		public override void OnUpdate() {
			if ( everyFrame ) {
				// Re-applying the value each frame keeps the label in step with the variable if it
				// changes while the state runs.
				this.cachedTarget.FontSize = this.storeFontSize.Value;
			}
		}


		public override void OnExit() {
			if ( resetOnExit ) {
				this.cachedTarget.FontSize = this._previousValue;
			}
			this._previousValue = 0;
			this.cachedTarget = null;
		}
	}
}
