/*
 * Plays the menu scene, index 0. One run checks its layout, its privacy link and the Play button;
 * the other goes to scene 1 and back with Escape, then quits with a second Escape.
 */
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuShowsItselfAndPlayLoadsTheMixingScene()
	{
		var output = Player.Play(0, "wait 2", "show Girl", "show PlayBtn", "send MainMenu PrivacyPolicy", "click PlayBtn", "show PlayBtn", "wait 0.5");

		Assert.Equal(1, Player.Count(output, "BgSound: sound plays"));
		Assert.Contains("Girl: active, position (-1.44, -1.01, 0.00)", output);
		Assert.Contains("PlayBtn: active, position (0.00, -3.00, 0.00), scale (1.00, 1.00, 1.00)", output);
		Assert.Contains("Application: opens http://www.studio-site.example/privacy-policy/", output);
		Assert.True(output.IndexOf("BtnSound: sound plays") < output.LastIndexOf("PlayBtn: active"));
		Assert.EndsWith("SceneManager: scene 1 loaded\n", output);
	}

	[Fact]
	public void MusicOutlivesTheMixingSceneAndEscapeQuits()
	{
		var output = Player.Play(0, "wait 0.1", "click PlayBtn", "wait 0.5", "key Escape", "wait 0.5", "key Escape", "show Girl");

		// Two loads of scene 0 with a single BgSound mean the music is not started again on
		// return.
		Assert.Equal(2, Player.Count(output, "SceneManager: scene 0 loaded"));
		Assert.Equal(1, Player.Count(output, "BgSound: sound plays"));
		Assert.EndsWith("Application: quits\n", output);
	}
}
