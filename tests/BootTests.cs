/*
 * Boots the game from saved prefs, checks that hard mode and the score are restored and that the
 * Menu loads with its music and no errors, then checks that Escape asks the host to quit.
 */
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	[Fact]
	public void J1_BootRestoresProgressAndLoadsTheMenuWithItsMusic()
	{
		GameManager game = Boot(("Hard", 1), ("CurrentScore", 1200));

		Assert.True(game.hard);
		Assert.Equal(1200, game.TotalScore);
		Host.Run(3f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal("defaultBgMusicMainMenu", MusicManager.Instance.channelOne.clip.name);
		Assert.True(MusicManager.Instance.channelOne.isPlaying);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J1_EscapeQuits()
	{
		Boot();
		Host.Run(1f);
		Input.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.True(Host.QuitRequested);
	}
}
