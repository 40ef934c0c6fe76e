// Stand-in for the AdMob ad service's plug-in: logs the call and shows nothing.
using UnityEngine;

public static class AdMob
{
	public static void showInterstitial() { Debug.Log("AdMob: showInterstitial"); }
}
