/*
 * Tests the PlayMaker actions for dfButton, dfLabel and dfPanel. Set and get actions run in an FSM
 * on the component's GameObject. The test then reads the component's properties, or the action's
 * store variables, to see what was written or read. Event actions are attached with Listen. The
 * test drives the control itself, by a mouse call or a property change, and expects the FSM to
 * reach "Heard" with the action's _value filled in. Colours go in as Color and come back on the
 * control as Color32, and the reverse.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

namespace Scripts.Tests
{
	public class ButtonLabelPanelTests : Scene
	{
		[Fact]
		public void ButtonPropertiesAndItsStateChangeReachTheFsm()
		{
			var go = new GameObject("Button");
			var button = go.AddComponent<dfButton>();
			button.Text = "Start";
			var getText = Action<DFGUIButtonGetText>();
			var setHover = Action<DFGUIButtonSetHoverTextColor>();
			setHover.storeHoverTextColor = new Color(1f, 0f, 0f, 1f);
			var setSprite = Action<DFGUIButtonSetPressedSprite>();
			setSprite.storePressedSprite = "button-down";
			Run(go, getText, setHover, setSprite);
			Assert.Equal("Start", getText.storeText.Value);
			// The stored red Color (1, 0, 0, 1) lands on the button as Color32 (255, 0, 0, 255):
			// each channel is clamped, multiplied by 255 and rounded.
			Assert.Equal(new Color32(255, 0, 0, 255), button.HoverTextColor);
			Assert.Equal("button-down", button.PressedSprite);

			var stateChanged = Action<DFGUIButtonButtonStateChangedEvent>();
			var state = new FsmString();
			// Binding _value to a variable the test keeps lets it read the state name the action
			// writes.
			stateChanged._value = state;
			var fsm = Listen(go, stateChanged);
			// A mouse-down should put the button into its Pressed state, which the action reports
			// through _value.
			button.OnMouseDown(new dfMouseEventArgs(button));

			Assert.Equal("Heard", fsm.Fsm.ActiveStateName);
			Assert.Equal("Pressed", state.Value);
		}

		[Fact]
		public void LabelTextIsReadWrittenAndItsChangeReachesTheFsm()
		{
			var go = new GameObject("Label");
			var label = go.AddComponent<dfLabel>();
			var setText = Action<DFGUILabelSetText>();
			setText.storeText = "Score: 10";
			var setScale = Action<DFGUILabelSetTextScale>();
			setScale.storeTextScale = 2f;
			var getWrap = Action<DFGUILabelGetWordWrap>();
			label.WordWrap = true;
			Run(go, setText, setScale, getWrap);
			Assert.Equal("Score: 10", label.Text);
			Assert.Equal(2f, label.TextScale);
			Assert.True(getWrap.storeWordWrap.Value);

			var changed = Action<DFGUILabelTextChangedEvent>();
			var text = new FsmString();
			changed._value = text;
			var fsm = Listen(go, changed);
			// Changing the Text property is the change the event action listens for.
			label.Text = "Score: 20";

			Assert.Equal("Heard", fsm.Fsm.ActiveStateName);
			Assert.Equal("Score: 20", text.Value);
		}

		[Fact]
		public void OutlineShadowAndMarkupActionsKeepTheirValues()
		{
			var go = new GameObject("Label");
			var label = go.AddComponent<dfLabel>();
			var outline = Action<DFGUILabelSetOutline>();
			outline.storeOutline = true;
			var shadow = Action<DFGUILabelSetShadowColor>();
			shadow.storeShadowColor = new Color(0f, 0f, 1f, 1f);
			var markup = Action<DFGUILabelGetProcessMarkup>();
			label.ProcessMarkup = true;

			Run(go, outline, shadow, markup);

			Assert.True(label.Outline);
			Assert.Equal(new Color32(0, 0, 255, 255), label.ShadowColor);
			Assert.True(markup.storeProcessMarkup.Value);
		}

		[Fact]
		public void PanelBackgroundIsReadAndWritten()
		{
			var go = new GameObject("Panel");
			var panel = go.AddComponent<dfPanel>();
			panel.BackgroundSprite = "frame";
			var setColor = Action<DFGUIPanelSetBackgroundColor>();
			setColor.storeBackgroundColor = new Color(0f, 1f, 0f, 1f);
			var getColor = Action<DFGUIPanelGetBackgroundColor>();
			var getSprite = Action<DFGUIPanelGetBackgroundSprite>();

			// The setter runs in the first state and both getters in the second, so the getters
			// read the colour after it was set.
			RunStates(go, new FsmStateAction[] { setColor }, new FsmStateAction[] { getColor, getSprite });

			Assert.Equal(new Color32(0, 255, 0, 255), panel.BackgroundColor);
			// The Color32 (0, 255, 0, 255) converts back to exactly (0, 1, 0, 1), because 255/255
			// is 1 and 0/255 is 0. Channels that are not multiples of 1/255 would not come back
			// exactly.
			Assert.Equal(new Color(0f, 1f, 0f, 1f), getColor.storeBackgroundColor.Value);
			Assert.Equal("frame", getSprite.storeBackgroundSprite.Value);
		}
	}
}
