// Plain stand-in for the mobile ad service (GoogleMobileAds.Api): it serves no ad, and Show only
// says on standard error what banner would be shown.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top }

	public class AdSize
	{
		readonly string name;
		AdSize(string name) { this.name = name; }

		public static AdSize Banner { get; } = new AdSize("Banner");

		public override string ToString() => name;
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		readonly AdSize size;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
			this.size = size;
			this.position = position;
		}

		public void LoadAd(AdRequest request) { }

		public void Show() => Console.Error.WriteLine("ad banner " + size + " shown at " + position + ", no ad filled");
	}
}
