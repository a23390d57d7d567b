/*
 * Sets up ads when the scene starts: it initializes the StartApp wrapper and loads its ad, then
 * builds and loads an AdMob banner and an interstitial. Each frame afterwards, it shows the banner
 * and shows the interstitial once it reports loaded.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class LoadingAdds : MonoBehaviour {

	private BannerView banner;
	private InterstitialAd interstitial;

	void Start()
	{
		StartApp.StartAppWrapper.init ();
		StartApp.StartAppWrapper.loadAd ();
		// SmartBanner fits its size to the screen width, and AdPosition.Top pins it to the top
		// edge.
		banner = new BannerView("ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID", AdSize.SmartBanner, AdPosition.Top);
		//Ad UNIT
		
		
		AdRequest request = new AdRequest.Builder().Build();
		
		// Load the banner with the request.
		banner.LoadAd (request); 

		//_______________________________InterstitialAd__________________________
	
		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd("ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID");

		// Load an interstitial ad.
		AdRequest request2 = new AdRequest.Builder().Build();
		interstitial.LoadAd(request2);
		
		//________________________EndInterstitialAd___________________________
	}
	

	/// <summary>
	/// Unity calls Start before the first Update, so banner and interstitial are already created
	/// here.
	/// </summary>
	void Update() {

		//___________________Banner_________________________
		banner.Show ();

		//________________EndBanner____________________________

		//___________________Interstitial__________________________

		if(interstitial.IsLoaded()){
			// Reached only on frames where IsLoaded is true, so frames where the ad is still
			// loading skip it.
			interstitial.Show();
		}
		
		//___________________endInterstitial______________________
	}
}
