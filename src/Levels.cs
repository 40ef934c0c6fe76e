/*
 * Holds one serializable LevelInfo entry per level, set in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class LevelInfo
{
	public int AnimsToKill;
	public int Time;
	
}

public class Levels : MonoBehaviour {
	
	public LevelInfo[] LevelInformation;
}
