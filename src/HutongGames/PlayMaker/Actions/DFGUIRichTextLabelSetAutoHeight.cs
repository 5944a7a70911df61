/*
 * Writes an FSM bool into a rich text label's AutoHeight on entry and, with everyFrame set, on
 * each update. The label is found once in OnEnter and cached. When resetOnExit is set, its
 * AutoHeight at entry is kept in _previousValue and written back in OnExit.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("zz_DF GUI - Label (RichText)")]
	[Tooltip("Sets the component's AutoHeight property")]
	public sealed class DFGUIRichTextLabelSetAutoHeight : FsmStateAction {

		[Tooltip("The GameObject containing the dfRichTextLabel instance")]
		[RequiredField]
		[CheckForComponent(typeof(dfRichTextLabel))]
		public FsmOwnerDefault target;

		[Tooltip("If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfRichTextLabel targetComponent;

		[Tooltip("Stores the AutoHeight value")]
		[RequiredField]
		public FsmBool storeAutoHeight;

		[Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;

		[Tooltip("If checked, resets the value of AutoHeight when exiting.")]
		public bool resetOnExit;

		private bool _previousValue;

		private dfRichTextLabel cachedTarget;

		public override void Reset() {
			cachedTarget = null;
			target = null;
			_previousValue = false;
			storeAutoHeight = new FsmBool();
			everyFrame = false;
			resetOnExit = false;
		}

		public override void OnEnter() {
			this.cachedTarget = ( targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfRichTextLabel>() );

			// The capture must come before the assignment, or the restore would write back the new
			// value instead of the original.
			if (resetOnExit) {
				this._previousValue = this.cachedTarget.AutoHeight;
			}
			this.cachedTarget.AutoHeight = this.storeAutoHeight.Value;



			if ( !everyFrame ) {
				Finish();
			}
		}

		public override void OnUpdate() {
			if ( everyFrame ) {
				this.cachedTarget.AutoHeight = this.storeAutoHeight.Value;
			}
		}


		public override void OnExit() {
			if ( resetOnExit ) {
				this.cachedTarget.AutoHeight = this._previousValue;
			}
			// The saved flag and the cached label are cleared on every exit, whether or not a
			// restore happened.
			this._previousValue = false;
			this.cachedTarget = null;
		}
	}
}
