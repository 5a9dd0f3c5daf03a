/*
 * Plays the baking scene, index 2, from the start through the player's command loop and checks the
 * printed lines. One run clicks tick and goes on to scene 3; the other never clicks it and leaves
 * with Escape, ending in scene 1.
 */
using Xunit;

public class BakingTests
{
	[Fact]
	public void MouldIsBakedTakenOutAndNextLoadsTheDecoratingScene()
	{
		// Each wait counts 0.02 seconds per frame, so wait 10 is 500 frames; down, move and up
		// press at (0.07, -2.28), drag to (0, -0.5) and let go.
		var output = Player.Play(2, "wait 1.5", "click Mould", "click OvenBtn", "wait 1.5", "show OvenFront",
			"down 0.07 -2.28", "move 0 -0.5", "up", "wait 0.7", "show bar", "wait 10", "show tick",
			"click tick", "wait 2", "show Mould", "click Mould", "show NextBtn", "click NextBtn", "wait 1");

		Assert.Contains("Mould: sprite Mould-2", output);
		Assert.Contains("OvenFront: active, position (-0.12, -3.48, 0.00)", output);
		Assert.Contains("bar: active", output);
		Assert.Contains("ClockSound: sound stops", output);
		Assert.Contains("tick: active", output);
		Assert.Contains("Mould: active, position (0.01, -1.69, 0.00), scale (1.00, 1.00, 1.00)", output);
		Assert.Contains("Mould: sprite Dough", output);
		Assert.Contains("EndMusic: sound plays", output);
		Assert.Contains("NextBtn: active, position (2.63, -2.98, 0.00)", output);
		Assert.Contains("AdsHandler: interstitial ad asked for, none shown", output);
		// EndsWith requires the scene 3 load to be the very last line printed.
		Assert.EndsWith("SceneManager: scene 3 loaded\n", output);
	}

	[Fact]
	public void WithoutTheTickTheDoorOpensByItselfAndTheMouldIsNotDone()
	{
		var output = Player.Play(2, "wait 1.5", "click Mould", "down 0.07 -2.28", "move 2.5 -3.5", "up", "wait 1", "show Mould",
			"down 2.5 -3.5", "move 0 -0.5", "up", "wait 17.5", "show OvenFront", "show Mould", "click Mould", "key Escape 0.1");

		Assert.Contains("Mould: active, position (2.50, -3.50, 0.00)", output);
		Assert.Equal(1, Player.Count(output, "ClockSound: sound plays"));
		Assert.Contains("OvenFront: active, position (-0.12, -3.48, 0.00)", output);
		Assert.Contains("Mould: active, position (0.01, -1.69, 0.00), scale (1.00, 1.00, 1.00)", output);
		Assert.Equal(2, Player.Count(output, "MouldClickSound: sound plays"));
		Assert.DoesNotContain("Mould: sprite Dough", output);
		Assert.EndsWith("SceneManager: scene 1 loaded\n", output);
	}
}
