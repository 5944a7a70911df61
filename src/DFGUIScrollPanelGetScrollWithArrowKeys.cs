/*
 * Copies a dfScrollPanel's ScrollWithArrowKeys flag into a PlayMaker bool variable. OnEnter
 * resolves and caches the panel, then stores the flag once. If everyFrame is checked, OnUpdate
 * refreshes the variable every frame until the state exits. OnExit drops the cached panel.
 */
using HutongGames.PlayMaker;

    [ActionCategory("zz_DF GUI - Container"), Tooltip("Gets the component's ScrollWithArrowKeys property")]
	public sealed class DFGUIScrollPanelGetScrollWithArrowKeys : FsmStateAction
	{
		#region Action parameters

		[RequiredField, CheckForComponent(typeof(dfScrollPanel)), Tooltip("The GameObject containing the dfScrollPanel instance")]
		public FsmOwnerDefault target;

		[Tooltip("If there is more than one dfScrollPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfScrollPanel targetComponent;

		[RequiredField, UIHint(UIHint.Variable), Tooltip("Stores the ScrollWithArrowKeys value")]
		public FsmBool storeScrollWithArrowKeys;

        [Tooltip("If checked, the action runs each frame.")]
        public bool everyFrame;

        #endregion
		
		#region Action state and logic
		
		private dfScrollPanel cachedTarget;
		
		public override void Reset()
		{
			cachedTarget = null;
			target = null;
			// Gives the output field a new FsmBool holder, so OnEnter and OnUpdate always have a
			// non-null object whose Value they can assign.
			storeScrollWithArrowKeys = new FsmBool();
            everyFrame = false;
		}
		
		public override void OnEnter()
		{
			
			cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfScrollPanel>();

			storeScrollWithArrowKeys.Value = cachedTarget.ScrollWithArrowKeys;

	        if (!everyFrame) {
	            Finish();
	        }
		
		}
		
		public override void OnUpdate()
		{
			
			if(everyFrame)
			{
				// Without everyFrame, the variable keeps the value read at state entry and goes
				// stale if the panel's setting changes later.
				storeScrollWithArrowKeys.Value = cachedTarget.ScrollWithArrowKeys;
			}
			
        }
		
        // Called when the state is exited
        public override void OnExit() {
            cachedTarget = null;
        }	
	
        #endregion

	}
