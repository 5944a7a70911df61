/*
 * Pushes an FSM float into a progress bar's Value, once on entry or on every update while
 * everyFrame is set. The component is resolved in OnEnter and cached for OnUpdate and OnExit. When
 * resetOnExit is set, the value found on entry is kept in _previousValue and restored when the
 * state exits.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("zz_DF GUI - Slider/Scroll/ProgressBar")]
	[Tooltip("Sets the component's Value property")]
	public sealed class DFGUIProgressBarSetValue : FsmStateAction {

		[Tooltip("The GameObject containing the dfProgressBar instance")]
		[RequiredField]
		[CheckForComponent(typeof(dfProgressBar))]
		public FsmOwnerDefault target;

		[Tooltip( "If there is more than one dfProgressBar component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
		public dfProgressBar targetComponent;

		/// <summary>
		/// This float is the value written to the bar; the action never stores into it.
		/// </summary>
		[Tooltip("Stores the Value value")]
		[RequiredField]
		public FsmFloat storeValue;

		[Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;

		[Tooltip("If checked, resets the value of Value when exiting.")]
		public bool resetOnExit;

		private float _previousValue;

		private dfProgressBar cachedTarget;

		public override void Reset() {
			cachedTarget = null;
			target = null;
			_previousValue = 0;
			storeValue = new FsmFloat();
			everyFrame = false;
			resetOnExit = false;
		}

		public override void OnEnter() {
			this.cachedTarget = ( targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfProgressBar>() );

			// It is read before the write below, so the restore puts back the bar's own value: for
			// example, 0.25 is saved, 0.8 is applied, and 0.25 returns on exit.
			if (resetOnExit) {
				this._previousValue = this.cachedTarget.Value;
			}
			this.cachedTarget.Value = this.storeValue.Value;



			if ( !everyFrame ) {
				Finish();
			}
		}

		public override void OnUpdate() {
			if ( everyFrame ) {
				this.cachedTarget.Value = this.storeValue.Value;
			}
		}


		public override void OnExit() {
			if ( resetOnExit ) {
				this.cachedTarget.Value = this._previousValue;
			}
			this._previousValue = 0;
			this.cachedTarget = null;
		}
	}
}
