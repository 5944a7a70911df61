// Stand-in for the Chartboost ad service: no network and no ads. A cache call marks its location
// cached; a show call puts an ad on screen only for a cached location, using up that cache; the ad
// stays on screen until the stand-in is told it was closed.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public sealed class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		public static readonly CBLocation Startup = new CBLocation("Startup");

		private readonly string name;

		private CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public static class Chartboost
	{
		private static readonly HashSet<string> cached = new HashSet<string>();
		private static string onScreen;

		public static bool shouldPrefetchVideoContent { get; private set; } = true;

		public static void setShouldPrefetchVideoContent(bool shouldPrefetch)
		{
			shouldPrefetchVideoContent = shouldPrefetch;
		}

		public static void cacheInterstitial(CBLocation location) { cached.Add("interstitial " + location); }

		public static void cacheMoreApps(CBLocation location) { cached.Add("more apps " + location); }

		public static void showInterstitial(CBLocation location) { Show("interstitial " + location); }

		public static void showMoreApps(CBLocation location) { Show("more apps " + location); }

		public static bool isImpressionVisible()
		{
			return onScreen != null;
		}

		/// <summary>Tells the stand-in that the player closed the ad on screen.</summary>
		public static void closeImpression()
		{
			onScreen = null;
		}

		private static void Show(string ad)
		{
			if (onScreen == null && cached.Remove(ad))
			{
				onScreen = ad;
				Console.WriteLine("Chartboost shows " + ad);
			}
		}
	}
}
