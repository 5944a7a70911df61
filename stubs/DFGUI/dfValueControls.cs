// Replacement for the df GUI library's slider, scrollbar and progress bar: a Value that raises
// ValueChanged when it changes; the slider keeps it within MinValue and MaxValue on StepSize steps.
using System;
using UnityEngine;

public class dfScrollbar : dfControl
{
	private float value;

	public event PropertyChangedEventHandler<float> ValueChanged;

	public float Value { get { return value; } set { Change(ref this.value, value, ValueChanged); } }
}

public class dfProgressBar : dfControl
{
	private float value;

	public event PropertyChangedEventHandler<float> ValueChanged;

	public float Value { get { return value; } set { Change(ref this.value, value, ValueChanged); } }

	public string ProgressSprite { get; set; }
}

public class dfSlider : dfControl
{
	private float value;

	public event PropertyChangedEventHandler<float> ValueChanged;

	/// <summary>Kept within MinValue and MaxValue, on the nearest StepSize step from MinValue inside them.</summary>
	public float Value
	{
		get { return value; }
		set
		{
			float stepped = Math.Clamp(value, MinValue, MaxValue);
			if (StepSize > 0f)
			{
				stepped = MinValue + (float)Math.Floor((stepped - MinValue) / StepSize + 0.5f) * StepSize;
				stepped = stepped > MaxValue ? stepped - StepSize : stepped;
			}
			Change(ref this.value, stepped, ValueChanged);
		}
	}

	public float MinValue { get; set; }

	public float MaxValue { get; set; } = 100f;

	public float StepSize { get; set; } = 1f;

	public float ScrollSize { get; set; } = 1f;

	public bool RightToLeft { get; set; }

	public Vector2 ThumbOffset { get; set; }

	public string BackgroundSprite { get; set; }
}
