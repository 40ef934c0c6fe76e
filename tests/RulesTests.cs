/*
 * Pins three thresholds: where a tap counts as hitting the menu's Play button, how near and how
 * far off its facing a car makes a pedestrian flee, and the cash above which a hit costs 500.
 */
using UnityEngine;
using Xunit;

public class RulesTests : GameTest
{
	[Fact]
	public void ButtonTakesTapsInsideItsSpriteAroundItsScreenPoint()
	{
		Input.Press(new Vector2(451, 160));
		Run("wait 0.04\nrelease");
		Assert.Equal(0, Application.loadedLevel);
		Input.Press(new Vector2(449, 184));
		Run("wait 0.04\nrelease");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void PedestrianRunsOnlyFromACarInViewWithinTwentyUnits()
	{
		StartFreeLevel(6);
		Transform car = Find("boat1").transform;
		Transform pedestrian = Find("Pedestrian3").transform;
		car.position = pedestrian.position + new Vector3(0, 0, -23);
		Host.Wait(0.1f);
		Assert.Equal(180, pedestrian.eulerAngles.y, 1);
		// Pedestrian3 faces 180, so Euler(0, 180 + a) puts the car ten units out at a degrees off
		// its facing: 60 leaves it unturned and 50 turns it to flee; 23 units straight behind,
		// above, is too far.
		car.position = pedestrian.position + Quaternion.Euler(0, 180 + 60, 0) * Vector3.forward * 10;
		Host.Wait(0.1f);
		Assert.Equal(180, pedestrian.eulerAngles.y, 1);
		car.position = pedestrian.position + Quaternion.Euler(0, 180 + 50, 0) * Vector3.forward * 10;
		Host.Wait(0.1f);
		Assert.Equal(0, pedestrian.eulerAngles.y, 1);
	}

	[Fact]
	public void CashPenaltyOnlyAboveFiveHundred()
	{
		StartFreeLevel(0.1f);
		GamePlayScript play = Find("GamePlay").GetComponent<GamePlayScript>();
		PlayerPrefs.SetInt("cash", 500);
		play.CalculateMoney();
		Assert.Equal(500, PlayerPrefs.GetInt("cash"));
		PlayerPrefs.SetInt("cash", 501);
		play.CalculateMoney();
		// 501 loses 500, leaving 1; 500 itself is kept.
		Assert.Equal(1, PlayerPrefs.GetInt("cash"));
	}
}
