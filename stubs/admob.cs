// Stand-in for the ad plug-in (admob), an ad service: it serves no ad, prints each call and keeps
// which banners are shown.
using System;
using System.Collections.Generic;

namespace admob
{
	public class Admob
	{
		static Admob instance = new Admob();
		public static HashSet<string> banners = new HashSet<string>();

		public static Admob Instance() { return instance; }
		public void initAdmob(string bannerId, string interstitialId) { Console.WriteLine("admob init"); }
		public void showInterstitial() { Console.WriteLine("admob interstitial"); }

		public void showBannerRelative(AdSize size, int position, int marginY, string instanceName)
		{
			banners.Add(instanceName);
			Console.WriteLine("admob banner " + instanceName + " shown, " + size.name + " at " + AdPosition.names[position]);
		}

		public void removeBanner(string instanceName)
		{
			banners.Remove(instanceName);
			Console.WriteLine("admob banner " + instanceName + " removed");
		}
	}

	public class AdSize
	{
		public string name;
		public static AdSize Banner = new AdSize { name = "Banner" };
	}

	public class AdPosition
	{
		public const int TOP_CENTER = 0;
		internal static string[] names = { "top centre" };
	}
}
