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
}
