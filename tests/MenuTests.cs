using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void StartsOnTheMainScreenWithTheSavedSoundAndADefaultPlayer()
	{
		File.WriteAllText(prefs, "isSoundOn=0");
		Start();
		Assert.Equal(new[] { "MainScreen" }, new[] { "MainScreen", "GameMode", "PlayerSelection", "RingSelection", "HelpScreen" }.Where(Shown));
		Assert.Equal("Dan Brook", MainMenuScreen.currentPlayerData.Name);
		Assert.False(Constants.isSoundOn);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Shown("SoundOff"));
		Assert.False(Shown("SoundOn"));
	}
}
