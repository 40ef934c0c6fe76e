using System.Collections;
using UnityEngine;

/// <summary>
/// Quest mode's rules, on the GamePlay object: the level's objective, the pedestrian to hunt, the
/// kill count, the level unlocks, and the round's timer in both modes.
/// </summary>
public class GameController : MonoBehaviour {

	public static bool QuestMode;
	public static int CurrentLevel { get; private set; }
	public HumanAI[] Pedestrians;
	public Transform CurrentTarget { get; private set; }
	private int kills;
	private LevelInfo levelInfo;
	private GamePlayScript gameplayScript;

	void Start () {
		gameplayScript = GetComponent<GamePlayScript>();
		if(QuestMode)
		{
			levelInfo = GetComponent<Levels>().LevelInformation[CurrentLevel];
			PickTarget();
			ShowKills();
			gameplayScript.ShowObjectiveScreen(1);
			// The objective's OK sets time going again.
			Time.timeScale = 0;
		}
	}

	public static void SetCurrentLevel(int level)
	{
		CurrentLevel = level;
	}

	/// <summary>
	/// Raises "LevelsUnlocked" to the level after the current one; with next, the current level
	/// moves on too.
	/// </summary>
	public static void UnlockNextLevel(bool next)
	{
		if(PlayerPrefs.GetInt("LevelsUnlocked", 0) < CurrentLevel + 1)
		{
			PlayerPrefs.SetInt("LevelsUnlocked", CurrentLevel + 1);
			PlayerPrefs.Save();
		}
		if(next)
			CurrentLevel++;
	}

	/// <summary>
	/// Every kill counts in quest mode; the last one the level asks for ends it with success.
	/// </summary>
	public void AddKill(Transform victim)
	{
		if(!QuestMode)
			return;
		kills++;
		ShowKills();
		if(kills >= levelInfo.AnimsToKill)
			gameplayScript.TerminateLevel(3);
		else if(victim == CurrentTarget)
			PickTarget();
	}

	void ShowKills()
	{
		gameplayScript.Kills_text.text = kills + "/" + levelInfo.AnimsToKill;
	}

	void PickTarget()
	{
		if(CurrentTarget != null)
			CurrentTarget.GetComponent<HumanAI>().PointingArrow.SetActive(false);
		HumanAI target = System.Array.Find(Pedestrians, p => !p.Isdead);
		CurrentTarget = target == null ? null : target.transform;
		if(target != null)
			target.PointingArrow.SetActive(true);
	}

	public void Try_InstantiateTimer(float delay)
	{
		StartCoroutine(InstantiateTimer(delay));
	}

	IEnumerator InstantiateTimer(float delay)
	{
		yield return new WaitForSeconds(delay);
		if(GetComponent<GameTimer>() == null)
		{
			GameTimer timer = gameObject.AddComponent<GameTimer>();
			timer.SetTimeDuration(QuestMode ? levelInfo.Time : gameplayScript.GameplayTimer);
			timer.StartTime();
		}
	}
}
