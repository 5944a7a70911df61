/*
 * Copies a dfScrollPanel's UseScrollMomentum flag into a PlayMaker bool variable. The panel is
 * found and cached in OnEnter, which stores the flag once. With everyFrame set, OnUpdate repeats
 * the copy each frame so the variable follows the panel. OnExit releases the cached reference.
 */
using HutongGames.PlayMaker;

    [ActionCategory("zz_DF GUI - Container"), Tooltip("Gets the component's UseScrollMomentum property")]
	public sealed class DFGUIScrollPanelGetUseScrollMomentum : FsmStateAction
	{
		#region Action parameters

		[RequiredField, CheckForComponent(typeof(dfScrollPanel)), Tooltip("The GameObject containing the dfScrollPanel instance")]
		public FsmOwnerDefault target;

		[Tooltip("If there is more than one dfScrollPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
		public dfScrollPanel targetComponent;

		/// <summary>
		/// Output variable that receives the panel's flag; the action only writes to it and never
		/// reads it.
		/// </summary>
		[RequiredField, UIHint(UIHint.Variable), Tooltip("Stores the UseScrollMomentum value")]
		public FsmBool storeUseScrollMomentum;

        [Tooltip("If checked, the action runs each frame.")]
        public bool everyFrame;

        #endregion
		
		#region Action state and logic
		
		private dfScrollPanel cachedTarget;
		
		public override void Reset()
		{
			cachedTarget = null;
			target = null;
			storeUseScrollMomentum = new FsmBool();
            everyFrame = false;
		}
		
		public override void OnEnter()
		{
			
			cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfScrollPanel>();

			// The copy happens before Finish, so the variable is already filled when the action
			// reports itself done.
			storeUseScrollMomentum.Value = cachedTarget.UseScrollMomentum;

	        if (!everyFrame) {
	            Finish();
	        }
		
		}
		
		public override void OnUpdate()
		{
			
			if(everyFrame)
			{
				storeUseScrollMomentum.Value = cachedTarget.UseScrollMomentum;
			}
			
        }
		
        // Called when the state is exited
        public override void OnExit() {
            cachedTarget = null;
        }	
	
        #endregion

	}
