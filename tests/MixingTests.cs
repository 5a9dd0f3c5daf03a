/*
 * Plays the mixing scene, index 1. One run drags each ingredient to the bowl and mixes until
 * NextBtn loads scene 2; the other drops the flour outside the bowl and leaves with Escape.
 */
using Xunit;

public class MixingTests
{
	[Fact]
	public void IngredientsMixIntoDoughAndNextLoadsTheBakingScene()
	{
		// Each drag is down, move and up, one frame each; the fifth holds the mouse through wait
		// 3, so the pressed object also gets OnMouseDrag on each of those 150 frames.
		var output = Player.Play(1, "wait 1.5",
			"down 1.85 1.88", "move 0 -1", "up", "wait 4.5",
			"down 1.85 1.88", "move 0 -1", "up", "wait 4.5",
			"down 1.85 1.88", "move 0 -1", "up", "wait 4.5",
			"down 1.43 1.13", "move 0 -1", "up", "wait 3",
			"down 1.43 1.13", "move 0 -1.5", "wait 3", "up", "wait 1", "show Bowl_Dough", "show Bowl",
			"down 1.56 -1.54", "move -0.44 -1.54", "up", "wait 3.5", "show B_Dough2", "show NextBtn",
			"click NextBtn", "wait 1");

		// Each of these lines must print exactly once, so no effect repeats.
		foreach (var line in new[] { "FlourParticls: particles play", "SugarParticls: particles play", "MilkParticls: particles play",
			"Egg: sprite Egg-2", "AdsHandler: Chartboost ad asked for, none shown", "Spoon: sprite Spoon-2", "DoughParticls: particles play",
			"EndSound: sound plays", "BtnSound: sound plays" })
			Assert.Equal(1, Player.Count(output, line));
		Assert.Contains("Bowl_Dough: active, position (0.00, -2.08, 0.00), scale (1.00, 1.00, 1.00), rotation 0.00, sprite Bowl_Dough, alpha 1.0", output);
		Assert.Contains("Bowl: active, position (1.56, -1.54, 0.00), scale (0.80, 0.80, 1.00)", output);
		Assert.Contains("B_Dough2: active, position (0.21, -2.05, 0.00), scale (1.00, 1.00, 1.00)", output);
		Assert.Contains("NextBtn: active, position (2.45, -3.21, 0.00)", output);
		Assert.EndsWith("SceneManager: scene 2 loaded\n", output);
	}

	[Fact]
	public void FlourLetGoOutsideTheBowlGoesBackAndEscapeLeaves()
	{
		var output = Player.Play(1, "wait 1.5", "down 1.85 1.88", "move 2.5 1", "up", "wait 0.5", "show Flour", "key Escape 0.1");

		Assert.Contains("Flour: active, position (1.85, 1.88, 0.00)", output);
		Assert.DoesNotContain("FlourParticls", output);
		// After Escape, the menu's load and its BgSound must be the last two lines.
		Assert.EndsWith("SceneManager: scene 0 loaded\nBgSound: sound plays\n", output);
	}
}
