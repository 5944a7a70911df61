/*
 * Scrolls a dfScrollPanel to its left edge from a PlayMaker state by calling ScrollToLeft on
 * entry. With everyFrame set, it repeats the call each update until the state exits. OnEnter
 * resolves and caches the panel, and OnExit releases it.
 */
using HutongGames.PlayMaker;

    [ActionCategory("zz_DF GUI - Container")]
    public sealed class DFGUIScrollPanelCallScrollToLeft : FsmStateAction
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
		
		public override void Reset()
		{
			cachedTarget = null;
			target = null;
            everyFrame = false;
        }
		
		public override void OnEnter()
		{

	        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfScrollPanel>();

	        cachedTarget.ScrollToLeft();
			
	        if (!everyFrame) {
	            Finish();
	        }
		
		}
		
		/// <summary>
		/// PlayMaker only calls this while the action is unfinished, which happens only when
		/// everyFrame was set in OnEnter; the guard restates that condition.
		/// </summary>
		public override void OnUpdate()
		{
			
			if(everyFrame)
			{
				cachedTarget.ScrollToLeft();
			}
			
		}

		// Called when the state is exited
		public override void OnExit()
		{
			cachedTarget = null;
		}

		#endregion

	}
