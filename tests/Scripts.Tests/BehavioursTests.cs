/*
 * Tests single game behaviours: ads with their pause control, store and rating links, the trial
 * timer, the name filter, logging, the sleep setting and a following camera. Each test builds a
 * GameObject and adds the component under test. It then calls the component's methods directly, or
 * invokes them by name and lets EngineLoop.Frame run them. Results are read from the component's
 * fields or from the engine stubs' process-wide statics, such as the last opened URL, the unload
 * count, the sleep timeout and PlayerPrefs.
 */
using System;
using System.IO;
using ChartboostSDK;
using UnityEngine;
using Xunit;

namespace Scripts.Tests
{
	public class BehavioursTests : Scene
	{
		[Fact]
		public void AdsFollowThePrefetchSettingAndShowOnlyWhatWasCached()
		{
			var scene = new GameObject("Ads");
			var ads = scene.AddComponent<Chartboost33ShowInt2>();
			var pauseControl = scene.AddComponent<ChartboostPauseControl>();
			ads.preFetchVideo = false;
			// The prefetch setting is only checked after a frame has passed, so the component has
			// had a frame in which to apply it.
			EngineLoop.Frame();
			Assert.False(Chartboost.shouldPrefetchVideoContent);

			// Nothing has been cached yet, so this show is expected to leave the pause control's
			// AddVisible false.
			ads.ShowInterst();
			EngineLoop.Frame();
			Assert.False(pauseControl.AddVisible);

			ads.CacheInterst();
			ads.ShowInterst();
			EngineLoop.Frame();
			Assert.True(pauseControl.AddVisible);

			Chartboost.closeImpression();
			// The earlier cache was spent on the interstitial that was just closed, so showing
			// again without a new cache should show nothing.
			ads.ShowInterst();
			EngineLoop.Frame();
			Assert.False(pauseControl.AddVisible);

			ads.CacheMoreGames();
			ads.ShowMoreGames();
			EngineLoop.Frame();
			Assert.True(pauseControl.AddVisible);
			Chartboost.closeImpression();
		}

		[Fact]
		public void RateCallsOpenTheirLinksAndUnloadAssetsFreesAssets()
		{
			var rate = new GameObject().AddComponent<MyRateCall>();

			rate.PlaystoreFreeRate();
			// Both store links share the market prefix and differ only in their Free or Pro
			// ending.
			Assert.StartsWith("market://details?id=", Application.lastOpenedURL);
			Assert.EndsWith("Free", Application.lastOpenedURL);
			rate.PlaystoreProUpgrade();
			Assert.StartsWith("market://details?id=", Application.lastOpenedURL);
			Assert.EndsWith("Pro", Application.lastOpenedURL);
			rate.TunesFreeRate();
			Assert.Equal("http://itunes.apple.com/app/idFREE_APP_ID", Application.lastOpenedURL);
			rate.TunesProUgrade();
			Assert.Equal("http://itunes.apple.com/app/idPRO_APP_ID", Application.lastOpenedURL);
			rate.Impressum();
			Assert.Equal("http://www.studio.example/", Application.lastOpenedURL);

			// The counter is a process-wide static that other tests may also raise, so the test
			// checks for one more than the value read here, not for a count of one.
			int before = Resources.unloadUnusedAssetsCount;
			rate.UnloadAssets();
			Assert.Equal(before + 1, Resources.unloadUnusedAssetsCount);
		}

		[Fact]
		public void TheTrialCompareIsBeforeItsWaitUntilTheWaitHasPassed()
		{
			var trial = new GameObject().AddComponent<SystemTimeEncrypt>();
			// Both invoked methods are expected to run in the next frame, with the trial start
			// first, so CompareDates has a stored start date to read.
			trial.Invoke("TrialGameStart", 0f);
			trial.Invoke("CompareDates", 0f);
			EngineLoop.Frame();
			Assert.Equal(-1, trial.trialCompare);

			// The shortest wait the timer takes is a minute; it really passes here.
			trial.trialWaitMinutes = 1;
			// Waits 61 seconds, just past the one-minute wait, so this test alone takes over a
			// minute.
			System.Threading.Thread.Sleep(61000);
			trial.Invoke("CompareDates", 0f);
			EngineLoop.Frame();
			Assert.Equal(1, trial.trialCompare);
		}

