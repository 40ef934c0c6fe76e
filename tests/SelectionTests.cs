/*
 * Walks the screens between menu and level: the mode choice (free to scene 2, quest to 3), the
 * level buttons and picture picker gated by saved unlock counts, and the car ring with its
 * colours, lock badges, buying and a Play that needs an unlocked car.
 */
using UnityEngine;
using Xunit;

public class SelectionTests : GameTest
{
	[Fact]
	public void FreeModeGoesToCarsAndQuestModeToLevels()
	{
		Run("tap PlayButton\ntap FreeMode");
		Assert.False(GameController.QuestMode);
		Assert.True(Logged("AdMob: showInterstitial"));
		Assert.Equal(2, Application.loadedLevel);
		Restart();
		Run("tap PlayButton\ntap QuestMode");
		Assert.True(GameController.QuestMode);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void LevelButtonsOpenUpToTheUnlockedLevel()
	{
		PlayerPrefs.SetInt("LevelsUnlocked", 1);
		Run("tap PlayButton\ntap QuestMode\nwait 0.1");
		// LevelsUnlocked 1 opens the second button: Level2 shows 2o while Level3 keeps its own
		// sprite, and choosing Level2 sets CurrentLevel 1 and goes to the car screen.
		Assert.Equal("2o", Sprite("Level2"));
		Assert.Equal("Level3", Sprite("Level3"));
		Run("tap Level3");
		Assert.True(Active("LockedDialog"));
		Run("tap OK");
		Assert.False(Active("LockedDialog"));
		Run("tap Level2");
		Assert.Equal(1, GameController.CurrentLevel);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectionBackGoesToTheMenu()
	{
		Run("tap PlayButton\ntap QuestMode\ntap Back");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void PicturePickerOpensUpToTheUnlockedLevels()
	{
		Run("tap PlayButton");
		// Set after the menu has started, as its start writes 20 to levels and would overwrite the
		// 2.
		PlayerPrefs.SetInt("levels", 2);
		Run("tap QuestMode\ntap Picture3");
		Assert.True(Active("LevelLockedDialogue"));
		Assert.False(Active("BackButton"));
		Assert.True(Active("Lock3"));
		Assert.False(Active("Lock2"));
		Run("tap CloseLocked");
		Assert.False(Active("LevelLockedDialogue"));
		Assert.True(Active("BackButton"));
		Run("tap Picture2");
		Assert.Equal(5, PlayerPrefs.GetInt("level"));
		Assert.Equal(2, Application.loadedLevel);
		Restart();
		Run("tap PlayButton\ntap QuestMode\ntap BackButton");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void CarsCycleBothWaysAndOnlyLockedOnesShowTheirPrice()
	{
		Run("tap PlayButton\ntap FreeMode\nwait 0.1");
		Assert.False(Active("LockBadge") || Active("boat1_price") || Active("Buy"));
		Run("tap Left");
		Assert.True(Active("boat3") && !Active("boat1"));
		Assert.True(Active("LockBadge") && Active("boat3_price") && Active("Buy"));
		Run("tap Right");
		Assert.True(Active("boat1") && !Active("boat3"));
		Run("tap Right");
		Assert.True(Active("boat2") && Active("boat2_price"));
		// Three cars in a ring: from boat2, two more Rights pass boat3 and wrap to boat1, as Left
		// from boat1 reached boat3.
		Run("tap Right\ntap Right");
		Assert.True(Active("boat1"));
	}

	[Fact]
	public void ColourButtonPaintsTheCarForTheLevel()
	{
		Run("tap PlayButton\ntap FreeMode\ntap Right\ntap blue");
		Assert.Equal("boat2_blue", Find("boat2").transform.GetChild(0).renderer.materials[1].mainTexture.name);
		PlayerPrefs.SetInt("boat2_unlocked", 1);
		Run("tap Play");
		Host.Wait(0.1f);
		// In the level the same blue texture sits on the car's third child rather than its first;
		// boat2 is unlocked first so Play goes through.
		Assert.Equal("boat2_blue", Find("boat2").transform.GetChild(2).renderer.materials[1].mainTexture.name);
	}

	[Fact]
	public void BuyingNeedsAtLeastThePrice()
	{
		PlayerPrefs.SetInt("cash", 1000);
		Run("tap PlayButton\ntap FreeMode\ntap Right\ntap Buy");
		Assert.Equal(1, PlayerPrefs.GetInt("boat2_unlocked"));
		Assert.Equal(0, PlayerPrefs.GetInt("cash"));
		Assert.Equal("0", Text("Cash"));
		Assert.False(Active("LockBadge") || Active("Buy"));

		PlayerPrefs.SetInt("cash", 1999);
		Run("tap Right\ntap Buy");
		Assert.Equal(0, PlayerPrefs.GetInt("boat3_unlocked"));
		Assert.Equal(1999, PlayerPrefs.GetInt("cash"));
		// boat3 costs 2000: 1999 is refused and 2500 leaves 500, while boat2 above took exactly
		// its 1000.
		PlayerPrefs.SetInt("cash", 2500);
		Run("tap Buy");
		Assert.Equal(1, PlayerPrefs.GetInt("boat3_unlocked"));
		Assert.Equal(500, PlayerPrefs.GetInt("cash"));
	}

	[Fact]
	public void PlayStartsTheLevelOnlyWithAnUnlockedCar()
	{
		// Locked boat2 keeps Play on scene 2; back on boat1, Play saves it as selected_car and
		// loads scene 4.
		Run("tap PlayButton\ntap FreeMode\ntap Right\ntap Play");
		Assert.Equal(2, Application.loadedLevel);
		Run("tap Left\ntap Play");
		Assert.Equal("boat1", PlayerPrefs.GetString("selected_car"));
		Assert.Equal(4, Application.loadedLevel);
	}
}
