/*
 * Checks that the listbox, dropdown and scroll panel actions drive their controls, and that the
 * controls' events reach listening FSMs. Each test puts a control on a new GameObject. It then
 * queues actions into states through the Scene helpers RunStates, Run and Listen, and reads the
 * control or the actions' store fields. Setters sit in an earlier state than the getters that read
 * them, so the getters run only after the setters' state has finished.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

namespace Scripts.Tests
{
	public class ListAndScrollTests : Scene
	{
		/// <summary>
		/// Builds an action of type T and sets its "_item" field by reflection, as the editor
		/// would. T must have a public field of that name, because GetField returns null otherwise
		/// and the SetValue call then throws.
		/// </summary>
		private static T AddItem<T>(string item) where T : FsmStateAction, new()
		{
			var add = Action<T>();
			Field(add, "_item", (FsmString)item);
			return add;
		}

		[Fact]
		public void ListboxItemsSelectionAndScrollingWorkThroughItsActions()
		{
			var go = new GameObject("List");
			var list = go.AddComponent<dfListbox>();
			// The last assertion expects a scroll position of 50 once index 3 is made visible in a
			// list of this height.
			list.Height = 50f;
			var select = Action<DFGUIListboxSetSelectedIndex>();
			// Index 3 is the fourth item, "d", which the item getter in the same state must read
			// back.
			select.storeSelectedIndex = 3;
			var item = Action<DFGUIListboxGetSelectedItem>();
			var ensure = Action<DFGUIListboxCallEnsureVisible>();
			ensure._index = 3;
			var scroll = Action<DFGUIListboxGetScrollPosition>();

			// The first state adds the four items. The second selects, reads, scrolls and reads
			// the position, and starts only when the first finishes.
			RunStates(go,
				new FsmStateAction[] { AddItem<DFGUIListboxCallAddItem>("a"), AddItem<DFGUIListboxCallAddItem>("b"),
					AddItem<DFGUIListboxCallAddItem>("c"), AddItem<DFGUIListboxCallAddItem>("d") },
				new FsmStateAction[] { select, item, ensure, scroll });

			Assert.Equal(new[] { "a", "b", "c", "d" }, list.Items);
			Assert.Equal("d", item.storeSelectedItem.Value);
			Assert.Equal(50f, scroll.storeScrollPosition.Value);
		}

		[Fact]
		public void ListboxClicksAndSelectionChangesReachTheFsm()
		{
			var go = new GameObject("List");
			var list = go.AddComponent<dfListbox>();
			list.AddItem("a");
			list.AddItem("b");
			var clicked = Action<DFGUIListboxItemClickedEvent>();
			var item = new FsmInt();
			clicked._value = item;
			var clickFsm = Listen(go, clicked);
			var changed = Action<DFGUIListboxSelectedIndexChangedEvent>();
			var changeFsm = Listen(go, changed);

			// One simulated click on index 1 must raise the click event with that index and also
			// change the selection, so both listening FSMs move to Heard.
			list.OnItemClicked(1);

			Assert.Equal("Heard", clickFsm.Fsm.ActiveStateName);
			Assert.Equal(1, item.Value);
			Assert.Equal("Heard", changeFsm.Fsm.ActiveStateName);
			Assert.Equal("b", list.SelectedValue);
		}

		[Fact]
		public void DropdownItemsPopupAndSelectionWorkThroughItsActions()
		{
			var go = new GameObject("Dropdown");
			var dropdown = go.AddComponent<dfDropdown>();
			var select = Action<DFGUIDropdownSetSelectedValue>();
			// "Hard" is the second item added, so the index getter in the next state must give 1.
			select.storeSelectedValue = "Hard";
			var index = Action<DFGUIDropdownGetSelectedIndex>();

			RunStates(go,
				new FsmStateAction[] { AddItem<DFGUIDropdownCallAddItem>("Easy"), AddItem<DFGUIDropdownCallAddItem>("Hard"),
					Action<DFGUIDropdownCallOpenPopup>() },
				new FsmStateAction[] { select, index });
			Assert.True(dropdown.IsPopupOpen);
			Assert.Equal(1, index.storeSelectedIndex.Value);

			// Close runs in a new FSM on the same GameObject; the popup opened in the first state
			// is still open until then.
			Run(go, Action<DFGUIDropdownCallClosePopup>());
			Assert.False(dropdown.IsPopupOpen);
		}

		[Fact]
		public void DropdownSelectionChangeReachesTheFsm()
		{
			var go = new GameObject("Dropdown");
			var dropdown = go.AddComponent<dfDropdown>();
			dropdown.AddItem("Easy");
			var changed = Action<DFGUIDropdownSelectedIndexChangedEvent>();
			// Starts at -1 so that the expected 0 proves the event wrote the index.
			var index = new FsmInt { Value = -1 };
			changed._value = index;
			var fsm = Listen(go, changed);

			// Setting the property directly, not through an action, must still raise the change
			// event.
			dropdown.SelectedIndex = 0;

			Assert.Equal("Heard", fsm.Fsm.ActiveStateName);
			Assert.Equal(0, index.Value);
		}

		/// <summary>
		/// Adds a 100 by 100 scroll panel with the given number of rows, each 150 wide and 40 high,
		/// at y = i * 40. With 5 rows the content spans 150 by 200, which is 50 wider and 100
		/// taller than the view.
		/// </summary>
		private static dfScrollPanel PanelWithRows(GameObject go, int rows)
		{
			var panel = go.AddComponent<dfScrollPanel>();
			panel.Size = new Vector2(100f, 100f);
			for (int i = 0; i < rows; i++)
			{
				var row = panel.AddControl(new GameObject("Row" + i).AddComponent<dfPanel>());
				row.Size = new Vector2(150f, 40f);
				row.RelativePosition = new Vector3(0f, i * 40f, 0f);
			}
			return panel;
		}

		[Fact]
		public void ScrollPanelCommandsMoveTheScrollPositionAndLayOutTheChildren()
		{
			var go = new GameObject("Panel");
			var panel = PanelWithRows(go, 5);
			var position = Action<DFGUIScrollPanelGetScrollPosition>();

			RunStates(go, new FsmStateAction[] { Action<DFGUIScrollPanelCallScrollToBottom>(), Action<DFGUIScrollPanelCallScrollToRight>() },
				new FsmStateAction[] { position });
			// Scrolling to the bottom and right reaches the overflow: 150 - 100 = 50 across and
			// 200 - 100 = 100 down.
			Assert.Equal(new Vector2(50f, 100f), position.storeScrollPosition.Value);

			Run(go, Action<DFGUIScrollPanelCallScrollToTop>(), Action<DFGUIScrollPanelCallScrollToLeft>());
			Assert.Equal(Vector2.zero, panel.ScrollPosition);

			panel.ScrollPosition = new Vector2(5f, 5f);
			// Reset brings the scroll back to zero, and FitToContents resizes the panel to the 150
			// by 200 content.
			Run(go, Action<DFGUIScrollPanelCallReset>(), Action<DFGUIScrollPanelCallFitToContents>());
			Assert.Equal(Vector2.zero, panel.ScrollPosition);
			Assert.Equal(new Vector2(150f, 200f), panel.Size);

			// Centring 150 by 200 content in 250 by 300 leaves 100 spare each way, so the offset
			// is 50. Row 4 then sits at 4 * 40 + 50 = 210.
			panel.Size = new Vector2(250f, 300f);
			Run(go, Action<DFGUIScrollPanelCallCenterChildControls>());
			Assert.Equal(new Vector3(50f, 50f, 0f), panel.Controls[0].RelativePosition);
			Assert.Equal(new Vector3(50f, 210f, 0f), panel.Controls[4].RelativePosition);
		}
	}
}
