/*
 * Sets a dfScrollPanel's WrapLayout from the storeWrapLayout field when a PlayMaker state is
 * entered, and keeps writing it each frame if everyFrame is set. With resetOnExit checked, OnEnter
 * remembers the panel's prior WrapLayout before changing it, and OnExit writes it back. The cached
 * panel and saved value are then cleared.
 */
using HutongGames.PlayMaker;

    [ActionCategory("zz_DF GUI - Container"), Tooltip("Sets the component's WrapLayout property")]
	public sealed class DFGUIScrollPanelSetWrapLayout : FsmStateAction
	{
		#region Action parameters

        [RequiredField, CheckForComponent(typeof(dfScrollPanel)), Tooltip("The GameObject containing the dfScrollPanel instance")]
        public FsmOwnerDefault target;

        [Tooltip("If there is more than one dfScrollPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
        public dfScrollPanel targetComponent;

        [RequiredField, Tooltip("Stores the WrapLayout value")]
        public FsmBool storeWrapLayout;

        [Tooltip("If checked, the action runs each frame.")]
        public bool everyFrame;

        [Tooltip("If checked, resets the value of WrapLayout when exiting.")]
        public bool resetOnExit;

        #endregion
		
		#region Action state and logic
		
		private bool _previousValue;
		private dfScrollPanel cachedTarget;
		
		public override void Reset()
		{
			cachedTarget = null;
			target = null;
			_previousValue = false;
			storeWrapLayout = new FsmBool();
            everyFrame = false;
            resetOnExit = false;
        }
		
		public override void OnEnter()
		{

	        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfScrollPanel>();
			
			if(resetOnExit)
			{
				_previousValue = cachedTarget.WrapLayout;
			}

			cachedTarget.WrapLayout = storeWrapLayout.Value;
			
	        if (!everyFrame) {
	            Finish();
	        }
		
		}
		
		public override void OnUpdate()
		{
			
			if(everyFrame)
			{
				// Each frame writes the field's current value again, so changes to a bound FSM
				// variable reach the panel while the state runs.
				cachedTarget.WrapLayout = storeWrapLayout.Value;
			}
			
        }

		// Called when the state is exited
		public override void OnExit()
		{
			// The restore runs before the saved value is cleared; reversing those two steps would
			// write false back every time.
			if(resetOnExit)
			{
				cachedTarget.WrapLayout = _previousValue;
			}

			_previousValue = false;
			cachedTarget = null;
		}

		#endregion
	
	}
