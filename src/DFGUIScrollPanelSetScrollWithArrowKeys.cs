/*
 * Sets a dfScrollPanel's ScrollWithArrowKeys from the storeScrollWithArrowKeys field when a
 * PlayMaker state is entered, repeating the write every frame if everyFrame is set. When
 * resetOnExit is checked, the panel's prior flag is saved in OnEnter before being overwritten and
 * put back in OnExit. This makes the setting temporary for the life of the state.
 */
using HutongGames.PlayMaker;

    [ActionCategory("zz_DF GUI - Container"), Tooltip("Sets the component's ScrollWithArrowKeys property")]
	public sealed class DFGUIScrollPanelSetScrollWithArrowKeys : FsmStateAction
	{
		#region Action parameters

        [RequiredField, CheckForComponent(typeof(dfScrollPanel)), Tooltip("The GameObject containing the dfScrollPanel instance")]
        public FsmOwnerDefault target;

        [Tooltip("If there is more than one dfScrollPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
        public dfScrollPanel targetComponent;

        [RequiredField, Tooltip("Stores the ScrollWithArrowKeys value")]
        public FsmBool storeScrollWithArrowKeys;

        [Tooltip("If checked, the action runs each frame.")]
        public bool everyFrame;

        [Tooltip("If checked, resets the value of ScrollWithArrowKeys when exiting.")]
        public bool resetOnExit;

        #endregion
		
		#region Action state and logic
		
		/// <summary>
		/// Holds the panel's flag from before the first write; filled only when resetOnExit is set.
		/// </summary>
		private bool _previousValue;
		private dfScrollPanel cachedTarget;
		
		public override void Reset()
		{
			cachedTarget = null;
			target = null;
			_previousValue = false;
			storeScrollWithArrowKeys = new FsmBool();
            everyFrame = false;
            resetOnExit = false;
        }
		
		public override void OnEnter()
		{

	        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfScrollPanel>();
			
			if(resetOnExit)
			{
				_previousValue = cachedTarget.ScrollWithArrowKeys;
			}

			cachedTarget.ScrollWithArrowKeys = storeScrollWithArrowKeys.Value;
			
	        if (!everyFrame) {
	            Finish();
	        }
		
		}
		
		public override void OnUpdate()
		{
			
			if(everyFrame)
			{
				cachedTarget.ScrollWithArrowKeys = storeScrollWithArrowKeys.Value;
			}
			
        }

		// Called when the state is exited
		public override void OnExit()
		{
			// Restores the flag saved in OnEnter. For example, if the panel starts true and the
			// field is false with resetOnExit set, the panel is false while the state runs and
			// true again after exit. Every-frame writes in between do not touch the saved copy.
			if(resetOnExit)
			{
				cachedTarget.ScrollWithArrowKeys = _previousValue;
			}

			_previousValue = false;
			cachedTarget = null;
		}

		#endregion
	
	}
