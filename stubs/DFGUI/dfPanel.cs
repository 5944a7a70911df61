// Replacement for the df GUI library's panel: a control with a background colour and sprite.
using UnityEngine;

public class dfPanel : dfControl
{
	public Color32 BackgroundColor { get; set; } = new Color32(255, 255, 255, 255);

	public string BackgroundSprite { get; set; }
}
