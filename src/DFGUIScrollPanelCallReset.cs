/*
 * Calls the dfScrollPanel's own Reset method from a PlayMaker state, once on entry or, with
 * everyFrame, also on every update while the state stays active. The panel reference is resolved
 * in OnEnter and cleared in OnExit.
 */
using HutongGames.PlayMaker;

    [ActionCategory("zz_DF GUI - Container")]
    public sealed class DFGUIScrollPanelCallReset : FsmStateAction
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
		
		private dfScrollPanel cachedTarget;
		
		/// <summary>
		/// PlayMaker calls this override to restore the action's inspector defaults; it is
		/// unrelated to the panel's Reset method invoked in OnEnter and OnUpdate.
		/// </summary>
		public override void Reset()
		{
			cachedTarget = null;
			target = null;
            everyFrame = false;
        }
		
		public override void OnEnter()
		{

	        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfScrollPanel>();

	        cachedTarget.Reset();
			
	        if (!everyFrame) {
	            Finish();
	        }
		
		}
		
		public override void OnUpdate()
		{
			
			if(everyFrame)
			{
				cachedTarget.Reset();
			}
			
		}

		// Called when the state is exited
		public override void OnExit()
		{
			cachedTarget = null;
		}

		#endregion

	}
