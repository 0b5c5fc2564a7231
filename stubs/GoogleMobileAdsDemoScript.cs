// Stand-in for the ad service script: a banner that loads at once and an ad shown on return to Home,
// each printing what it would show. No ad network and no purchase: nothing here sets RemoveAds.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public static GoogleMobileAdsDemoScript _instance;
	public static bool bannerLoaded;
	public static bool launchTimeAd;
	public BannerView bannerView;

	public class BannerView
	{
		public void Show ()
		{
			Debug.Log ("[ad] banner shown");
		}

		public void Hide ()
		{
			Debug.Log ("[ad] banner hidden");
		}
	}

	void Awake ()
	{
		_instance = this;
		bannerView = new BannerView ();
		bannerLoaded = true;
		launchTimeAd = true;
		bannerView.Show ();
	}

	public void ShowAdWhenBackToHomePanel ()
	{
		Debug.Log ("[ad] return ad shown");
	}
}
