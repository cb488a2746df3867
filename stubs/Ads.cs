// Stand-in for the ad plug-in, which is not rebuilt: it prints which ad it would show and serves none.
using System;

public static class AdmobAddsCalling {
	public static void InitBannerTopLeft() { Console.WriteLine("Ad: top-left banner"); }
	public static void showInterstitail() { Console.WriteLine("Ad: interstitial"); }
}

public class AdsControllerScript {
	public static AdsControllerScript instance = new AdsControllerScript();
	public void SwitchMainmenuAds() { Console.WriteLine("Ad: main menu ads"); }
}
