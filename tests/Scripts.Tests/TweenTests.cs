/*
 * Checks that the Color and Color32 tween actions play, pause, resume, stop and reset tweens. It
 * also checks that each tween event reaches a listening FSM with the tween as sender.
 * EngineLoop.Run advances a count of frames, with a time step where one is given, so progress can
 * be checked against elapsed time.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

namespace Scripts.Tests
{
	public class TweenTests : Scene
	{
		/// <summary>
		/// A one-second tween from black to white at full alpha, so the tests read progress from
		/// the red channel.
		/// </summary>
		private static dfTweenColor Tween(GameObject go)
		{
			var tween = go.AddComponent<dfTweenColor>();
			tween.StartValue = new Color(0f, 0f, 0f, 1f);
			tween.EndValue = new Color(1f, 1f, 1f, 1f);
			tween.Length = 1f;
			return tween;
		}

		[Fact]
		public void ColourTweensPlayToTheirEndAndReportEachStep()
		{
			var go = new GameObject("Fade");
			var tween = Tween(go);
			var events = new FsmStateAction[]
			{
				Action<DFGUITweenColorTweenStartedEvent>(), Action<DFGUITweenColorTweenPausedEvent>(),
				Action<DFGUITweenColorTweenResumedEvent>(), Action<DFGUITweenColorTweenStoppedEvent>(),
				Action<DFGUITweenColorTweenResetEvent>(), Action<DFGUITweenColorTweenCompletedEvent>(),
			};
			var fsms = new PlayMakerFSM[events.Length];
			var senders = new NamedVariable[events.Length];
			for (int i = 0; i < events.Length; i++)
			{
				// Bind gives each event action new output variables. Its "_sender" variable is
				// kept so the sender can be checked at the end.
				senders[i] = Bind(events[i])["_sender"];
				fsms[i] = Listen(go, events[i]);
			}

			Run(go, Action<DFGUITweenColorCallPlay>());
			// Thirty frames of 0.01 advance the one-second tween by 0.3. The next 30 frames, while
			// paused, add nothing.
			EngineLoop.Run(30, 0.01f);
			Run(go, Action<DFGUITweenColorCallPause>());
			EngineLoop.Run(30, 0.01f);
			// The frame that ran the Play state moved it by one default frame too.
			Assert.Equal(0.3f + 1f / 60f, tween.Value.r, 3);
			Run(go, Action<DFGUITweenColorCallResume>());
			// Eighty more frames cover 0.8 seconds, more than the 1 - 0.317 left, so the tween
			// ends at white.
			EngineLoop.Run(80, 0.01f);
			Assert.Equal(new Color(1f, 1f, 1f, 1f), tween.Value);
			Run(go, Action<DFGUITweenColorCallReset>());
			Assert.Equal(new Color(0f, 0f, 0f, 1f), tween.Value);
			// Play followed by Stop raises the stopped event, the only one not raised earlier.
			Run(go, Action<DFGUITweenColorCallPlay>(), Action<DFGUITweenColorCallStop>());

			for (int i = 0; i < events.Length; i++)
			{
				Assert.Equal("Heard", fsms[i].Fsm.ActiveStateName);
				Assert.Same(tween, ValueOf(senders[i]));
			}
		}

		[Fact]
		public void Color32TweensAnswerTheirActionsToo()
		{
			var go = new GameObject("Fade32");
			var tween = go.AddComponent<dfTweenColor32>();
			tween.StartValue = new Color32(0, 0, 0, 255);
			tween.EndValue = new Color32(200, 100, 0, 255);
			tween.AutoRun = true;
			var completed = Action<DFGUITweenColor32TweenCompletedEvent>();
			var sender = new FsmObject();
			completed._sender = sender;
			var completedFsm = Listen(go, completed);
			var pausedSender = new FsmObject();
			// These two are built with object initializers instead of Action<T>, so Reset is never
			// called on them.
			var paused = Listen(go, new DFGUITweenColor32TweenPausedEvent { _sender = pausedSender });
			var resetSender = new FsmObject();
			var reset = Listen(go, new DFGUITweenColor32TweenResetEvent { _sender = resetSender });

			Run(go, Action<DFGUITweenColor32CallStart>());
			Run(go, Action<DFGUITweenColor32CallPause>(), Action<DFGUITweenColor32CallResume>());
			// Seventy frames of the default step must carry the tween to its end value and raise
			// completed.
			EngineLoop.Run(70);
			Assert.Equal(new Color32(200, 100, 0, 255), tween.Value);
			Assert.Equal("Heard", completedFsm.Fsm.ActiveStateName);
			Assert.Same(tween, sender.Value);

			// Reset after Stop returns to the start value. The paused listener already heard the
			// earlier pause.
			Run(go, Action<DFGUITweenColor32CallPlay>(), Action<DFGUITweenColor32CallStop>(), Action<DFGUITweenColor32CallReset>());
			Assert.Equal(new Color32(0, 0, 0, 255), tween.Value);
			Assert.Equal("Heard", paused.Fsm.ActiveStateName);
			Assert.Same(tween, pausedSender.Value);
			Assert.Equal("Heard", reset.Fsm.ActiveStateName);
			Assert.Same(tween, resetSender.Value);
		}

		[Fact]
		public void ADisabledTweenDoesNotAdvanceUntilItIsEnabled()
		{
			var go = new GameObject("Fade");
			var tween = Tween(go);
			// Play is called directly, and the disable action then keeps the tween from advancing
			// while it still reports playing.
			tween.Play();

			Run(go, Action<DFGUITweenColorCallDisable>());
			EngineLoop.Run(200, 0.01f);
			Assert.Equal(0f, tween.Value.r);
			Assert.True(tween.IsPlaying);

			Run(go, Action<DFGUITweenColorCallEnable>());
			EngineLoop.Run(200, 0.01f);
			// Once enabled, 200 frames of 0.01 exceed the one-second length, so the tween reaches
			// the end and stops playing.
			Assert.Equal(1f, tween.Value.r);
			Assert.False(tween.IsPlaying);
		}
	}
}
