/*
 * A PlayMaker action that, when its state is entered, sets Unity's global audio pause flag to its
 * field and then finishes at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Audio)]
	[Tooltip("Sets Audio Listener to pause. unpausing causes exception! unity bug?")]
	public class AudioListenerPause : FsmStateAction
	{
		[RequiredField]
		public bool pauseAudioListener;
		
		public override void Reset()
		{
			pauseAudioListener = false;
			// Reset also clears the live global pause, not only the field.
			AudioListener.pause = false;
		}
		
		
		public override void OnEnter()
		{
			AudioListener.pause = pauseAudioListener;
			Finish();
		}
		
		

	}
}
