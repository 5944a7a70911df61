/*
 * Copies a progress bar's Value into an FSM float variable, once on entering the state or, with
 * everyFrame set, again on each update. OnEnter resolves the component and caches it for OnUpdate,
 * and OnExit drops that cache, so OnUpdate relies on OnEnter having run first.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("zz_DF GUI - Slider/Scroll/ProgressBar")]
	[Tooltip("Gets the component's Value property")]
	public sealed class DFGUIProgressBarGetValue : FsmStateAction {

		[Tooltip("The GameObject containing the dfProgressBar instance")]
		[RequiredField]
		[CheckForComponent(typeof(dfProgressBar))]
		public FsmOwnerDefault target;

		[Tooltip( "If there is more than one dfProgressBar component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
		public dfProgressBar targetComponent;

		[Tooltip("Stores the Value value")]
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmFloat storeValue;

		[Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;



		private dfProgressBar cachedTarget;

		public override void Reset() {
			cachedTarget = null;
			target = null;
			storeValue = new FsmFloat();
			everyFrame = false;
		}

		public override void OnEnter() {
			// An explicitly assigned component wins; otherwise the first dfProgressBar found on
			// the owner-default GameObject is used.
			this.cachedTarget = ( targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfProgressBar>() );

			this.storeValue.Value = this.cachedTarget.Value;

			// Finishing here ends the action after the single read, so the per-frame copy in
			// OnUpdate happens only when everyFrame is set.
			if ( !everyFrame ) {
				Finish();
			}
		}

		public override void OnUpdate() {
			if ( everyFrame ) {
				this.storeValue.Value = this.cachedTarget.Value;
			}
		}
		public override void OnExit() {
			this.cachedTarget = null;
		}
	}
}
