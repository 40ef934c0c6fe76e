// Stand-in for the LeadBolt ad service's plug-in: logs the call and shows nothing.
using UnityEngine;

public static class LeadBoltWrapper
{
	public static void LoadOfferWall() { Debug.Log("LeadBolt: LoadOfferWall"); }
}
