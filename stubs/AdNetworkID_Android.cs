// Stand-in for the ad networks' settings of the Android build: logs the call, holds plain example values.
using UnityEngine;

public static class AdNetworkID_Android
{
	public const string PACKAGE_NAME = "com.example.game";
	public const string MORE_APPS_URL = "https://example.com/more-apps";

	public static void LoadAdNetworks() { Debug.Log("AdNetworks: LoadAdNetworks"); }
}
