// The scenes, as the player builds them: the objects that the scripts find by name, blank (no art),
// with the scripts attached and their fields set as a scene would. Off-screen objects wait where the
// scripts move them from. Indices: 0 menu, 1 mixing, 2 baking, 3 decorating.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's four scenes in code as blank objects, indexed through All, with scripts
/// attached and their fields wired. Each builder creates its scene script first, so the buttons
/// made later can send their messages to that script's object. Make, Sprite, Child, Sounds,
/// Particles and Prefabs create or group objects by name, Button wires a click to a message, and
/// Field sets a private field that the script does not expose.
/// </summary>
static class Scenes
{
	/// <summary>
	/// The array order is the scene index: 0 menu, 1 mixing, 2 baking, 3 decorating.
	/// </summary>
	internal static readonly Action[] All = { Menu, Mixing, Baking, Decorating };

	static void Menu()
	{
		var menu = Make("MainMenu").AddComponent<MainMenu>();
		// The background music object gets its AudioSource before SoundController is added.
		var music = Make("BgSound");
		music.AddComponent<AudioSource>();
		music.AddComponent<SoundController>();
		Sounds("BtnSound");
		Make("Girl", -6f, -1.01f);
		Make("Text", 1.07f, 8f).AddComponent<Rotation>();
		// Scale 0 creates the play button collapsed.
		Button(Make("PlayBtn", 0f, -3f, 0f), "PlayButton", menu);
	}

	static void Mixing()
	{
		var scene = Make("Scene1").AddComponent<Scene1>();
		Make("Bowl", -0.06f, -7f);
		Make("Bowl2", -6f, -2.05f);
		Make("Girl", -6f, -0.73f);
		// Flour, Sugar and Milk all share the same start position, stacked on one another.
		foreach (var name in new[] { "Flour", "Sugar", "Milk" }) Make(name, 5.05f, 0f).AddComponent<Drag>();
		Sprite("Egg", 5f, 0.93f).AddComponent<Drag>();
		Sprite("Spoon", 5f, 1.13f).AddComponent<Drag>();
		Sprite("FlourLayer", 0f, -2.08f, 0f);
		Sprite("SugarLayer", 0f, -2.08f, 0f);
		scene.eggbowl = Sprite("BowlEgg", 0f, -2.08f);
		// Alpha 0 makes the dough sprite fully transparent at the start.
		Sprite("Bowl_Dough", 0f, -2.08f).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		Make("B_Dough2", 0.21f, -2.05f, 0f);
		scene.eggYolk = Make("EggYolk", 0.38f, 0.74f);
		Particles("FlourParticls", "SugarParticls", "MilkParticls", "DoughParticls", "EndParticls1", "EndParticls2", "EndParticls3");
		Sounds("FlourSound", "MilkSound", "EggBreakS", "EndSound", "BtnSound");
		Button(Make("NextBtn", 5f, -3.21f), "NextButton", scene).AddComponent<ScaleTo>();
	}

	static void Baking()
	{
		var scene = Make("Scene2").AddComponent<Scene2>();
		Button(Sprite("Mould", 0.07f, -7f), "Mould_Button", scene);
		Sprite("Mould_Dough", 0.07f, -2.28f);
		Sprite("Mould_Tray", 0.07f, -2.28f);
		Button(Make("OvenBtn", 1.4f, 2.6f), "OvenButton", scene);
		Make("OvenFront", 0f, -0.02f);
		Make("Indication", 0.5f, -2.27f);
		Make("DepthMask", 0f, -0.01f);
		Button(Make("NextBtn", 5f, -2.98f), "NextButton", scene);
		scene.bar = Make("bar", 0f, 3.2f);
		// The tick is kept on the scene and sends "Oven_Button3" when released.
		scene.tick = Button(Make("tick", 1.4f, 3.2f), "Oven_Button3", scene);
		Sounds("OvenBtnSound", "MouldClickSound", "ClockSound", "EndMusic");
		Particles("EndParticls1", "EndParticls2", "EndParticls3");
	}

