/*
 * Applies an FSM bool to a rich text label's AllowScrolling, once on entry or on every update
 * while everyFrame is set. OnEnter resolves and caches the label used by OnUpdate and OnExit. With
 * resetOnExit, the flag found on entry is remembered and put back in OnExit, so scrolling is
 * switched only for the time the state is active.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("zz_DF GUI - Label (RichText)")]
	[Tooltip("Sets the component's AllowScrolling property")]
	public sealed class DFGUIRichTextLabelSetAllowScrolling : FsmStateAction {

		[Tooltip("The GameObject containing the dfRichTextLabel instance")]
		[RequiredField]
		[CheckForComponent(typeof(dfRichTextLabel))]
		public FsmOwnerDefault target;

		[Tooltip("If there is more than one dfRichTextLabel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfRichTextLabel targetComponent;

		/// <summary>
		/// The bool read here is applied to the label; nothing is stored into it.
		/// </summary>
		[Tooltip("Stores the AllowScrolling value")]
		[RequiredField]
		public FsmBool storeAllowScrolling;

		[Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;

		[Tooltip("If checked, resets the value of AllowScrolling when exiting.")]
		public bool resetOnExit;

		private bool _previousValue;

		private dfRichTextLabel cachedTarget;

		public override void Reset() {
			cachedTarget = null;
			target = null;
			_previousValue = false;
			storeAllowScrolling = new FsmBool();
			everyFrame = false;
			resetOnExit = false;
		}

		public override void OnEnter() {
			this.cachedTarget = ( targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfRichTextLabel>() );

			// Saving happens before the write below: for example, a label with scrolling on that
			// is set to false here gets true back on exit.
			if (resetOnExit) {
				this._previousValue = this.cachedTarget.AllowScrolling;
			}
			this.cachedTarget.AllowScrolling = this.storeAllowScrolling.Value;



			if ( !everyFrame ) {
				Finish();
			}
		}

		public override void OnUpdate() {
			if ( everyFrame ) {
				this.cachedTarget.AllowScrolling = this.storeAllowScrolling.Value;
			}
		}


		public override void OnExit() {
			if ( resetOnExit ) {
				this.cachedTarget.AllowScrolling = this._previousValue;
			}
			this._previousValue = false;
			this.cachedTarget = null;
		}
	}
}
