/*
 * Tests the PlayMaker actions that act on a dfControl: getters, setters, command calls, and event
 * listeners for input and for property changes. xUnit builds a new instance for each test, so
 * every test starts with its own owner GameObject holding one dfControl. Get and set actions run
 * through Run on the owner, and the test then compares the control with the actions' variables.
 * Event actions are attached with Listen on a fresh GameObject. The control is then driven, and
 * the test expects the listening FSM to have moved to "Heard" with every bound variable holding
 * the right value. The last tests cover reset on exit, everyFrame, targetComponent, local against
 * broadcast events, and behaviour after the state exits.
 */
using System;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

namespace Scripts.Tests
{
	public class ControlActionsTests : Scene
	{
		private readonly GameObject owner;
		private readonly dfControl control;

		public ControlActionsTests()
		{
			owner = new GameObject("Control");
			control = owner.AddComponent<dfControl>();
		}

		[Fact]
		public void GetActionsReadTheControlIntoVariables()
		{
			control.Color = new Color32(10, 20, 30, 255);
			control.Size = new Vector2(120f, 40f);
			control.Tooltip = "Play";
			var color = Action<DFGUIControlGetColor>();
			var size = Action<DFGUIControlGetSize>();
			var width = Action<DFGUIControlGetWidth>();
			var tooltip = Action<DFGUIControlGetTooltip>();
			var visible = Action<DFGUIControlGetIsVisible>();

			Run(owner, color, size, width, tooltip, visible);

			// The expected value is cast from the same Color32, because 10/255, 20/255 and 30/255
			// are not round decimals.
			Assert.Equal((Color)new Color32(10, 20, 30, 255), color.storeColor.Value);
			Assert.Equal(new Vector2(120f, 40f), size.storeSize.Value);
			// Width is expected to be the x of the size set above.
			Assert.Equal(120f, width.storeWidth.Value);
			Assert.Equal("Play", tooltip.storeTooltip.Value);
			// Nothing hid the control, so it is expected to be visible by default.
			Assert.True(visible.storeIsVisible.Value);
		}

		[Fact]
		public void SetActionsWriteVariablesIntoTheControl()
		{
			var parent = new GameObject("Parent").AddComponent<dfControl>();
			parent.Position = new Vector3(100f, 50f, 0f);
			// Making the control a child of a parent at (100, 50) gives the relative position a
			// base to add to.
			parent.AddControl(control);
			var opacity = Action<DFGUIControlSetOpacity>();
			opacity.storeOpacity = 0.5f;
			var height = Action<DFGUIControlSetHeight>();
			height.storeHeight = 30f;
			var relative = Action<DFGUIControlSetRelativePosition>();
			relative.storeRelativePosition = new Vector3(5f, 5f, 0f);
			var visible = Action<DFGUIControlSetIsVisible>();
			visible.storeIsVisible = false;

			Run(owner, opacity, height, relative, visible);

			Assert.Equal(0.5f, control.Opacity);
			Assert.Equal(30f, control.Size.y);
			// The relative (5, 5) on top of the parent's (100, 50) gives the absolute position
			// (105, 55, 0).
			Assert.Equal(new Vector3(105f, 55f, 0f), control.Position);
			Assert.False(control.IsVisible);
		}

		[Fact]
		public void CallActionsRunTheControlsCommands()
		{
			var sibling = new GameObject("Sibling").AddComponent<dfControl>();
			var clicks = 0;
			// Counts Click handler calls. DoClick is expected to raise Click once.
			control.Click += (c, args) => clicks++;

			Run(owner, Action<DFGUIControlCallHide>(), Action<DFGUIControlCallDisable>(),
				Action<DFGUIControlCallFocus>(), Action<DFGUIControlCallLocalize>(),
				Action<DFGUIControlCallBringToFront>(), Action<DFGUIControlCallDoClick>());
			Assert.False(control.IsVisible);
			Assert.False(control.IsEnabled);
			Assert.True(control.HasFocus);
			Assert.True(control.IsLocalized);
			// BringToFront is expected to lift the control above a control created before it.
			Assert.True(control.ZOrder > sibling.ZOrder);
			Assert.Equal(1, clicks);

			// The second run undoes the first: show, enable, unfocus, and send to back below the
			// sibling.
			Run(owner, Action<DFGUIControlCallShow>(), Action<DFGUIControlCallEnable>(),
				Action<DFGUIControlCallUnfocus>(), Action<DFGUIControlCallSendToBack>());
			Assert.True(control.IsVisible);
			Assert.True(control.IsEnabled);
			Assert.False(control.HasFocus);
			Assert.True(control.ZOrder < sibling.ZOrder);
		}

