// Replacement for the df GUI library's scroll panel: child controls laid out by their relative
// positions, scrolled by ScrollPosition within the children's extent, fitted or centred on request,
// and filled from prefabs (AddPrefab).
using System;
using System.Linq;
using UnityEngine;

public class dfScrollPanel : dfControl
{
	public Vector2 ScrollPosition { get; set; }

	public Color32 BackgroundColor { get; set; } = new Color32(255, 255, 255, 255);

	public string BackgroundSprite { get; set; }

	public bool AutoLayout { get; set; }

	public bool AutoReset { get; set; } = true;

	public bool WrapLayout { get; set; }

	public bool ScrollWithArrowKeys { get; set; }

	public bool UseScrollMomentum { get; set; }

	public int ScrollWheelAmount { get; set; } = 10;

	/// <summary>Adds a copy of the prefab, its child controls included, as a new child control.</summary>
	public dfControl AddPrefab(GameObject prefab)
	{
		return AddControl(Instantiate(prefab).GetComponent<dfControl>());
	}

	public void ScrollToTop() { ScrollPosition = new Vector2(ScrollPosition.x, Math.Max(0f, Extent().top)); }

	public void ScrollToLeft() { ScrollPosition = new Vector2(Math.Max(0f, Extent().left), ScrollPosition.y); }

	public void ScrollToBottom() { ScrollPosition = new Vector2(ScrollPosition.x, Math.Max(0f, Extent().bottom - Height)); }

	public void ScrollToRight() { ScrollPosition = new Vector2(Math.Max(0f, Extent().right - Width), ScrollPosition.y); }

	public void Reset() { ScrollPosition = Vector2.zero; }

	/// <summary>Sizes the panel so that it reaches the right and bottom edges of its children.</summary>
	public void FitToContents()
	{
		var extent = Extent();
		Size = new Vector2(extent.right, extent.bottom);
	}

	/// <summary>Moves the children, as one block, to the middle of the panel.</summary>
	public void CenterChildControls()
	{
		var extent = Extent();
		var offset = new Vector3((Width - (extent.right - extent.left)) / 2f - extent.left,
			(Height - (extent.bottom - extent.top)) / 2f - extent.top, 0f);
		foreach (dfControl child in Controls)
		{
			child.RelativePosition = child.RelativePosition + offset;
		}
	}

	private (float left, float top, float right, float bottom) Extent()
	{
		if (Controls.Count == 0)
		{
			return (0f, 0f, 0f, 0f);
		}
		return (Controls.Min(c => c.RelativePosition.x), Controls.Min(c => c.RelativePosition.y),
			Controls.Max(c => c.RelativePosition.x + c.Width), Controls.Max(c => c.RelativePosition.y + c.Height));
	}
}
