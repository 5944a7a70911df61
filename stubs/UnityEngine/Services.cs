// Stand-in for the engine's static services. Each keeps or prints what it was asked, so that a run
// can see it; nothing here talks to a device, a store or a sound card.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}
	}

	public static class Time
	{
		/// <summary>Seconds the current frame covers; set by EngineLoop.Frame.</summary>
		public static float deltaTime { get; internal set; }

		/// <summary>Seconds of frames since the scene began.</summary>
		public static float time { get; internal set; }
	}

	/// <summary>Preferences kept in memory for the process; they start empty.</summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public static string GetString(string key)
		{
			return values.TryGetValue(key, out string value) ? value : string.Empty;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Application
	{
		/// <summary>The last URL that OpenURL was asked to open.</summary>
		public static string lastOpenedURL { get; private set; }

		public static void OpenURL(string url)
		{
			lastOpenedURL = url;
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public static class Resources
	{
		/// <summary>How often UnloadUnusedAssets was asked for.</summary>
		public static int unloadUnusedAssetsCount { get; private set; }

		public static void UnloadUnusedAssets()
		{
			unloadUnusedAssetsCount++;
		}
	}

	public static class Screen
	{
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class QualitySettings
	{
		private static int level;

		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			level = index;
			Console.WriteLine("Quality level " + index + (applyExpensiveChanges ? " with expensive changes" : ""));
		}

		public static int GetQualityLevel()
		{
			return level;
		}
	}
}
