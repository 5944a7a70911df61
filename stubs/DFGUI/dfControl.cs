// Replacement for the df GUI library's base control, written from the scripts' own use: properties
// that keep what is written to them and raise their change events, child controls, visibility,
// enabling, focus, z-order among siblings, and one entry point per input event through which the
// example and the tests stand in for the engine's input. Not the library itself.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Properties with change events raise them only when the written value differs, so writing the
/// same value twice raises the event once; most go through Change, and IsEnabled and IsVisible add
/// their hook or shown/hidden event only after a real change. Focus is one static field shared by
/// every control, so Focus on one control first unfocuses the old holder, and ContainsFocus walks
/// Parent links up from that holder. AddControl detaches a child from any old parent first, so each
/// child has one parent. Reorder renumbers ZOrder from 0 over the siblings sorted by ZOrder, with
/// this control put last or first; for a control with no parent, the siblings are every parentless
/// dfControl that EngineLoop finds.
/// </summary>
public delegate void PropertyChangedEventHandler<T>(dfControl control, T value);
public delegate void MouseEventHandler(dfControl control, dfMouseEventArgs mouseEvent);
public delegate void KeyPressHandler(dfControl control, dfKeyEventArgs keyEvent);
public delegate void DragEventHandler(dfControl control, dfDragEventArgs dragEvent);
public delegate void FocusEventHandler(dfControl control, dfFocusEventArgs args);
public delegate void ChildControlEventHandler(dfControl container, dfControl child);
public delegate void MultiTouchEventHandler(dfControl control, dfTouchEventArgs touchData);
public delegate void MultiTouchEndEventHandler(dfControl control);

public enum dfPivotPoint
{
	TopLeft,
	TopCenter,
	TopRight,
	MiddleLeft,
	MiddleCenter,
	MiddleRight,
	BottomLeft,
	BottomCenter,
	BottomRight
}

[System.Flags]
public enum dfAnchorStyle
{
	None = 0,
	Top = 1,
	Bottom = 2,
	Left = 4,
	Right = 8,
	All = Top | Bottom | Left | Right
}

public class dfControl : MonoBehaviour
{
	private static dfControl focused;

	private readonly List<dfControl> controls = new List<dfControl>();
	private Color32 color = new Color32(255, 255, 255, 255);
	private float opacity = 1f;
	private Vector3 position;
	private Vector2 size;
	private dfPivotPoint pivot;
	private dfAnchorStyle anchor = dfAnchorStyle.Top | dfAnchorStyle.Left;
	private int tabIndex = -1;
	private int zOrder;
	private bool isEnabled = true;
	private bool isVisible = true;

	public event PropertyChangedEventHandler<Color32> ColorChanged;
	public event PropertyChangedEventHandler<float> OpacityChanged;
	public event PropertyChangedEventHandler<Vector2> PositionChanged;
	public event PropertyChangedEventHandler<Vector2> SizeChanged;
	public event PropertyChangedEventHandler<dfPivotPoint> PivotChanged;
	public event PropertyChangedEventHandler<dfAnchorStyle> AnchorChanged;
	public event PropertyChangedEventHandler<int> TabIndexChanged;
	public event PropertyChangedEventHandler<int> ZOrderChanged;
	public event PropertyChangedEventHandler<bool> IsEnabledChanged;
	public event PropertyChangedEventHandler<bool> IsVisibleChanged;
	public event PropertyChangedEventHandler<bool> ControlShown;
	public event PropertyChangedEventHandler<bool> ControlHidden;
	public event ChildControlEventHandler ControlAdded;
	public event ChildControlEventHandler ControlRemoved;
	public event MouseEventHandler Click;
	public event MouseEventHandler DoubleClick;
	public event MouseEventHandler MouseDown;
	public event MouseEventHandler MouseUp;
	public event MouseEventHandler MouseMove;
	public event MouseEventHandler MouseEnter;
	public event MouseEventHandler MouseLeave;
	public event MouseEventHandler MouseHover;
	public event MouseEventHandler MouseWheel;
	public event KeyPressHandler KeyDown;
	public event KeyPressHandler KeyPress;
	public event KeyPressHandler KeyUp;
	public event DragEventHandler DragStart;
	public event DragEventHandler DragEnter;
	public event DragEventHandler DragOver;
	public event DragEventHandler DragLeave;
	public event DragEventHandler DragDrop;
	public event DragEventHandler DragEnd;
	public event MultiTouchEventHandler MultiTouch;
	public event MultiTouchEndEventHandler MultiTouchEnd;
	public event FocusEventHandler EnterFocus;
	public event FocusEventHandler GotFocus;
	public event FocusEventHandler LeaveFocus;
	public event FocusEventHandler LostFocus;

