/*
 * Exercises three parts on bare game objects, outside any scene: Pivotrotate's camera angles,
 * Dailogesbutton's sprite swap and click event, and AppInstance's shared instance.
 */
using UnityEngine;
using Xunit;

public class PartsTests : GameTest
{
	[Fact]
	public void PivotrotateTurnsBackFrontAndSlightlyRight()
	{
		Pivotrotate pivot = new GameObject("Pivot").AddComponent<Pivotrotate>();
		pivot.SetcameraFlag();
		Assert.Equal(180, pivot.transform.localEulerAngles.y, 1);
		pivot.SetCameraFlagfront();
		Assert.Equal(0, pivot.transform.localEulerAngles.y, 1);
		pivot.SetCameraSlightRight();
		// Slightly right is 15 degrees past the back-facing 180.
		Assert.Equal(195, pivot.transform.localEulerAngles.y, 1);
	}

	[Fact]
	public void DailogesbuttonPressesReleasesAndFiresOnlyOnItself()
	{
		GameObject g = new GameObject("Dialog");
		g.transform.position = new Vector3(0, 3, 0);
		Sprite up = new Sprite { name = "up", rect = new Rect(0, 0, 100, 50) }, down = new Sprite { name = "down", rect = new Rect(0, 0, 100, 50) };
		g.AddComponent<SpriteRenderer>().sprite = up;
		Dailogesbutton button = g.AddComponent<Dailogesbutton>();
		button.texture1 = up;
		button.texture2 = down;
		int clicks = 0;
		button.Touch_down_click += () => clicks++;
		Host.Wait(0.1f);
		Input.Press(new Vector2(400, 360));
		Host.Wait(0.04f);
		Assert.Equal("down", Sprite("Dialog"));
		Input.Release();
		Host.Wait(0.04f);
		Assert.Equal("up", Sprite("Dialog"));
		Assert.Equal(1, clicks);
		// This press falls off the sprite, so the sprite stays up and no click is added on
		// release.
		Input.Press(new Vector2(400, 300));
		Host.Wait(0.04f);
		Assert.Equal("up", Sprite("Dialog"));
		Input.Release();
		Host.Wait(0.04f);
		Assert.Equal(1, clicks);
	}

	[Fact]
	public void AppInstanceIsCreatedOnceAndKept()
	{
		AppInstance first = AppInstance.sharedInstance();
		Assert.NotNull(first);
		Assert.Same(first, AppInstance.sharedInstance());
	}
}
