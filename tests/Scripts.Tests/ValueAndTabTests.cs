/*
 * Checks the slider, scrollbar and progress bar value actions and the tabstrip and tab container
 * selection actions. Each also has its change event heard by a listening FSM. Listeners are set up
 * before the actions run, so a setter's change is what moves each FSM to Heard and fills its bound
 * value.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

namespace Scripts.Tests
{
	public class ValueAndTabTests : Scene
	{
		[Fact]
		public void SliderScrollbarAndProgressBarValuesAreWrittenReadAndReported()
		{
			var go = new GameObject("Values");
			var slider = go.AddComponent<dfSlider>();
			var scrollbar = go.AddComponent<dfScrollbar>();
			var progress = go.AddComponent<dfProgressBar>();
			var sliderChanged = Action<DFGUISliderValueChangedEvent>();
			var sliderValue = new FsmFloat();
			sliderChanged._value = sliderValue;
			var sliderFsm = Listen(go, sliderChanged);
			var scrollChanged = Action<DFGUIScrollbarValueChangedEvent>();
			var scrollValue = new FsmFloat();
			scrollChanged._value = scrollValue;
			var scrollFsm = Listen(go, scrollChanged);
			var progressChanged = Action<DFGUIProgressBarValueChangedEvent>();
			var progressValue = new FsmFloat();
			progressChanged._value = progressValue;
			var progressFsm = Listen(go, progressChanged);
			var setSlider = Action<DFGUISliderSetValue>();
			// Each control gets a different value, so each listener's value shows which control
			// raised its event.
			setSlider.storeValue = 40f;
			var setScroll = Action<DFGUIScrollbarSetValue>();
			setScroll.storeValue = 0.25f;
			var setProgress = Action<DFGUIProgressBarSetValue>();
			setProgress.storeValue = 0.75f;
			var sprite = Action<DFGUIProgressBarSetProgressSprite>();
			sprite.storeProgressSprite = "bar";
			var getSlider = Action<DFGUISliderGetValue>();

			// The slider getter sits in the second state, so it reads back what the first state
			// set.
			RunStates(go, new FsmStateAction[] { setSlider, setScroll, setProgress, sprite }, new FsmStateAction[] { getSlider });

			Assert.Equal(40f, getSlider.storeValue.Value);
			Assert.Equal(0.25f, scrollbar.Value);
			Assert.Equal(0.75f, progress.Value);
			Assert.Equal("bar", progress.ProgressSprite);
			Assert.Equal("Heard", sliderFsm.Fsm.ActiveStateName);
			Assert.Equal(40f, sliderValue.Value);
			Assert.Equal("Heard", scrollFsm.Fsm.ActiveStateName);
			Assert.Equal(0.25f, scrollValue.Value);
			Assert.Equal("Heard", progressFsm.Fsm.ActiveStateName);
			Assert.Equal(0.75f, progressValue.Value);
		}

		/// <summary>
		/// Adds a tabstrip with the given number of button tabs added in order, so Controls[i] is
		/// tab i.
		/// </summary>
		private static dfTabstrip Strip(GameObject go, int tabs)
		{
			var strip = go.AddComponent<dfTabstrip>();
			for (int i = 0; i < tabs; i++)
			{
				strip.AddControl(new GameObject("Tab" + i).AddComponent<dfButton>());
			}
			return strip;
		}

		[Fact]
		public void TabstripSelectionAndTabsWorkThroughItsActions()
		{
			var go = new GameObject("Tabs");
			var strip = Strip(go, 3);
			var changed = Action<DFGUITabstripSelectedIndexChangedEvent>();
			var index = new FsmInt();
			changed._value = index;
			var fsm = Listen(go, changed);
			var disable = Action<DFGUITabstripCallDisableTab>();
			// Tab 1 is disabled in the same state that selects tab 2. Selecting 2 must raise the
			// change event with 2.
			disable._index = 1;
			var select = Action<DFGUITabstripSetSelectedIndex>();
			select.storeSelectedIndex = 2;
			var get = Action<DFGUITabstripGetSelectedIndex>();

			RunStates(go, new FsmStateAction[] { disable, select }, new FsmStateAction[] { get });
			Assert.False(strip.Controls[1].IsEnabled);
			Assert.Equal(2, get.storeSelectedIndex.Value);
			Assert.Equal("Heard", fsm.Fsm.ActiveStateName);
			Assert.Equal(2, index.Value);

			var enable = Action<DFGUITabstripCallEnableTab>();
			enable._index = 1;
			// Enabling runs in a new FSM on the same GameObject.
			Run(go, enable);
			Assert.True(strip.Controls[1].IsEnabled);
		}

		[Fact]
		public void TabContainerShowsTheSelectedPageAlone()
		{
			var go = new GameObject("Pages");
			var container = go.AddComponent<dfTabContainer>();
			for (int i = 0; i < 3; i++)
			{
				container.AddControl(new GameObject("Page" + i).AddComponent<dfPanel>());
			}
			var changed = Action<DFGUITabContainerSelectedIndexChangedEvent>();
			var index = new FsmInt();
			changed._value = index;
			var fsm = Listen(go, changed);
			var select = Action<DFGUITabContainerSetSelectedIndex>();
			select.storeSelectedIndex = 1;

			// Selecting index 1 must show page 1 alone and hide the other two.
			Run(go, select);
			Assert.Equal(new[] { false, true, false }, new[] { container.Controls[0].IsVisible, container.Controls[1].IsVisible, container.Controls[2].IsVisible });
			Assert.Equal("Heard", fsm.Fsm.ActiveStateName);
			Assert.Equal(1, index.Value);
		}
	}
}
