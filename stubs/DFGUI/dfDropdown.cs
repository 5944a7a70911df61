// Replacement for the df GUI library's dropdown: its items and selection, a popup list that
// OpenPopup and ClosePopup open and close (IsPopupOpen tells which), and the look it keeps.
using UnityEngine;

public class dfDropdown : dfListControl
{
	public bool IsPopupOpen { get; private set; }

	public bool ClickWhenSpacePressed { get; set; } = true;

	public bool OpenOnMouseDown { get; set; }

	public string ListBackground { get; set; }

	public Vector2 ListOffset { get; set; }

	public int MaxListHeight { get; set; } = 100;

	public int MaxListWidth { get; set; }

	public Color32 TextColor { get; set; } = new Color32(255, 255, 255, 255);

	public Color32 DisabledTextColor { get; set; } = new Color32(255, 255, 255, 255);

	public float TextScale { get; set; } = 1f;

	public void OpenPopup()
	{
		IsPopupOpen = true;
	}

	public void ClosePopup()
	{
		IsPopupOpen = false;
	}
}
