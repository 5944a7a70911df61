// Replacement for the df GUI library's tabstrip and tab container. A tabstrip's tabs and a tab
// container's pages are their child controls; SelectedIndex raises SelectedIndexChanged when it
// changes. A disabled tab can't be selected; the container shows the selected page alone.
using System;
using System.Collections.Generic;

public class dfTabstrip : dfControl
{
	private int selectedIndex;

	public event PropertyChangedEventHandler<int> SelectedIndexChanged;

	public int SelectedIndex
	{
		get { return selectedIndex; }
		set
		{
			if (value >= 0 && value < Controls.Count && Controls[value].IsEnabled)
			{
				Change(ref selectedIndex, value, SelectedIndexChanged);
			}
		}
	}

	public bool AllowKeyboardNavigation { get; set; } = true;

	public string BackgroundSprite { get; set; }

	public void DisableTab(int index) { Controls[index].Disable(); }

	public void EnableTab(int index) { Controls[index].Enable(); }
}

public class dfTabContainer : dfControl
{
	private int selectedIndex;

	public event PropertyChangedEventHandler<int> SelectedIndexChanged;

	/// <summary>An index past either end is brought back to the nearest page.</summary>
	public int SelectedIndex
	{
		get { return selectedIndex; }
		set
		{
			Change(ref selectedIndex, Math.Clamp(value, 0, Math.Max(0, Controls.Count - 1)), SelectedIndexChanged);
			IList<dfControl> pages = Controls;
			for (int i = 0; i < pages.Count; i++)
			{
				pages[i].IsVisible = i == selectedIndex;
			}
		}
	}

	public string BackgroundSprite { get; set; }
}
