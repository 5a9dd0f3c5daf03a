/*
 * Plays the decorating scene, index 3, by sending its choice methods directly and scratching the
 * cake's mask with Player.Scratch, then checks the printed lines. The command arrays build on one
 * another: revealed scratches 190 pieces, decorated adds a doll, a tray and a topping, and
 * readyToEat presses EatBtn. Each test starts the engine afresh from scene 3.
 */
using System.Linq;
using Xunit;

public class DecoratingTests
{
	static string[] Commands(string[] first, string[] then) => first.Concat(then).ToArray();

	/// <summary>
	/// Choose_Cake 2 is sent with an int argument; Scratch(190) presses at (-1.625, -0.375) and
	/// drags over 14 points a row, 0.25 apart, ending at row 13, column 7.
	/// </summary>
	static readonly string[] revealed = Commands(new[] { "wait 0.5", "send Scene3 Choose_Cake 2", "show Piece0" }, Player.Scratch(190));

	static readonly string[] decorated = Commands(revealed, new[] {
		"send Scene3 Choose_Doll 1", "send Scene3 Choose_Trays 1", "send Scene3 Choose_Toppings 1", "wait 1" });

	static readonly string[] readyToEat = Commands(decorated, new[] { "click EatBtn" });

	[Fact]
	public void CakeIsRevealedDecoratedAndEatenToTheEndButtons()
	{
		// Thirteen presses at (0, -1), each taking a down frame and an up frame.
		var bites = Enumerable.Repeat(new[] { "down 0 -1", "up" }, 13).SelectMany(press => press);
		var output = Player.Play(3, Commands(new[] { "wait 0.1", "show CakePanel", "show NextBtn" }, Commands(revealed, new[] {
			"show RedBar", "show Cake2", "show NextBtn", "send Scene3 MoveButton_Func", "send Scene3 MoveButton_Func", "send Scene3 MoveButton_Func",
			"show TrayPanel", "show NextBtn", "send Scene3 CakePanelButton", "show CakePanel",
			"send Scene3 Choose_Doll 1", "send Scene3 Choose_Trays 1", "send Scene3 Choose_Toppings 1", "wait 1", "show CakeTray",
			"down 0 -2.61", "move 0.5 -2", "up", "show Toping1(Clone)", "show EatBtn", "click EatBtn", "show Panel", "show EatBtn" }
			.Concat(bites).Concat(new[] { "show HomeBtn", "click RateBtn", "send Scene3 NextButton", "click ReplayBtn", "wait 0.5" }).ToArray())));
		// A second Play restarts the engine, so this run begins from scene 3 again with nothing
		// left over from the first.
		var replayed = Player.Play(3, Commands(decorated, new[] { "show EatBtn" }));

		Assert.Contains("CakePanel: active", output);
		Assert.Contains("NextBtn: inactive", output);
		Assert.Contains("Cake: sprite C2", output);
		Assert.Contains("Piece0: active", output);
		// 190 strokes show fill 0.9766 here; the 189 strokes in the next test stop at 0.9715, with
		// the cake still at zero scale.
		Assert.Contains("RedBar: active, position (0.00, 4.00, 0.00), scale (1.00, 1.00, 1.00), rotation 0.00, fill 0.9766", output);
		Assert.Contains("Cake2: active, position (0.00, -2.00, 0.00), scale (1.00, 1.00, 0.00), rotation 0.00, sprite C2, alpha 1.000, order 14", output);
		Assert.Contains("NextBtn: active", output);
		Assert.Contains("TrayPanel: active", output);
		// show finds inactive objects too, so this line means NextBtn had been destroyed by then.
		Assert.Contains("no object NextBtn", output);
		Assert.Equal(1, Player.Count(output, "SlctnSound: sound plays"));
		// Count matches whole lines, so exactly two shows must find the panel unchanged and
		// without children.
		Assert.Equal(2, Player.Count(output, "CakePanel: active, position (0.00, 0.00, 0.00), scale (1.00, 1.00, 1.00), rotation 0.00, children 0"));
		Assert.Contains("CakeTray: active, position (0.00, -2.61, 0.00), scale (0.00, 0.00, 1.00)", output);
		Assert.Contains("Toping1(Clone): active, position (0.50, -2.00, 0.00)", output);
		Assert.Contains("EatBtn: active, position (2.53, -1.20, 0.00)", output);
		Assert.Contains("AdsHandler: Unity ad asked for, none shown", output);
		Assert.Contains("Panel: inactive", output);
		Assert.Contains("EatBtn: active, position (5.53, -1.20, 0.00)", output);
		Assert.Equal(13, Player.Count(output, "EatSound: sound plays"));
		Assert.Contains("HomeBtn: active, position (-2.32, 3.96, 0.00)", output);
		Assert.Contains("Application: opens https://play.google.com/store/apps/details?id=com.example.dolls.cake.maker", output);
		// Load refuses an index past the last scene, printing this line and keeping the current
		// scene.
		Assert.Contains("SceneManager: no scene 4, nothing loaded", output);
		Assert.EndsWith("SceneManager: scene 1 loaded\n", output);
		Assert.Contains("EatBtn: active, position (2.53, -1.20, 0.00)", replayed);
	}

	[Fact]
	public void ScratchingShortOf190KeepsTheCakeHiddenAndAnotherCakeStartsAgain()
	{
		var output = Player.Play(3, Commands(new[] { "wait 0.5", "send Scene3 Choose_Cake 1" }, Commands(Player.Scratch(189), new[] {
			"show RedBar", "show NextBtn", "show Cake2", "send Scene3 Choose_Cake 3", "show RedBar", "show Piece0" })));

		Assert.Contains("fill 0.9715", output);
		Assert.Contains("NextBtn: inactive", output);
		Assert.Contains("Cake2: active, position (0.00, -2.00, 0.00), scale (0.00, 0.00, 1.00)", output);
		Assert.Contains("Cake: sprite C3", output);
		Assert.Contains("fill 0.0000", output);
		Assert.Contains("Piece0: active", output);
	}

	[Fact]
	public void SecondDollReplacesTheFirst()
	{
		var output = Player.Play(3, "wait 0.5", "send Scene3 Choose_Doll 1", "wait 0.3", "send Scene3 Choose_Doll 2", "wait 0.5",
			"show DollCollect", "show Doll1(Clone)", "show Doll2(Clone)", "show EatBtn");

		Assert.Contains("DollCollect: active, position (0.00, 0.00, 0.00), scale (1.00, 1.00, 1.00), rotation 0.00, children 1", output);
		// show would report an inactive clone, so this line means the first doll was destroyed.
		Assert.Contains("no object Doll1(Clone)", output);
		Assert.Contains("Doll2(Clone): active, position (-0.05, 0.66, 0.00)", output);
		Assert.Contains("EatBtn: active, position (5.53, -1.20, 0.00)", output);
	}

	[Fact]
	public void PressOutsideTheCakeIsNoBite()
	{
		// Only one EatSound may play, so the press at (2.5, 0) must not bite while the one at (0,
		// -1) does.
		var output = Player.Play(3, Commands(readyToEat, new[] { "down 2.5 0", "up", "down 0 -1", "up", "show DepthMask(Clone)" }));

		Assert.Equal(1, Player.Count(output, "EatSound: sound plays"));
		Assert.Contains("DepthMask(Clone): active, position (0.00, -1.00, 0.00)", output);
	}
}