		[Fact]
		public void TheIntegrityCheckFailsOnceOneStoredKeyIsChanged()
		{
			var trial = new GameObject().AddComponent<SystemTimeEncrypt>();
			trial.Invoke("TrialGameStart", 0f);
			trial.Invoke("IdentDates", 0f);
			EngineLoop.Frame();
			Assert.Equal(0, trial.checkIntegrity);

			// Reads the stored pic2 value as a long, adds 600000000 and writes it back.
			// Convert.ToInt64 would throw if TrialGameStart had not stored a number under pic2.
			PlayerPrefs.SetString("pic2", (Convert.ToInt64(PlayerPrefs.GetString("pic2")) + 600000000L).ToString());
			trial.Invoke("IdentDates", 0f);
			EngineLoop.Frame();
			Assert.NotEqual(0, trial.checkIntegrity);
		}

		[Fact]
		public void ATrialThatNeverStartedHasNoDateToCompare()
		{
			var trial = new GameObject().AddComponent<SystemTimeEncrypt>();
			trial.Invoke("CompareDates", 0f);

			// No trial was started, so no start date is stored. The test expects CompareDates'
			// FormatException to come out of EngineLoop.Frame rather than be caught there.
			Assert.Throws<FormatException>(() => EngineLoop.Frame());
		}

		[Fact]
		public void TheNameFilterKeepsLettersDigitsAndSpaces()
		{
			var filter = new GameObject().AddComponent<RestrictTextInput>();
			filter.textInput = "Jo-Ann 7!ü";

			filter.ConvertInput();

			// From "Jo-Ann 7!ü" the hyphen, '!' and 'ü' are dropped, giving "JoAnn 7". The space
			// and the digit stay, and so does every ASCII letter.
			Assert.Equal("JoAnn 7", filter.correctedOutput);
		}

		[Fact]
		public void SendLogWarningWritesTheMessageAndTheNumber()
		{
			var log = new GameObject().AddComponent<SimpleLog>();
			log.logInt = 3;
			var output = new StringWriter();
			TextWriter console = Console.Out;
			// The Debug stub writes to the console, so Console.Out is captured here. The finally
			// block restores it even if the call throws, so later tests still write to the real
			// console.
			Console.SetOut(output);
			try
			{
				log.SendLogWarning();
			}
			finally
			{
				Console.SetOut(console);
			}

			Assert.Contains("PM:3", output.ToString());
		}

		[Fact]
		public void SleepSettingSwitchesBetweenNeverAndTheSystemSetting()
		{
			var sleep = new GameObject().AddComponent<SleepSetting>();

			sleep.NeverSleep();
			// -1 and -2 are SleepTimeout.NeverSleep and SleepTimeout.SystemSetting.
			Assert.Equal(-1, Screen.sleepTimeout);
			sleep.SystemSleep();
			Assert.Equal(-2, Screen.sleepTimeout);
		}

		[Fact]
		public void TheCameraClosesInOnItsPlaceBehindTheTarget()
		{
			var target = new GameObject("Car");
			target.transform.position = new Vector3(10f, 0f, 0f);
			var follow = new GameObject("Camera").AddComponent<SmoothDamp>();
			follow.target = target.transform;
			// The car's position plus an offset of (0, 5, -10). The test expects the camera to
			// settle here.
			var end = new Vector3(10f, 5f, -10f);

			EngineLoop.Frame(0.1f);
			float first = (follow.transform.position - end).magnitude;
			EngineLoop.Run(100, 0.1f);

			// end.magnitude is 15, the distance from the origin to end. A first step that is under
			// 15 and still over 1 shows the camera moved toward end without jumping onto it.
			Assert.True(first < end.magnitude && first > 1f);
			// The 100 further frames of 0.1 s each give 10 seconds, after which the camera should
			// be within 0.01 of end.
			Assert.True((follow.transform.position - end).magnitude < 0.01f);
		}
	}
}
