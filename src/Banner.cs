/*
 * Creates a Google Mobile Ads banner at the top of the screen on Start, loads a default request
 * and shows it.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class Banner : MonoBehaviour {

	private BannerView bannerView;
	private string adUnitId = string.Empty;
	
	private void RequestBanner()
	{
		adUnitId =  "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
		
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);

	}

	public void Start()
	{
		RequestBanner();
		// Show must follow RequestBanner, which creates bannerView.
		bannerView.Show();
	}

}
