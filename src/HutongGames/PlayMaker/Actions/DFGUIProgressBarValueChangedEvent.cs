/*
 * Turns a progress bar's ValueChanged callback into an FSM event. OnEnter resolves the component
 * and subscribes a handler, and OnExit unsubscribes and clears the cache, so the handler is live
 * only while the state is active. Each callback copies the control and the new value into the
 * optional variables, then sends sendEvent to this FSM or to all FSMs, and can finish the action.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("zz_DF GUI - Slider/Scroll/ProgressBar")]
	[Tooltip("Sends an FSM event when a component's ValueChanged event is raised")]
	public sealed class DFGUIProgressBarValueChangedEvent : FsmStateAction {

		[RequiredField]
		[Tooltip("The dfProgressBar instance")]
		[CheckForComponent(typeof(dfProgressBar))]
		public FsmOwnerDefault target;

		[Tooltip( "If there is more than one dfProgressBar component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise." )]
		public dfProgressBar targetComponent;

		[RequiredField]
		[Tooltip("The FSM event to send when the event is raised.")]
		public FsmEvent sendEvent;

		[Tooltip("If checked, the event will be broadcast globally")]
		public bool broadcastEvent;

		/// <summary>
		/// When set, the first raised event finishes the action after the FSM event has been sent.
		/// </summary>
		public bool finishWhenEventFired;

		[UIHint(UIHint.Variable)]
		public FsmObject _control;

		[UIHint(UIHint.Variable)]
		public FsmFloat _value;

		private dfProgressBar cachedTarget;

		public override void Reset() {
			cachedTarget = null;
			target = null;
			sendEvent = null;
			_control = null;
			_value = null;
		}

		public override void OnEnter() {
			this.cachedTarget = ( targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfProgressBar>() );
			this.cachedTarget.ValueChanged += this.OnEventRaised;
		}

		public override void OnExit() {
			this.cachedTarget.ValueChanged -= this.OnEventRaised;
			this.cachedTarget = null;
		}

		private void OnEventRaised( dfControl control, float value ) {
			// When no variable is bound, the field is replaced by one built from the value through
			// implicit conversion.
			if( this._control != null ) this._control.Value = control;
			else this._control = control;
			if( this._value != null ) this._value.Value = value;
			else this._value = value;
			if ( this.broadcastEvent ) {
				PlayMakerFSM.BroadcastEvent( this.sendEvent );
			} else {
				this.Fsm.Event( this.sendEvent );
			}
			if ( this.finishWhenEventFired ) {
				Finish();
			}
		}
	}
}
