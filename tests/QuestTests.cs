/*
 * Plays quest mode's first level from the menu, from the objective screen with time stopped,
 * through a pan to the target, to control and the timer, until two kills bring the success screen.
 * Each success button is checked to save LevelsUnlocked as 1, and UnlockNextLevel is called
 * directly to show it keeps the higher count.
 */
using UnityEngine;
using Xunit;

public class QuestTests : GameTest
{
	/// <summary>Quest mode's first level: the objective, then boat1 runs down its two pedestrians.</summary>
	void WinFirstLevel()
	{
		Run("tap PlayButton\ntap QuestMode\ntap Level1\ntap Play\nwait 0.5");
		Assert.True(Active("ObjectiveScreen"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("0/2", Text("KillsText"));
		Assert.True(Active("Pedestrian1Arrow"));
		Run("tap ObjectiveOK");
		Assert.False(Active("ObjectiveScreen"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Pedestrian1", Find("MainCamera").GetComponent<SmoothFollowPlayer>().target.name);
		Host.Wait(5.5f);
		Assert.Equal("boat1", Find("MainCamera").GetComponent<SmoothFollowPlayer>().target.name);
		Assert.False(Active("SteeringWheel"));
		Host.Wait(1);
		Assert.True(Active("SteeringWheel"));
		Assert.Null(Find("GamePlay").GetComponent<GameTimer>());
		Host.Wait(1);
		Assert.NotNull(Find("GamePlay").GetComponent<GameTimer>());
		Run("hold Gas\nwait 3");
		Assert.Equal("1/2", Text("KillsText"));
		// A second hit on the pedestrian already run down must not count again.
		Find("Pedestrian1").SendMessage("OnCollisionEnter", new Collision { transform = Find("boat1").transform });
		Assert.Equal("1/2", Text("KillsText"));
		Assert.False(Active("Pedestrian1Arrow"));
		Assert.True(Active("Pedestrian2Arrow"));
		Assert.False(Active("SuccessScreen"));
		Run("wait 1\nrelease");
		Assert.Equal("2/2", Text("KillsText"));
		Assert.True(Active("SuccessScreen"));
		Assert.Equal("Level 1", Text("LevelNumber"));
	}

	[Fact]
	public void KillsEndTheQuestAndEachSuccessButtonUnlocksTheNextLevel()
	{
		WinFirstLevel();
		Run("tap SuccessMainMenu");
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(0, Application.loadedLevel);

		// Cleared so the 1 below can come only from SuccessRestart; the last run likewise clears
		// after a fresh start, for SuccessNext.
		PlayerPrefs.DeleteAll();
		WinFirstLevel();
		Run("tap SuccessRestart\nwait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(0, GameController.CurrentLevel);
		Assert.True(Active("ObjectiveScreen"));

		Restart();
		PlayerPrefs.DeleteAll();
		WinFirstLevel();
		Run("tap SuccessNext\nwait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(1, GameController.CurrentLevel);
		Assert.Equal("0/3", Text("KillsText"));
	}

	[Fact]
	public void UnlockNextLevelNeverLowersTheUnlockedLevels()
	{
		GameController.SetCurrentLevel(2);
		GameController.UnlockNextLevel(false);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(2, GameController.CurrentLevel);
		GameController.SetCurrentLevel(0);
		// Level 0's next would be 1, yet the saved 3 stays; true also moves CurrentLevel on to 1,
		// where false above left it at 2.
		GameController.UnlockNextLevel(true);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(1, GameController.CurrentLevel);
	}
}
