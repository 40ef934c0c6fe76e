using UnityEngine;

/// <summary>
/// The traffic's horn, on the object named "Main Camera": traffic blocked by the player's car
/// sounds it.
/// </summary>
public class Taffic : MonoBehaviour {

	public void ReportClear(bool clear)
	{
		if(!clear && !audio.isPlaying)
			audio.Play();
	}
}
