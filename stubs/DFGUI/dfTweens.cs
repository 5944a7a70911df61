// Replacement for the df GUI library's colour tweens: over Length seconds of the engine loop's frames
// a tween moves its Value from StartValue to EndValue. Play starts it and it completes at its end;
// Stop, Pause, Resume and Reset do what their names say; a disabled tween doesn't advance. Each step
// raises its event with the tween.
using System;
using UnityEngine;

public delegate void TweenNotification(dfTweenPlayableBase sender);

public abstract class dfTweenPlayableBase : MonoBehaviour
{
	private float elapsed;

	public event TweenNotification TweenStarted;
	public event TweenNotification TweenStopped;
	public event TweenNotification TweenPaused;
	public event TweenNotification TweenResumed;
	public event TweenNotification TweenReset;
	public event TweenNotification TweenCompleted;

	/// <summary>Seconds from start to end.</summary>
	public float Length = 1f;

	/// <summary>Plays the tween when it starts.</summary>
	public bool AutoRun;

	public bool IsPlaying { get; private set; }

	public bool IsPaused { get; private set; }

	/// <summary>The engine's start hook: a tween set to AutoRun begins playing.</summary>
	public void Start()
	{
		if (AutoRun)
		{
			Play();
		}
	}

	public void Play()
	{
		elapsed = 0f;
		IsPlaying = true;
		IsPaused = false;
		Apply(0f);
		TweenStarted?.Invoke(this);
	}

	public void Stop()
	{
		if (IsPlaying)
		{
			IsPlaying = false;
			IsPaused = false;
			TweenStopped?.Invoke(this);
		}
	}

	public void Pause()
	{
		if (IsPlaying && !IsPaused)
		{
			IsPaused = true;
			TweenPaused?.Invoke(this);
		}
	}

	public void Resume()
	{
		if (IsPaused)
		{
			IsPaused = false;
			TweenResumed?.Invoke(this);
		}
	}

	/// <summary>Stops the tween and puts it back at its start.</summary>
	public void Reset()
	{
		IsPlaying = false;
		IsPaused = false;
		elapsed = 0f;
		Apply(0f);
		TweenReset?.Invoke(this);
	}

	public void Enable() { enabled = true; }

	public void Disable() { enabled = false; }

	private void Update()
	{
		if (!IsPlaying || IsPaused)
		{
			return;
		}
		elapsed += Time.deltaTime;
		Apply(Length > 0f ? Math.Min(1f, elapsed / Length) : 1f);
		if (elapsed >= Length)
		{
			IsPlaying = false;
			TweenCompleted?.Invoke(this);
		}
	}

	/// <summary>Moves the value to the share of the way from start to end.</summary>
	protected abstract void Apply(float progress);
}

public class dfTweenColor : dfTweenPlayableBase
{
	public Color StartValue;
	public Color EndValue;

	public Color Value { get; private set; }

	protected override void Apply(float progress) { Value = Color.Lerp(StartValue, EndValue, progress); }
}

public class dfTweenColor32 : dfTweenPlayableBase
{
	public Color32 StartValue;
	public Color32 EndValue;

	public Color32 Value { get; private set; }

	protected override void Apply(float progress) { Value = Color.Lerp(StartValue, EndValue, progress); }
}
