/*
 * Checks the main menu from launch: Play's scene change, the rate and more-apps links, the
 * driving-style and music toggles, what the start writes to prefs and the log, the back key, and
 * the rate-us dialog that a saved rateus of 1 brings up.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void PlayLoadsModeSelection()
	{
		Run("tap PlayButton");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void RateUsAndMoreOpenTheirAddresses()
	{
		Run("tap RateUsBtn\ntap MoreButton");
		Assert.True(Logged("OpenURL: market://details?id=" + AdNetworkID_Android.PACKAGE_NAME));
		Assert.True(Logged("OpenURL: " + AdNetworkID_Android.MORE_APPS_URL));
	}

	[Fact]
	public void DrivingStyleIsSavedAndTheButtonsComeBack()
	{
		Run("tap Settings");
		Assert.True(Active("DrivingStyle"));
		Run("tap PlayButton");
		Assert.Equal(0, Application.loadedLevel);
		Run("tap Tilt");
		Assert.Equal(1, PlayerPrefs.GetInt("steering"));
		// Picking a style saves it (Tilt 1, Steering 0) and closes the panel; while the panel is
		// open, PlayButton stays on scene 0.
		Assert.False(Active("DrivingStyle"));
		Run("tap Settings\ntap Steering");
		Assert.Equal(0, PlayerPrefs.GetInt("steering"));
		Run("tap PlayButton");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MusicButtonMutesAndUnmutesTheMenuMusic()
	{
		Run("tap MusicButton");
		Assert.Equal(0, Find("MainMenu").audio.volume);
		Assert.Equal("music_on", Sprite("MusicButton"));
		Run("tap MusicButton");
		Assert.Equal(1, Find("MainMenu").audio.volume);
		Assert.Equal("music_off", Sprite("MusicButton"));
	}

	[Fact]
	public void MenuStartUnlocksEverythingShowsAdsAndAnimates()
	{
		Assert.Equal(20, PlayerPrefs.GetInt("levels"));
		Assert.Equal(1, PlayerPrefs.GetInt("car4"));
		Assert.True(Logged("AdNetworks: LoadAdNetworks"));
		Assert.True(Logged("AdMob: showInterstitial"));
		Assert.False(Find("Person1").GetComponent<Animator>().GetBool("Run"));
		Host.Wait(3);
		Assert.True(Position("MenuCar").x > -11);
		Assert.True(Find("MenuCar").transform.eulerAngles.y < 90);
		Assert.True(Find("Person2").GetComponent<Animator>().GetBool("Run"));
	}

	[Fact]
	public void BackKeyShowsTheInterstitialAndTheExitDialog()
	{
		// Cleared first so the log holds only the back key's lines, in this exact order.
		Log.Clear();
		Run("back");
		Assert.Equal(new[] { "AdMob: showInterstitial", "Android: com.unity.exitdialog.MainActivity.ShowExitDialog()" }, Log);
	}

	[Fact]
	public void RateUsDialogShowsAfterAFinishedGame()
	{
		PlayerPrefs.SetInt("rateus", 1);
		Restart();
		Run("tap PlayButton");
		// With rateus at 1 the dialog covers the menu: PlayButton does nothing until Later closes
		// it.
		Assert.Equal(0, Application.loadedLevel);
		Run("tap Later\ntap PlayButton");
		Assert.Equal(1, Application.loadedLevel);

		Restart();
		Run("tap Sure");
		// Sure marks rateus -1 and opens the store page; after another launch the dialog is not
		// drawn at all.
		Assert.Equal(-1, PlayerPrefs.GetInt("rateus"));
		Assert.True(Logged("OpenURL: market://details?id=" + AdNetworkID_Android.PACKAGE_NAME));
		Run("tap PlayButton");
		Assert.Equal(1, Application.loadedLevel);
		Restart();
		Assert.False(GUI.Drawn.ContainsKey("Sure"));
	}
}
