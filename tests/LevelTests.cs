/*
 * Plays a free-mode level through host commands and checks what the game shows and writes: wheel
 * torques and angles, positions, sprites, texts, prefs and logged lines. Each test enters the
 * level through StartFreeLevel, directly or through Crash, with waits chosen against the intro
 * timings traced in the first test.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>Backs boat1 under the low bar behind it until its roof meets the bar.</summary>
	void Crash()
	{
		// Six seconds clears the intro: by five, StartKeepsTheSelectedCarAndRunsTheIntro already
		// sees the car started, so the pedals below take effect.
		StartFreeLevel(6);
		// The gear tap selects the negative-torque gear seen in PedalsAndGearDriveTheWheels, so
		// three seconds of Gas back the car into the bar.
		Run("tap Gearlevel\nhold Gas\nwait 3\nrelease");
		Assert.True(GamePlayScript.isGameOver);
	}

	[Fact]
	public void StartKeepsTheSelectedCarAndRunsTheIntro()
	{
		StartFreeLevel(1.2f);
		Assert.True(Active("boat1") && !Active("boat2") && !Active("boat3"));
		Assert.True(Active("Loading"));
		Assert.True(Logged("Chartboost: showInterstitial"));
		Assert.Equal(0.2f, Position("Label").x, 2);
		Assert.False(Find("boat1").GetComponent<CarController>().isGameStart);
		// The waits add up: at 1.2 + 1.3 = 2.5 s Loading is gone but the wheel is still hidden; at
		// 3.5 s the wheel shows; at 5.0 s Label is at x 2 and the car has started.
		Host.Wait(1.3f);
		Assert.False(Active("Loading"));
		Assert.False(Active("SteeringWheel"));
		Host.Wait(1);
		Assert.True(Active("SteeringWheel"));
		Host.Wait(1.5f);
		Assert.Equal(2f, Position("Label").x, 2);
		Assert.True(Find("boat1").GetComponent<CarController>().isGameStart);
	}

	[Fact]
	public void PedalsAndGearDriveTheWheels()
	{
		StartFreeLevel(6);
		Run("hold Gas\nwait 1");
		Assert.Equal(300, Wheel("WheelRL").motorTorque);
		Assert.Equal(300, Wheel("WheelRR").motorTorque);
		Assert.Equal(0, Wheel("WheelFL").motorTorque);
		Assert.True(Position("boat1").z > 1);
		Run("release\nhold Break");
		Assert.Equal(0, Wheel("WheelRR").motorTorque);
		foreach (string wheel in new[] { "WheelFL", "WheelFR", "WheelRL", "WheelRR" })
			Assert.Equal(10, Wheel(wheel).brakeTorque);
		Run("release\ntap Gearlevel\nhold Gas");
		// Reverse gear: Gas now gives -180 instead of 300.
		Assert.Equal(-180, Wheel("WheelRL").motorTorque);
		Run("release\nwait 0.1");
		Assert.Equal(0, Wheel("WheelRL").motorTorque);
	}

	[Fact]
	public void SteeringWheelOrTiltTurnTheFrontWheels()
	{
		StartFreeLevel(6);
		// The steer angle is half the drag's x: 60 gives 30 and -30 gives -15, and the y of 30
		// adds nothing.
		Run("drag SteeringWheel 60 0");
		Assert.Equal(30, Wheel("WheelFL").steerAngle, 1);
		Assert.Equal(30, Wheel("WheelFR").steerAngle, 1);
		Run("release");
		Assert.Equal(0, Wheel("WheelFL").steerAngle, 1);
		Run("drag SteeringWheel -30 30");
		Assert.Equal(-15, Wheel("WheelFL").steerAngle, 1);
		Run("release");

		// Set mid-level, the pref must take effect without a restart; tilt 0.5 then gives 10
		// degrees within 0.1 s.
		PlayerPrefs.SetInt("steering", 1);
		Run("tilt 0.5\nwait 0.1");
		Assert.Equal(10, Wheel("WheelFL").steerAngle, 1);
	}

	[Fact]
	public void PauseStopsTimeAndItsButtonsRestartOrLeave()
	{
		StartFreeLevel(4);
		Run("tap PauseButton");
		Assert.True(Active("FreePauseScreen"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(Active("SteeringWheel"));
		Run("tap FreeRestart\nwait 0.1");
		// Two loads of scene 4: StartFreeLevel's and the restart's.
		Assert.Equal(2, Log.FindAll(l => l == "Scene loaded: 4 Level1").Count);
		Assert.Equal(1, Time.timeScale);
		Run("tap PauseButton\ntap FreeMainMenu");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void CrashShowsTheResultAndItsButtons()
	{
		Crash();
		Host.Wait(3);
		Assert.Equal("crashed", Sprite("GameOverDialogue"));
		Assert.Equal("0", Text("Cashshow"));
		Assert.Matches("^[0-9]+ sec$", Text("Timeshow"));
		Run("tap Restart\nwait 0.1");
		Assert.Equal(2, Log.FindAll(l => l == "Scene loaded: 4 Level1").Count);
		Assert.False(GamePlayScript.isGameOver);

		// Restarts the app so the second crash begins from the menu again; the prefs checked after
		// Mainmenu outlive the restart.
		Restart();
		Crash();
		Host.Wait(3);
		Run("tap Mainmenu");
		Assert.Equal(1, PlayerPrefs.GetInt("rateus"));
		Assert.Equal(2, PlayerPrefs.GetInt("ad_flag"));
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TimeUpShowsTheTimeUpDialog()
	{
		StartFreeLevel(62);
		Assert.False(Active("GameOverDialogue"));
		Host.Wait(2);
		Assert.Equal("timeup", Sprite("GameOverDialogue"));
		Assert.Equal("60 sec", Text("Timeshow"));
	}

	[Fact]
	public void HitByTheColliderPartCostsCash()
	{
		PlayerPrefs.SetInt("cash", 1200);
		StartFreeLevel(6);
		Run("hold Gas\nwait 2\nrelease\nwait 1");
		Assert.True(Logged("Sound: crash on boat1"));
		// 1200 - 500 = 700; CashPenaltyOnlyAboveFiveHundred pins the rule at 500.
		Assert.Equal(700, PlayerPrefs.GetInt("cash"));
		Assert.True(Active("DeductionMoney"));
		Host.Wait(1.1f);
		Assert.False(Active("DeductionMoney"));
	}

	[Fact]
	public void PedestriansWalkRunTurnDieAndComeBack()
	{
		StartFreeLevel(6);
		Assert.Equal(4, Position("Pedestrian2").z, 1);
		Assert.Equal(180, Find("Pedestrian3").transform.eulerAngles.y, 1);
		Run("hold Gas\nwait 1.4\nrelease\nwait 1.5");
		Assert.Equal(0, Find("Pedestrian3").transform.eulerAngles.y, 1);
		Assert.True(Position("Pedestrian3").z > 35.5f);
		Assert.Equal(0, Find("Pedestrian2").transform.eulerAngles.y, 1);
		Host.Wait(0.5f);
		Assert.True(Find("Pedestrian1").GetComponent<HumanAI>().Isdead);
		Assert.True(Logged("Sound: scream on Pedestrian1"));
		Assert.Equal(Animator.StringToHash("Base Layer.Die"), Find("Pedestrian1").GetComponent<Animator>().state);
		// Free mode keeps the kill count empty even after a kill, unlike quest mode's 0/2.
		Assert.Equal("", Text("KillsText"));
		Host.Wait(6);
		Assert.False(Find("Pedestrian1").GetComponent<HumanAI>().Isdead);
		Assert.Equal(25, Position("Pedestrian1").z, 1);
	}

	[Fact]
	public void TrafficStopsHonksAndVanishes()
	{
		StartFreeLevel(6);
		Assert.Equal(-9, Position("Traffic1").x, 0);
		Assert.Equal(9, Position("Traffic2").x, 0);
		Assert.True(Logged("Sound: horn on Main Camera"));
		Run("hold Gas\nwait 1.4\nrelease\nwait 2");
		Assert.True(Position("Traffic1").x > -8);
		Host.Wait(10);
		Assert.True(Logged("EnterInverter"));
		Assert.Null(Find("Traffic1"));
		Assert.Null(Find("Traffic2"));
	}

	[Fact]
	public void CameraSwitchTogglesAndTheFollowCameraFollows()
	{
		StartFreeLevel(6);
		Run("tap CamSwitch");
		// Two objects: MainCamera is the one that follows boat1, Main Camera the other, and each
		// tap swaps which is active.
		Assert.True(Active("MainCamera") && !Active("Main Camera"));
		Run("tap CamSwitch");
		Assert.True(!Active("MainCamera") && Active("Main Camera"));
		Run("tap CamSwitch\nhold Gas\nwait 1");
		Assert.Equal(Position("boat1").z - 10, Position("MainCamera").z, 1);
	}
}