	static void Decorating()
	{
		var scene = Make("Scene3").AddComponent<Scene3>();
		// Setting z to 1 places the scene object one unit deeper than the objects Make creates,
		// which sit at z 0.
		scene.transform.position = new Vector3(0f, 0f, 1f);
		// This 20 by 20 collider covers the whole screen and starts disabled.
		var screen = scene.gameObject.AddComponent<BoxCollider>();
		screen.size = new Vector3(20f, 20f, 1f);
		screen.enabled = false;
		scene.panelObj = Make("Panel");
		scene.btnsArray = new[] { "CakePanel", "DollPanel", "ToppingPanel", "TrayPanel" }.Select(name => Child(Make(name), scene.panelObj)).ToArray();
		// Only the first panel, CakePanel, stays active; the other three start hidden.
		foreach (var panel in scene.btnsArray.Skip(1)) panel.SetActive(false);
		Field(scene, "NextBtn", Make("NextBtn", 2.5f, -4f));
		var bar = Make("UiBar", 0f, 4f);
		Child(Make("RedBar", 0f, 4f), bar).AddComponent<Image>();
		Field(scene, "UiBar", bar);
		Sprite("Cake", 0f, -2f);
		Sprite("Cake1", 0f, -2f);
		scene.cake2 = Sprite("Cake2", 0f, -2f);
		var mask = Make("ChildMask");
		// The 193 pieces fill a grid 14 wide with 0.25 spacing: 13 full rows of 14 (182 pieces)
		// plus a last row of 11. For example, i = 15 gives column 1 and row 1, so x = -1.375 and y
		// = -0.625.
		for (int i = 0; i < 193; i++)
		{
			var piece = Child(Make("Piece" + i, -1.625f + 0.25f * (i % 14), -0.375f - 0.25f * (i / 14)), mask);
			piece.tag = "c_layer";
			piece.AddComponent<BoxCollider>().size = new Vector3(0.25f, 0.25f, 1f);
			piece.SetActive(false);
		}
		Make("Indication", -5.32f, -2.79f);
		Make("DollCollect");
		Make("TrayCollect");
		Make("TopingCollect");
		Make("CakeTray", 0f, -2.61f);
		Make("DepthMask", -6f, 0f);
		Button(Make("EatBtn", 5.53f, -1.2f), "EatButton", scene);
		Button(Make("HomeBtn", -2.32f, 8f), "HomeButton", scene);
		Button(Make("ReplayBtn", -0.25f, 8f), "ReplayButton", scene);
		Button(Make("RateBtn", 1.83f, 8f), "RateButton", scene);
		Sounds("SlctnSound", "ClickSound", "ClickSound2", "EatSound");
		Particles("EndParticls1", "EndParticls2");
		scene.dollarray = Prefabs("Doll");
		scene.traysArray = Prefabs("Tray");
		scene.topingArray = Prefabs("Toping");
		// Only the topping templates are made draggable.
		foreach (var topping in scene.topingArray) topping.AddComponent<Drag3>();
	}

	/// <summary>
	/// The position has z 0, and the scale applies to x and y only; z scale stays 1.
	/// </summary>
	static GameObject Make(string name, float x = 0f, float y = 0f, float scale = 1f)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y);
		o.transform.localScale = new Vector3(scale, scale, 1f);
		return o;
	}

	static GameObject Sprite(string name, float x, float y, float scale = 1f)
	{
		var o = Make(name, x, y, scale);
		// The sprite name always matches the object name.
		o.AddComponent<tk2dSprite>().spriteName = name;
		return o;
	}

	static GameObject Button(GameObject o, string message, MonoBehaviour target)
	{
		// On release, the button sends the named message to the target script's whole GameObject.
		var button = o.AddComponent<tk2dButton>();
		button.targetObject = target.gameObject;
		button.ActionUp = message;
		return o;
	}

	static GameObject Child(GameObject o, GameObject parent)
	{
		o.transform.SetParent(parent.transform);
		return o;
	}

	static void Sounds(params string[] names)
	{
		foreach (var name in names) Make(name).AddComponent<AudioSource>();
	}

	static void Particles(params string[] names)
	{
		foreach (var name in names)
		{
			var o = Make(name);
			o.AddComponent<ParticleSystem>();
			o.AddComponent<Renderer>();
			// Every particle object gets a sorting order of 20.
			o.AddComponent<ParicleRendering>().sortingorder = 20;
		}
	}

	/// <summary>
	/// Makes three templates, such as Doll1 to Doll3, at half scale and removes each one from
	/// Engine.objects.
	/// </summary>
	static GameObject[] Prefabs(string kind) => Enumerable.Range(1, 3).Select(i =>
	{
		var prefab = Sprite(kind + i, 0f, 0f, 0.5f);
		Engine.objects.Remove(prefab);
		return prefab;
	}).ToArray();

	/// <summary>
	/// Looks up a non-public instance field by its exact name and assigns the value through
	/// reflection.
	/// </summary>
	static void Field(object script, string name, object value) =>
		script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