		[Fact]
		public void EachInputEventMovesTheFsmAlong()
		{
			// Each row pairs an event action with the call on the control that should raise its
			// event. Both EnterFocus and GotFocus come from Focus(), and both LeaveFocus and
			// LostFocus come from Unfocus().
			var inputs = new (FsmStateAction action, Action<dfControl> input)[]
			{
				(new DFGUIControlClickEvent(), c => c.OnClick(new dfMouseEventArgs(c))),
				(new DFGUIControlDoubleClickEvent(), c => c.OnDoubleClick(new dfMouseEventArgs(c))),
				(new DFGUIControlMouseDownEvent(), c => c.OnMouseDown(new dfMouseEventArgs(c))),
				(new DFGUIControlMouseUpEvent(), c => c.OnMouseUp(new dfMouseEventArgs(c))),
				(new DFGUIControlMouseMoveEvent(), c => c.OnMouseMove(new dfMouseEventArgs(c))),
				(new DFGUIControlMouseEnterEvent(), c => c.OnMouseEnter(new dfMouseEventArgs(c))),
				(new DFGUIControlMouseLeaveEvent(), c => c.OnMouseLeave(new dfMouseEventArgs(c))),
				(new DFGUIControlMouseHoverEvent(), c => c.OnMouseHover(new dfMouseEventArgs(c))),
				(new DFGUIControlMouseWheelEvent(), c => c.OnMouseWheel(new dfMouseEventArgs(c))),
				(new DFGUIControlKeyDownEvent(), c => c.OnKeyDown(new dfKeyEventArgs(c, 'a'))),
				(new DFGUIControlKeyPressEvent(), c => c.OnKeyPress(new dfKeyEventArgs(c, 'a'))),
				(new DFGUIControlKeyUpEvent(), c => c.OnKeyUp(new dfKeyEventArgs(c, 'a'))),
				(new DFGUIControlDragStartEvent(), c => c.OnDragStart(new dfDragEventArgs(c))),
				(new DFGUIControlDragEnterEvent(), c => c.OnDragEnter(new dfDragEventArgs(c))),
				(new DFGUIControlDragOverEvent(), c => c.OnDragOver(new dfDragEventArgs(c))),
				(new DFGUIControlDragLeaveEvent(), c => c.OnDragLeave(new dfDragEventArgs(c))),
				(new DFGUIControlDragDropEvent(), c => c.OnDragDrop(new dfDragEventArgs(c))),
				(new DFGUIControlDragEndEvent(), c => c.OnDragEnd(new dfDragEventArgs(c))),
				(new DFGUIControlMultiTouchEvent(), c => c.OnMultiTouch(new dfTouchEventArgs(c))),
				(new DFGUIControlMultiTouchEndEvent(), c => c.OnMultiTouchEnd()),
				(new DFGUIControlEnterFocusEvent(), c => c.Focus()),
				(new DFGUIControlGotFocusEvent(), c => c.Focus()),
				(new DFGUIControlLeaveFocusEvent(), c => c.Unfocus()),
				(new DFGUIControlLostFocusEvent(), c => c.Unfocus()),
			};
			foreach (var (action, input) in inputs)
			{
				var go = new GameObject(action.GetType().Name);
				var target = go.AddComponent<dfControl>();
				// Focus can only be left by a control that has it, so these two cases focus the
				// target first.
				if (action is DFGUIControlLeaveFocusEvent || action is DFGUIControlLostFocusEvent)
				{
					target.Focus();
				}
				// The _control variable is taken before Listen attaches the action and checked
				// after the input. It should then hold the very control that raised the event.
				var control = (FsmObject)Bind(action)["_control"];
				var fsm = Listen(go, action);

				input(target);

				// Assert.True with a message names the failing action, because the loop runs many
				// cases in one test.
				Assert.True("Heard" == fsm.Fsm.ActiveStateName, action.GetType().Name);
				Assert.Same(target, control.Value);
			}
		}

