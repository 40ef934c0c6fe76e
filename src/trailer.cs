using UnityEngine;

/// <summary>
/// The trailer of a car; this game holds none, only the flag the car's pedals set.
/// </summary>
public class trailer : MonoBehaviour {

	public static bool Race;
}
