/*
 * Writes a string from an FSM variable into a progress bar's ProgressSprite, once on entry or on
 * every update when everyFrame is set. OnEnter resolves and caches the component that OnUpdate and
 * OnExit use. With resetOnExit, the sprite seen on entry is saved and written back in OnExit, so
 * the change lasts only while the state is active.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("zz_DF GUI - Slider/Scroll/ProgressBar")]
	[Tooltip("Sets the component's ProgressSprite property")]
	public sealed class DFGUIProgressBarSetProgressSprite : FsmStateAction {

		[Tooltip("The GameObject containing the dfProgressBar instance")]
		[RequiredField]
		[CheckForComponent(typeof(dfProgressBar))]
		public FsmOwnerDefault target;

		[Tooltip( "If there is more than one dfProgressBar component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
		public dfProgressBar targetComponent;

		/// <summary>
		/// Despite its name and tooltip, this variable is read and applied to the component, never
		/// written.
		/// </summary>
		[Tooltip("Stores the ProgressSprite value")]
		[RequiredField]
		public FsmString storeProgressSprite;

		[Tooltip("If checked, the action runs each frame.")]
		public bool everyFrame;

		[Tooltip("If checked, resets the value of ProgressSprite when exiting.")]
		public bool resetOnExit;

		private string _previousValue;

		private dfProgressBar cachedTarget;

		public override void Reset() {
			cachedTarget = null;
			target = null;
			_previousValue = null;
			storeProgressSprite = new FsmString();
			everyFrame = false;
			resetOnExit = false;
		}

		public override void OnEnter() {
			this.cachedTarget = ( targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfProgressBar>() );

			// The old value must be captured before the assignment below overwrites it.
			if (resetOnExit) {
				this._previousValue = this.cachedTarget.ProgressSprite;
			}
			this.cachedTarget.ProgressSprite = this.storeProgressSprite.Value;



			if ( !everyFrame ) {
				Finish();
			}
		}

		public override void OnUpdate() {
			if ( everyFrame ) {
				this.cachedTarget.ProgressSprite = this.storeProgressSprite.Value;
			}
		}


		public override void OnExit() {
			if ( resetOnExit ) {
				this.cachedTarget.ProgressSprite = this._previousValue;
			}
			this._previousValue = null;
			this.cachedTarget = null;
		}
	}
}
