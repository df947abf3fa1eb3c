// Stand-in for the ads plug-in (not the plug-in itself): each call prints a line and shows no ad.
using UnityEngine;

public static class AdsManager
{
	public static void ShowBanner()
	{
		Debug.Log("AdsManager.ShowBanner: no ad shown");
	}

	public static void ShowAdmobInterstitial()
	{
		Debug.Log("AdsManager.ShowAdmobInterstitial: no ad shown");
	}

	public static void ShowHeyzapInterstitial()
	{
		Debug.Log("AdsManager.ShowHeyzapInterstitial: no ad shown");
	}

	public static void ShowLeadboltInterstial()
	{
		Debug.Log("AdsManager.ShowLeadboltInterstial: no ad shown");
	}
}
