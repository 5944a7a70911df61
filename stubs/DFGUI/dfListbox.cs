// Replacement for the df GUI library's listbox: items in rows of ItemHeight scrolled by
// ScrollPosition; a click on an item (OnItemClicked, standing in for the input) selects it and
// raises ItemClicked with its index.
using UnityEngine;

public class dfListbox : dfListControl
{
	public event PropertyChangedEventHandler<int> ItemClicked;

	public float ScrollPosition { get; set; }

	public bool AnimateHover { get; set; }

	public Color32 ItemTextColor { get; set; } = new Color32(255, 255, 255, 255);

	public float ItemTextScale { get; set; } = 1f;

	/// <summary>Scrolls just enough that the item's row lies inside the list's height.</summary>
	public void EnsureVisible(int index)
	{
		float top = index * ItemHeight;
		float bottom = top + ItemHeight;
		if (top < ScrollPosition)
		{
			ScrollPosition = top;
		}
		else if (bottom > ScrollPosition + Height)
		{
			ScrollPosition = bottom - Height;
		}
	}

	public void OnItemClicked(int index)
	{
		if (index >= 0 && index < Items.Length)
		{
			SelectedIndex = index;
			ItemClicked?.Invoke(this, index);
		}
	}
}
