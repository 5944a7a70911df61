/*
 * Tests two PlayMaker actions that set engine-wide settings: pausing and resuming audio, and the
 * quality level. Each checks the engine stub's static value after the FSM has run the action.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

namespace Scripts.Tests
{
	public class EngineActionsTests : Scene
	{
		[Fact]
		public void AudioListenerPausePausesAndResumesAllAudio()
		{
			var pause = Action<AudioListenerPause>();
			pause.pauseAudioListener = true;
			// pauseAudioListener is left unset here, so this action is expected to resume audio.
			var resume = Action<AudioListenerPause>();

			var fsm = new GameObject().AddComponent<PlayMakerFSM>();
			fsm.Fsm.AddState("Pause", pause);
			fsm.Fsm.AddState("Resume", resume);
			fsm.Fsm.AddTransition("Pause", "RESUME", "Resume");
			EngineLoop.Frame();
			Assert.True(AudioListener.pause);

			// Sending RESUME directly moves the FSM without waiting for a frame.
			fsm.Fsm.Event(new FsmEvent("RESUME"));
			Assert.False(AudioListener.pause);
		}

		[Fact]
		public void SetQualityLevelSetsTheEnginesLevel()
		{
			var set = Action<SetQualityLevel>();
			set.levelIndex = 3;

			RunStates(new GameObject(), new FsmStateAction[] { set });

			Assert.Equal(3, QualitySettings.GetQualityLevel());
		}
	}
}
