/*
 * A PlayMaker state action that calls CenterChildControls on a dfScrollPanel when its state is
 * entered. If everyFrame is set, it calls it again on every update until the state exits. OnEnter
 * resolves and caches the panel, OnUpdate reuses that cached reference, and OnExit drops it.
 */
using HutongGames.PlayMaker;

    [ActionCategory("zz_DF GUI - Container")]
    public sealed class DFGUIScrollPanelCallCenterChildControls : FsmStateAction
    {
		#region Action parameters

        [RequiredField, CheckForComponent(typeof(dfScrollPanel)), Tooltip("The GameObject containing the dfScrollPanel component")]
        public FsmOwnerDefault target;

        [Tooltip("If there is more than one dfScrollPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
        public dfScrollPanel targetComponent;

        [Tooltip("If checked, the action runs each frame.")]
        public bool everyFrame;
		
		#endregion
		
		#region Action state and logic
		
		/// <summary>
		/// Set in OnEnter and read by OnUpdate, so OnUpdate relies on OnEnter having run first
		/// during the same visit to the state.
		/// </summary>
		private dfScrollPanel cachedTarget;
		
		public override void Reset()
		{
			cachedTarget = null;
			target = null;
            everyFrame = false;
        }
		
		public override void OnEnter()
		{

	        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfScrollPanel>();

	        cachedTarget.CenterChildControls();
			
	        if (!everyFrame) {
	            Finish();
	        }
		
		}
		
		public override void OnUpdate()
		{
			
			if(everyFrame)
			{
				cachedTarget.CenterChildControls();
			}
			
        }

		// Called when the state is exited
		public override void OnExit()
		{
			cachedTarget = null;
		}

		#endregion

	}
