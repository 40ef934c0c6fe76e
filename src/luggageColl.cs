using UnityEngine;

/// <summary>
/// The luggage of a car; this game holds none, only the flag the gameplay clears.
/// </summary>
public class luggageColl : MonoBehaviour {

	public static bool rotateCam;
}
