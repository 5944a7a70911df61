// Replacement for what the df GUI library's listbox and dropdown share: a list of item texts, the
// selected item (-1 for none) raising SelectedIndexChanged when it changes, and the item look.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class dfListControl : dfControl
{
	private readonly List<string> items = new List<string>();
	private int selectedIndex = -1;

	public event PropertyChangedEventHandler<int> SelectedIndexChanged;

	public string[] Items { get { return items.ToArray(); } }

	/// <summary>An index past either end is brought back to the nearest one, -1 being none.</summary>
	public int SelectedIndex
	{
		get { return selectedIndex; }
		set { Change(ref selectedIndex, Math.Clamp(value, -1, items.Count - 1), SelectedIndexChanged); }
	}

	public string SelectedItem { get { return selectedIndex < 0 ? null : items[selectedIndex]; } }

	/// <summary>Writing the text of an item selects it; a text that is no item changes nothing.</summary>
	public string SelectedValue
	{
		get { return SelectedItem; }
		set
		{
			int index = items.IndexOf(value);
			if (index >= 0)
			{
				SelectedIndex = index;
			}
		}
	}

	public int ItemHeight { get; set; } = 25;

	public string ItemHighlight { get; set; }

	public string ItemHover { get; set; }

	public bool Shadow { get; set; }

	public Color32 ShadowColor { get; set; } = new Color32(0, 0, 0, 255);

	public Vector2 ShadowOffset { get; set; } = new Vector2(1f, -1f);

	public void AddItem(string item)
	{
		items.Add(item);
	}
}
