// Replacement for the df GUI library's rich text label: markup text raising TextChanged, a plain
// measure of its content (no fonts here: lines of LineHeight, characters half of FontSize wide),
// scrolling within that content, and links (<a href="...">) that a click (OnLinkClicked, standing in
// for the input) reports through LinkClicked.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public delegate void LinkClickEventHandler(dfRichTextLabel sender, dfMarkupTagAnchor tag);

public class dfMarkupTagAnchor
{
	public dfMarkupTagAnchor(string href)
	{
		HRef = href;
	}

	public string HRef { get; }
}

public class dfRichTextLabel : dfControl
{
	private string text = string.Empty;
	private Vector2 scrollPosition;

	public event PropertyChangedEventHandler<string> TextChanged;
	public event PropertyChangedEventHandler<Vector2> ScrollPositionChanged;
	public event LinkClickEventHandler LinkClicked;

	public string Text { get { return text; } set { Change(ref text, value, TextChanged); } }

	public Vector2 ScrollPosition { get { return scrollPosition; } set { Change(ref scrollPosition, value, ScrollPositionChanged); } }

	public int FontSize { get; set; } = 16;

	public int LineHeight { get; set; } = 16;

	public bool AllowScrolling { get; set; }

	public bool AutoHeight { get; set; }

	public bool PreserveWhitespace { get; set; }

	public bool UseScrollMomentum { get; set; }

	public string BlankTextureSprite { get; set; }

	/// <summary>The size of the text as laid out, markup left out.</summary>
	public Vector2 ContentSize
	{
		get
		{
			string[] lines = Regex.Replace(text, "<[^>]*>", string.Empty).Split('\n');
			return new Vector2(lines.Max(l => l.Length) * FontSize / 2f, lines.Length * LineHeight);
		}
	}

	public void ScrollToTop() { ScrollPosition = new Vector2(ScrollPosition.x, 0f); }

	public void ScrollToLeft() { ScrollPosition = new Vector2(0f, ScrollPosition.y); }

	public void ScrollToBottom() { ScrollPosition = new Vector2(ScrollPosition.x, Math.Max(0f, ContentSize.y - Height)); }

	public void ScrollToRight() { ScrollPosition = new Vector2(Math.Max(0f, ContentSize.x - Width), ScrollPosition.y); }

	/// <summary>A click on the text's link with that index, counted from 0.</summary>
	public void OnLinkClicked(int index)
	{
		Match link = Regex.Matches(text, "<a\\s+href=\"([^\"]*)\"")[index];
		LinkClicked?.Invoke(this, new dfMarkupTagAnchor(link.Groups[1].Value));
	}
}
