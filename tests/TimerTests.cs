/*
 * Drives GameTimer with a host that advances scene time. The tests check the countdown bar's
 * width, elapsed time that leaves out pauses, the once-per-period Toggle result, and how Increment
 * and Decrement move elapsed time. Each test uses either a bare timer from Timer or the timer on
 * GamePlay after StartFreeLevel.
 */
using UnityEngine;
using Xunit;

public class TimerTests : GameTest
{
	/// <summary>A timer on an inactive object, so that only the test calls it, started 10 s into the scene.</summary>
	GameTimer Timer(float duration)
	{
		Host.Wait(10);
		GameObject holder = new GameObject("Timer");
		GameTimer timer = holder.AddComponent<GameTimer>();
		holder.SetActive(false);
		timer.SetTimeDuration(duration);
		timer.StartTime();
		return timer;
	}

	[Fact]
	public void CountdownBarShrinksStopsWhilePausedAndMovesWithIncrementAndDecrement()
	{
		StartFreeLevel(4);
		float start = GUI.Drawn["timebar"].width;
		Host.Wait(3);
		// Three seconds take 10 units off the bar, compared to whole units.
		Assert.Equal(start - 10, GUI.Drawn["timebar"].width, 0);
		GameTimer timer = Find("GamePlay").GetComponent<GameTimer>();
		timer.Increment(100);
		Host.Wait(0.2f);
		start = GUI.Drawn["timebar"].width;
		Host.Wait(3);
		Assert.Equal(start - 10, GUI.Drawn["timebar"].width, 0);
		Run("tap PauseButton\nwait 2");
		float paused = GUI.Drawn["timebar"].width;
		// Two seconds of pause leave the width where it was.
		Assert.Equal(start - 10, paused, 0);
		timer.Increment(3);
		Host.Wait(0.1f);
		// Adding 3 s widens the bar by 10 units, the same rate at which it shrinks.
		Assert.Equal(paused + 10, GUI.Drawn["timebar"].width, 1);
		timer.Decrement(6);
		Host.Wait(0.1f);
		Assert.Equal(paused - 10, GUI.Drawn["timebar"].width, 1);
	}

	[Fact]
	public void ElapsedTimeLeavesOutPauses()
	{
		GameTimer timer = Timer(60);
		Host.Wait(2);
		Assert.Equal(2, timer.GetElapsedTime());
		timer.Pause();
		Host.Wait(3);
		Assert.Equal(2, timer.GetElapsedTime());
		timer.Resume();
		Host.Wait(1.1f);
		// The 3 s pause is excluded, so 2 + 1.1 reads as 3.
		Assert.Equal(3, timer.GetElapsedTime());
	}

	[Fact]
	public void ToggleFiresOnceEachPeriodAndNotWhilePaused()
	{
		GameTimer timer = Timer(2);
		Host.Wait(1.9f);
		Assert.False(timer.Toggle());
		Host.Wait(0.2f);
		timer.Pause();
		// The period has passed, but a paused timer still reports false.
		Assert.False(timer.Toggle());
		timer.Resume();
		Assert.True(timer.Toggle());
		// The tick is used up by the first true.
		Assert.False(timer.Toggle());
		Host.Wait(2);
		Assert.True(timer.Toggle());
	}

	[Fact]
	public void IncrementAndDecrementPastTheClockReset()
	{
		GameTimer timer = Timer(60);
		Host.Wait(5);
		timer.Decrement(2);
		Assert.Equal(7, timer.GetElapsedTime());
		timer.Increment(6);
		// Decrement adds to elapsed time (5 + 2 = 7) and Increment subtracts from it (7 − 6 = 1).
		Assert.Equal(1, timer.GetElapsedTime());
		timer.Increment(10);
		// Here 1 − 10 stops at 0 rather than going negative.
		Assert.Equal(0, timer.GetElapsedTime());
		Host.Wait(2);
		timer.Decrement(16);
		Assert.Equal(0, timer.GetElapsedTime());
	}
}
