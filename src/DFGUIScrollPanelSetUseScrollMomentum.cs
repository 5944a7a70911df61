/*
 * Sets a dfScrollPanel's UseScrollMomentum from the storeUseScrollMomentum field on entering a
 * PlayMaker state, and again every frame if everyFrame is set. With resetOnExit, the panel's
 * original flag is stored before the first write and restored in OnExit. The cached panel and
 * saved flag are then cleared for the next visit.
 */
using HutongGames.PlayMaker;

    [ActionCategory("zz_DF GUI - Container"), Tooltip("Sets the component's UseScrollMomentum property")]
	public sealed class DFGUIScrollPanelSetUseScrollMomentum : FsmStateAction
	{
		#region Action parameters

        [RequiredField, CheckForComponent(typeof(dfScrollPanel)), Tooltip("The GameObject containing the dfScrollPanel instance")]
        public FsmOwnerDefault target;

        [Tooltip("If there is more than one dfScrollPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
        public dfScrollPanel targetComponent;

        /// <summary>
        /// Supplies the value written to the panel; it may be a constant or an FSM variable.
        /// </summary>
        [RequiredField, Tooltip("Stores the UseScrollMomentum value")]
        public FsmBool storeUseScrollMomentum;

        [Tooltip("If checked, the action runs each frame.")]
        public bool everyFrame;

        [Tooltip("If checked, resets the value of UseScrollMomentum when exiting.")]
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
			storeUseScrollMomentum = new FsmBool();
            everyFrame = false;
            resetOnExit = false;
        }
		
		public override void OnEnter()
		{

	        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfScrollPanel>();
			
			if(resetOnExit)
			{
				_previousValue = cachedTarget.UseScrollMomentum;
			}

			cachedTarget.UseScrollMomentum = storeUseScrollMomentum.Value;
			
	        if (!everyFrame) {
	            Finish();
	        }
		
		}
		
		public override void OnUpdate()
		{
			
			if(everyFrame)
			{
				cachedTarget.UseScrollMomentum = storeUseScrollMomentum.Value;
			}
			
        }

		// Called when the state is exited
		public override void OnExit()
		{
			if(resetOnExit)
			{
				cachedTarget.UseScrollMomentum = _previousValue;
			}

			// The saved flag is cleared after any restore, so no value carries into the next
			// visit; OnEnter refills it when resetOnExit is set.
			_previousValue = false;
			cachedTarget = null;
		}

		#endregion
	
	}