		[Fact]
		public void EachChangeEventMovesTheFsmAlong()
		{
			var child = new GameObject("Child").AddComponent<dfControl>();
			// Each row gives the action, the change that should raise it, and what its _value
			// variable should then hold. Enums are expected as their names, a position as a
			// Vector2 without its z, and a size as (64, 0) when only the width was set.
			var changes = new (FsmStateAction action, Action<dfControl> change, object value)[]
			{
				(new DFGUIControlAnchorChangedEvent(), c => c.Anchor = dfAnchorStyle.All, "All"),
				(new DFGUIControlColorChangedEvent(), c => c.Color = new Color32(1, 2, 3, 4), (Color)new Color32(1, 2, 3, 4)),
				(new DFGUIControlControlAddedEvent(), c => c.AddControl(child), null),
				(new DFGUIControlControlRemovedEvent(), c => c.RemoveControl(child), null),
				(new DFGUIControlControlShownEvent(), c => c.Show(), true),
				(new DFGUIControlControlHiddenEvent(), c => c.Hide(), false),
				(new DFGUIControlIsEnabledChangedEvent(), c => c.Disable(), false),
				(new DFGUIControlIsVisibleChangedEvent(), c => c.IsVisible = false, false),
				(new DFGUIControlOpacityChangedEvent(), c => c.Opacity = 0.3f, 0.3f),
				(new DFGUIControlPivotChangedEvent(), c => c.Pivot = dfPivotPoint.MiddleCenter, "MiddleCenter"),
				(new DFGUIControlPositionChangedEvent(), c => c.Position = new Vector3(1f, 2f, 0f), new Vector2(1f, 2f)),
				(new DFGUIControlSizeChangedEvent(), c => c.Width = 64f, new Vector2(64f, 0f)),
				(new DFGUIControlTabIndexChangedEvent(), c => c.TabIndex = 4, 4),
				(new DFGUIControlZOrderChangedEvent(), c => c.ZOrder = 7, 7),
			};
			foreach (var (action, change, value) in changes)
			{
				var go = new GameObject(action.GetType().Name);
				var target = go.AddComponent<dfControl>();
				// A shown event needs a change from hidden, so the target is hidden first.
				if (action is DFGUIControlControlShownEvent)
				{
					target.Hide();
				}
				// Removing needs the child to be there, so it is added before the action listens.
				if (action is DFGUIControlControlRemovedEvent)
				{
					target.AddControl(child);
				}
				var bound = Bind(action);
				var fsm = Listen(go, action);

				change(target);

				Assert.True("Heard" == fsm.Fsm.ActiveStateName, action.GetType().Name);
				foreach (var (name, variable) in bound)
				{
					// A variable named _value must match the row's value, one named _child must
					// match the shared child, and any other bound variable must hold the target
					// control.
					Assert.Equal(name == "_value" ? value : name == "_child" ? child : target, ValueOf(variable));
				}
			}
		}

		/// <summary>
		/// The setter turns the control red in "Red". Finished then moves the FSM on to "Back", and
		/// leaving "Red" should put back the colour the control had before.
		/// </summary>
		[Fact]
		public void ResetOnExitPutsTheOldValueBack()
		{
			control.Color = new Color32(10, 10, 10, 255);
			var set = Action<DFGUIControlSetColor>();
			set.storeColor = new Color(1f, 0f, 0f, 1f);
			set.resetOnExit = true;
			var fsm = owner.AddComponent<PlayMakerFSM>();
			fsm.Fsm.AddState("Red", set);
			fsm.Fsm.AddState("Back");
			fsm.Fsm.AddTransition("Red", Fsm.Finished, "Back");
			EngineLoop.Frame();

			Assert.Equal(new Color32(10, 10, 10, 255), control.Color);
		}

