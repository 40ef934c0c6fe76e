// Stand-in for the Chartboost ad service's plug-in: logs the call and shows nothing.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class CBExternal
	{
		public static void showInterstitial(CBLocation location) { Debug.Log("Chartboost: showInterstitial"); }
	}
}
