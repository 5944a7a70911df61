/*
 * Writes the int held in storeScrollWheelAmount into a dfScrollPanel's ScrollWheelAmount when a
 * PlayMaker state is entered, and also every frame if everyFrame is set. With resetOnExit, OnEnter
 * saves the panel's current value before overwriting it, and OnExit writes that value back, so the
 * change lasts only while the state is active.
 */
using HutongGames.PlayMaker;

    [ActionCategory("zz_DF GUI - Container"), Tooltip("Sets the component's ScrollWheelAmount property")]
	public sealed class DFGUIScrollPanelSetScrollWheelAmount : FsmStateAction
	{
		#region Action parameters

        [RequiredField, CheckForComponent(typeof(dfScrollPanel)), Tooltip("The GameObject containing the dfScrollPanel instance")]
        public FsmOwnerDefault target;

        [Tooltip("If there is more than one dfScrollPanel component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
        public dfScrollPanel targetComponent;

        [RequiredField, Tooltip("Stores the ScrollWheelAmount value")]
        public FsmInt storeScrollWheelAmount;

        [Tooltip("If checked, the action runs each frame.")]
        public bool everyFrame;

        [Tooltip("If checked, resets the value of ScrollWheelAmount when exiting.")]
        public bool resetOnExit;

        #endregion
		
		#region Action state and logic
		
		/// <summary>
		/// Panel value saved before OnEnter's write; it is meaningful only when resetOnExit was set
		/// at entry.
		/// </summary>
		private int _previousValue;
		private dfScrollPanel cachedTarget;
		
		public override void Reset()
		{
			cachedTarget = null;
			target = null;
			_previousValue = 0;
			storeScrollWheelAmount = new FsmInt();
            everyFrame = false;
            resetOnExit = false;
        }
		
		public override void OnEnter()
		{

	        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfScrollPanel>();
			
			// The capture must come before the assignment below; done after it, the saved value
			// would equal the new one and the restore would change nothing. For example, with the
			// panel at 10 and the field at 25, the panel reads 25 during the state and 10 again
			// after exit.
			if(resetOnExit)
			{
				_previousValue = cachedTarget.ScrollWheelAmount;
			}

			cachedTarget.ScrollWheelAmount = storeScrollWheelAmount.Value;
			
	        if (!everyFrame) {
	            Finish();
	        }
		
		}
		
		public override void OnUpdate()
		{
			
			if(everyFrame)
			{
				cachedTarget.ScrollWheelAmount = storeScrollWheelAmount.Value;
			}
			
        }

		// Called when the state is exited
		public override void OnExit()
		{
			if(resetOnExit)
			{
				cachedTarget.ScrollWheelAmount = _previousValue;
			}

			_previousValue = 0;
			cachedTarget = null;
		}

		#endregion
	
	}
