// Stand-in for the ad service: no ads can be shown here, so each call is logged as one line.
using UnityEngine;

namespace PRIDALIN
{
	public static class PRIDALINAdManager
	{
		public static void ShowAds(bool show)
		{
			Debug.Log("Ads: show " + show);
		}

		public static void LoadGoogleInterstisialDelay()
		{
			Debug.Log("Ads: load interstitial");
		}
	}
}