	public Color32 Color { get { return color; } set { Change(ref color, value, ColorChanged); } }

	public Color32 DisabledColor { get; set; } = new Color32(255, 255, 255, 255);

	public float Opacity { get { return opacity; } set { Change(ref opacity, value, OpacityChanged); } }

	public Vector3 Position
	{
		get { return position; }
		set
		{
			if (position != value)
			{
				position = value;
				PositionChanged?.Invoke(this, value);
			}
		}
	}

	/// <summary>Position from the parent control's position.</summary>
	public Vector3 RelativePosition
	{
		get { return Parent == null ? Position : Position - Parent.Position; }
		set { Position = Parent == null ? value : Parent.Position + value; }
	}

	public Vector2 Size { get { return size; } set { Change(ref size, value, SizeChanged); } }

	public float Width { get { return size.x; } set { Size = new Vector2(value, size.y); } }

	public float Height { get { return size.y; } set { Size = new Vector2(size.x, value); } }

	public Vector2 MinimumSize { get; set; }

	public Vector2 MaximumSize { get; set; }

	public Vector2 HotZoneScale { get; set; } = new Vector2(1f, 1f);

	public dfPivotPoint Pivot { get { return pivot; } set { Change(ref pivot, value, PivotChanged); } }

	public dfAnchorStyle Anchor { get { return anchor; } set { Change(ref anchor, value, AnchorChanged); } }

	public int TabIndex { get { return tabIndex; } set { Change(ref tabIndex, value, TabIndexChanged); } }

	public int ZOrder { get { return zOrder; } set { Change(ref zOrder, value, ZOrderChanged); } }

	public string Tooltip { get; set; }

	public bool IsInteractive { get; set; } = true;

	public bool CanFocus { get; set; }

	/// <summary>Whether the control's text is localized. There is no language table here.</summary>
	public bool IsLocalized { get; set; }

	public bool IsEnabled
	{
		get { return isEnabled; }
		set
		{
			if (Change(ref isEnabled, value, IsEnabledChanged))
			{
				OnIsEnabledChanged();
			}
		}
	}

	public bool IsVisible
	{
		get { return isVisible; }
		set
		{
			if (Change(ref isVisible, value, IsVisibleChanged))
			{
				(value ? ControlShown : ControlHidden)?.Invoke(this, value);
			}
		}
	}

	public bool HasFocus { get { return focused == this; } }

	public bool ContainsFocus { get { return focused != null && focused.IsSelfOrChildOf(this); } }

	public bool ContainsMouse { get; private set; }

	public dfControl Parent { get; private set; }

	/// <summary>The child controls, in the order they were added.</summary>
	public IList<dfControl> Controls { get { return controls.AsReadOnly(); } }

	public T AddControl<T>(T child) where T : dfControl
	{
		child.Parent?.RemoveControl(child);
		child.Parent = this;
		child.transform.parent = transform;
		controls.Add(child);
		ControlAdded?.Invoke(this, child);
		return child;
	}

	public void RemoveControl(dfControl child)
	{
		if (controls.Remove(child))
		{
			child.Parent = null;
			child.transform.parent = null;
			ControlRemoved?.Invoke(this, child);
		}
	}

	public void Show() { IsVisible = true; }

	public void Hide() { IsVisible = false; }

	public void Enable() { IsEnabled = true; }

	public void Disable() { IsEnabled = false; }

	/// <summary>Marks the control localized; with no language table its text stays as it is.</summary>
	public void Localize() { IsLocalized = true; }

	public void DoClick() { OnClick(new dfMouseEventArgs(this)); }

