// Replacement for the df GUI library's button: text, colours and sprites per state, and a state that
// the input moves (mouse enter, down, up and leave, focus, disabling) and that raises
// ButtonStateChanged when it changes. Space clicks it when ClickWhenSpacePressed is set.
using UnityEngine;

/// <summary>
/// Input-driven state moves go through MoveTo, so mouse and focus input leave a disabled button's
/// state alone; the state chosen on mouse up or leave reads ContainsMouse and HasFocus, which the
/// dfControl base keeps.
/// </summary>
public class dfButton : dfControl
{
	public enum ButtonState
	{
		Default,
		Focus,
		Hover,
		Pressed,
		Disabled
	}

	private ButtonState state;

	public event PropertyChangedEventHandler<ButtonState> ButtonStateChanged;

	public ButtonState State { get { return state; } set { Change(ref state, value, ButtonStateChanged); } }

	public string Text { get; set; } = string.Empty;

	public bool AutoSize { get; set; }

	public bool ClickWhenSpacePressed { get; set; } = true;

	public Color32 HoverTextColor { get; set; } = new Color32(255, 255, 255, 255);

	public Color32 PressedTextColor { get; set; } = new Color32(255, 255, 255, 255);

	public Color32 FocusTextColor { get; set; } = new Color32(255, 255, 255, 255);

	public Color32 DisabledTextColor { get; set; } = new Color32(255, 255, 255, 255);

	public Color32 NormalBackgroundColor { get; set; } = new Color32(255, 255, 255, 255);

	public Color32 HoverBackgroundColor { get; set; } = new Color32(255, 255, 255, 255);

	public Color32 PressedBackgroundColor { get; set; } = new Color32(255, 255, 255, 255);

	public Color32 FocusBackgroundColor { get; set; } = new Color32(255, 255, 255, 255);

	public string PressedSprite { get; set; }

	public Color32 ShadowColor { get; set; } = new Color32(0, 0, 0, 255);

	public Vector2 ShadowOffset { get; set; } = new Vector2(1f, -1f);

	public override void OnMouseEnter(dfMouseEventArgs args)
	{
		MoveTo(ButtonState.Hover);
		base.OnMouseEnter(args);
	}

	public override void OnMouseLeave(dfMouseEventArgs args)
	{
		MoveTo(HasFocus ? ButtonState.Focus : ButtonState.Default);
		base.OnMouseLeave(args);
	}

	public override void OnMouseDown(dfMouseEventArgs args)
	{
		MoveTo(ButtonState.Pressed);
		base.OnMouseDown(args);
	}

	public override void OnMouseUp(dfMouseEventArgs args)
	{
		MoveTo(ContainsMouse ? ButtonState.Hover : HasFocus ? ButtonState.Focus : ButtonState.Default);
		base.OnMouseUp(args);
	}

	public override void OnKeyPress(dfKeyEventArgs args)
	{
		base.OnKeyPress(args);
		if (ClickWhenSpacePressed && args.Character == ' ')
		{
			DoClick();
		}
	}

	protected override void OnIsEnabledChanged()
	{
		State = IsEnabled ? ButtonState.Default : ButtonState.Disabled;
	}

	protected override void OnFocusChanged()
	{
		MoveTo(HasFocus ? ButtonState.Focus : ButtonState.Default);
	}

	private void MoveTo(ButtonState next)
	{
		if (IsEnabled)
		{
			State = next;
		}
	}
}
