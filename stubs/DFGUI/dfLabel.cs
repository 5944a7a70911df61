// Replacement for the df GUI library's label: its text, raising TextChanged when it changes, and the
// look the label actions read and write, which it keeps.
using UnityEngine;

public class dfLabel : dfControl
{
	private string text = string.Empty;

	public event PropertyChangedEventHandler<string> TextChanged;

	public string Text { get { return text; } set { Change(ref text, value, TextChanged); } }

	public bool AutoHeight { get; set; }

	public int TabSize { get; set; } = 48;

	public float TextScale { get; set; } = 1f;

	public bool WordWrap { get; set; }

	public bool ShowGradient { get; set; }

	public bool ProcessMarkup { get; set; }

	public bool Outline { get; set; }

	public Color32 OutlineColor { get; set; } = new Color32(0, 0, 0, 255);

	public int OutlineSize { get; set; } = 1;

	public bool Shadow { get; set; }

	public Color32 ShadowColor { get; set; } = new Color32(0, 0, 0, 255);

	public Vector2 ShadowOffset { get; set; } = new Vector2(1f, -1f);
}