	/// <summary>Moves the focus here: the old focus gets LeaveFocus and LostFocus, this one EnterFocus and GotFocus.</summary>
	public void Focus()
	{
		if (focused != this)
		{
			focused?.Unfocus();
			focused = this;
			EnterFocus?.Invoke(this, new dfFocusEventArgs(this));
			GotFocus?.Invoke(this, new dfFocusEventArgs(this));
			OnFocusChanged();
		}
	}

	public void Unfocus()
	{
		if (focused == this)
		{
			focused = null;
			LeaveFocus?.Invoke(this, new dfFocusEventArgs(this));
			LostFocus?.Invoke(this, new dfFocusEventArgs(this));
			OnFocusChanged();
		}
	}

	/// <summary>Puts the control above its siblings.</summary>
	public void BringToFront() { Reorder(true); }

	/// <summary>Puts the control below its siblings.</summary>
	public void SendToBack() { Reorder(false); }

	// Input entry points: each stands in for the engine's input that raises the event.
	public virtual void OnClick(dfMouseEventArgs args) { Click?.Invoke(this, args); }
	public void OnDoubleClick(dfMouseEventArgs args) { DoubleClick?.Invoke(this, args); }
	public virtual void OnMouseDown(dfMouseEventArgs args) { MouseDown?.Invoke(this, args); }
	public virtual void OnMouseUp(dfMouseEventArgs args) { MouseUp?.Invoke(this, args); }
	public void OnMouseMove(dfMouseEventArgs args) { MouseMove?.Invoke(this, args); }
	public void OnMouseHover(dfMouseEventArgs args) { MouseHover?.Invoke(this, args); }
	public void OnMouseWheel(dfMouseEventArgs args) { MouseWheel?.Invoke(this, args); }
	public void OnKeyDown(dfKeyEventArgs args) { KeyDown?.Invoke(this, args); }
	public virtual void OnKeyPress(dfKeyEventArgs args) { KeyPress?.Invoke(this, args); }
	public void OnKeyUp(dfKeyEventArgs args) { KeyUp?.Invoke(this, args); }
	public void OnDragStart(dfDragEventArgs args) { DragStart?.Invoke(this, args); }
	public void OnDragEnter(dfDragEventArgs args) { DragEnter?.Invoke(this, args); }
	public void OnDragOver(dfDragEventArgs args) { DragOver?.Invoke(this, args); }
	public void OnDragLeave(dfDragEventArgs args) { DragLeave?.Invoke(this, args); }
	public void OnDragDrop(dfDragEventArgs args) { DragDrop?.Invoke(this, args); }
	public void OnDragEnd(dfDragEventArgs args) { DragEnd?.Invoke(this, args); }
	public void OnMultiTouch(dfTouchEventArgs args) { MultiTouch?.Invoke(this, args); }
	public void OnMultiTouchEnd() { MultiTouchEnd?.Invoke(this); }

	public virtual void OnMouseEnter(dfMouseEventArgs args)
	{
		ContainsMouse = true;
		MouseEnter?.Invoke(this, args);
	}

	public virtual void OnMouseLeave(dfMouseEventArgs args)
	{
		ContainsMouse = false;
		MouseLeave?.Invoke(this, args);
	}

	protected virtual void OnIsEnabledChanged() { }

	protected virtual void OnFocusChanged() { }

	/// <summary>Writes a property and raises its change event; false when the value was the same.</summary>
	protected bool Change<T>(ref T field, T value, PropertyChangedEventHandler<T> changed)
	{
		if (EqualityComparer<T>.Default.Equals(field, value))
		{
			return false;
		}
		field = value;
		changed?.Invoke(this, value);
		return true;
	}

	private bool IsSelfOrChildOf(dfControl container)
	{
		for (dfControl c = this; c != null; c = c.Parent)
		{
			if (c == container)
			{
				return true;
			}
		}
		return false;
	}

	private void Reorder(bool toFront)
	{
		IEnumerable<dfControl> siblings = Parent != null
			? Parent.controls
			: EngineLoop.FindAll<dfControl>().Where(c => c.Parent == null);
		List<dfControl> order = siblings.Where(c => c != this).OrderBy(c => c.ZOrder).ToList();
		order.Insert(toFront ? order.Count : 0, this);
		for (int i = 0; i < order.Count; i++)
		{
			order[i].ZOrder = i;
		}
	}
}