		[Fact]
		public void EveryFrameFollowsALaterChangeAndKeepsWriting()
		{
			var get = Action<DFGUIControlGetWidth>();
			get.everyFrame = true;
			var set = Action<DFGUIControlSetOpacity>();
			set.storeOpacity = 0.5f;
			set.everyFrame = true;
			// Both actions have everyFrame set, so a frame after the control changes should see
			// the getter follow the change and the setter write again.
			Run(owner, get, set);

			control.Width = 80f;
			control.Opacity = 1f;
			EngineLoop.Frame();

			Assert.Equal(80f, get.storeWidth.Value);
			// The opacity of 1 set from outside is overwritten with 0.5 by the every-frame setter.
			Assert.Equal(0.5f, control.Opacity);
		}

		[Fact]
		public void TargetComponentWinsOverTheOwnersFirstControl()
		{
			var second = owner.AddComponent<dfControl>();
			var hide = Action<DFGUIControlCallHide>();
			// The owner now carries two dfControls. targetComponent points the action at the
			// second one, leaving the first untouched.
			hide.targetComponent = second;

			Run(owner, hide);

			Assert.True(control.IsVisible);
			Assert.False(second.IsVisible);
		}

		[Fact]
		public void ALocalEventMovesItsOwnFsmWhileABroadcastReachesAnother()
		{
			var other = new GameObject("Other").AddComponent<PlayMakerFSM>();
			other.Fsm.AddState("Idle");
			other.Fsm.AddState("Heard");
			// The other FSM moves only on a HEARD event, so it shows whether the click's event
			// reached beyond its own owner.
			other.Fsm.AddTransition("Idle", "HEARD", "Heard");
			var local = Listen(owner, new DFGUIControlClickEvent());
			control.DoClick();
			Assert.Equal("Heard", local.Fsm.ActiveStateName);
			// A click without broadcast moves only the owner's FSM, so the other FSM is still
			// Idle.
			Assert.Equal("Idle", other.Fsm.ActiveStateName);

			var button = new GameObject("Broadcaster").AddComponent<dfControl>();
			Listen(button.gameObject, new DFGUIControlClickEvent(), broadcast: true);
			button.DoClick();
			Assert.Equal("Heard", other.Fsm.ActiveStateName);
		}

		[Fact]
		public void FinishWhenEventFiredFinishesTheActionButItKeepsListening()
		{
			var size = new FsmVector2();
			var action = new DFGUIControlSizeChangedEvent { finishWhenEventFired = true, _value = size };
			var heard = 0;
			// Sets the private sendEvent field to NOT_HANDLED, an event name no transition here
			// takes. The state therefore stays put and the action can be seen to go on writing
			// after it finished.
			Field(action, "sendEvent", new FsmEvent("NOT_HANDLED"));
			Run(owner, action);
			// Added after Run, this handler counts both width changes. It shows the control raised
			// both events.
			control.SizeChanged += (c, v) => heard++;

			control.Width = 10f;
			Assert.True(action.Finished);
			Assert.Equal(new Vector2(10f, 0f), size.Value);

			control.Width = 20f;
			Assert.Equal(new Vector2(20f, 0f), size.Value);
			// Two handler calls, and the second size written after the action had already
			// finished.
			Assert.Equal(2, heard);
		}

		[Fact]
		public void AfterTheStateExitsTheControlsEventSendsNothing()
		{
			var fsm = Listen(owner, new DFGUIControlClickEvent());
			fsm.Fsm.AddState("Again");
			// A second HEARD would move the FSM on from "Heard" to "Again" if the action still
			// sent it.
			fsm.Fsm.AddTransition("Heard", "HEARD", "Again");
			control.DoClick();

			control.DoClick();

			// The FSM stays in "Heard", so after the listening state exits a click sends nothing.
			Assert.Equal("Heard", fsm.Fsm.ActiveStateName);
		}
	}
}
