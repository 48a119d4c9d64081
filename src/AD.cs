/*
 * Creates Google Mobile Ads banner and interstitial ads with fixed unit ids. It subscribes logging
 * handlers to every ad event and loads each ad with a request from createAdRequest. The banner
 * sits at the top of the screen at standard banner size. ShowInterstitial shows the interstitial
 * only once it has finished loading. The handlers do nothing beyond printing the event and any
 * failure message.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using System;

public class AD : MonoBehaviour
{
	public BannerView bannerView;
	public InterstitialAd interstitial;
    private string admobid;
    private bool adactive;

    void Start () { RequestBanner(); }
	


    void RequestBanner()
    {
       

		string adUnitId="";
		 adUnitId = "ca-app-pub-0000000000000000/0000000000";
			
        // Handlers are attached before LoadAd so that loaded or failed events from this request
        // reach them.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);

        // Called when an ad request has successfully loaded.
        bannerView.AdLoaded += HandleAdLoaded;
        // Called when an ad request failed to load.
        bannerView.AdFailedToLoad += HandleAdFailedToLoad;
        // Called when an ad is clicked.
        bannerView.AdOpened += HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        bannerView.AdClosing += HandleAdClosing;
        // Called when the ad click caused the user to leave the application.
        bannerView.AdClosed += HandleAdClosed;
        // Called when the user is about to return to the app after an ad click.
        bannerView.AdLeftApplication += HandleAdLeftApplication;

        // Load the banner with the request.
        bannerView.LoadAd(createAdRequest());

    }

	public  void RequestInterstitial()
	{
        admobid=PlayerPrefs.GetString("Admob");

		string adUnitId="";

			adUnitId = "ca-app-pub-0000000000000000/0000000000";

		
		// Each call builds a new InterstitialAd and subscribes fresh handlers, replacing the
		// reference held in interstitial, whose previous ad is destroyed first.
		if (interstitial != null) interstitial.Destroy();
		interstitial = new InterstitialAd(adUnitId);
		// Register for ad events.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		// Load an interstitial ad.
		interstitial.LoadAd(createAdRequest());
	}
	
	// Returns an ad request with custom ad targeting.
	private AdRequest createAdRequest()
	{
		// A new request is built for each load. It registers the simulator and one listed device
		// as test devices, and adds a keyword, targeting values and a color_bg extra.
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
				.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
				.AddKeyword("game")
				.SetGender(Gender.Male)
				.SetBirthday(new DateTime(1985, 1, 1))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", "9B30FF")
				.Build();
	}
	
	/// <summary>
	/// RequestInterstitial must have run first, since interstitial is only assigned there. An ad
	/// that is still loading is reported and skipped, not queued.
	/// </summary>
	public void ShowInterstitial() {
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		}
		else {
			MonoBehaviour.print("Interstitial is not ready yet.");
		}
	}
	
	#region Banner callback handlers
	
	public  void HandleAdLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLoaded event received.");
	}
	
	/// <summary>
	/// args.Message carries the failure reason reported by the SDK.
	/// </summary>
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdOpened event received");
	}
	
	/// <summary>
	/// Private, yet reachable, because the subscription is made inside this class.
	/// </summary>
	void HandleAdClosing(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLeftApplication event received");
	}

	
	#endregion
	
	#region Interstitial callback handlers
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLoaded event received.");
	}
	
	/// <summary>
	/// Failures are only logged, so ShowInterstitial will keep reporting that the ad is not ready.
	/// </summary>
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLeftApplication event received");
	}
	#endregion
}
