/*
 * Drives the Select Level carousel: tests pick a shape, click Play or GoHome, and check the
 * labels, saved unlocks, the dot balance and the scene chosen by Transition. Shapes lists each
 * carousel child with its cost in dots, the PlayerPrefs key it unlocks and the scene it loads; key
 * and scene are kept separate because they can differ, as for Rombo.
 */
using UnityEngine;
using Xunit;

public class SelectLevelTests : GameTest {
	static readonly (string child, int cost, string key, string scene)[] Shapes = {
		("Hexagon", 1000, "hexagon", "hexagon"), ("Traingle", 1500, "triangle", "triangle"), ("Rombo", 2000, "diamond", "diamon"),
		("Octagono", 2500, "octagon", "octagon"), ("pentagono", 3000, "pentagon", "pentagon"), ("circulo", 3500, "circle", "circle"),
		("Estrella", 4000, "star", "star"), ("trevol", 4500, "clover", "clover"), ("forma", 5000, "form", "form") };

	/// <summary>
	/// Dots are saved before the reset so the scene reads them at start; 90 frames let it settle.
	/// </summary>
	void Open (int dots) {
		PlayerPrefs.SetInt("dots", dots);
		Host.Reset();
		StartAt("Select Level");
		Run("frames 90");
	}

	[Fact]
	public void CarouselShowsTheCentredShapesTextCostAndDots () {
		Open(1200);
		// A locked Hexagon shows Unlock, its 1000 cost and the player's 1200 dots; Traingle shows
		// a price instead, and the coming slot shows Coming Soon with no cost.
		Run("pick Hexagon", "frames 30");
		Assert.Contains("[sound] swipe", Printed);
		Assert.Equal("Unlock", Text("TextButton"));
		Assert.Equal("1000", Text("TextPriceLevel"));
		Assert.Equal("1200", Text("TextMiCantidad"));
		Assert.True(Get<UI2DSprite>("Hexagon").alpha > 0.99f);
		Assert.True(Get<UI2DSprite>("box_texture").alpha < 0.01f);
		Run("pick Traingle", "frames 1");
		Assert.Equal("1,99$", Text("TextButton"));
		Run("pick coming", "frames 1");
		Assert.Equal("Coming Soon", Text("TextButton"));
		Assert.Equal("-", Text("TextPriceLevel"));
	}

	[Fact]
	public void PlayOnAnOwnedShapeLoadsItsScene () {
		Open(0);
		Run("click Play", "frames 160");
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void EnoughDotsUnlockEachShapeAtItsCostThenPlayLoadsItsLevel () {
		Open(0);
		Transition tr = Get<Transition>("Transition");
		foreach (var shape in Shapes) {
			// Giving cost + 7 dots, for example 1007 for Hexagon, lets the first Play unlock the
			// shape and leave exactly 7 without fading out; the second Play picks its scene, and
			// fadedNow is cleared so the next shape starts fresh.
			Manager.Dots = shape.cost + 7;
			Run("pick " + shape.child, "click Play");
			Assert.Equal(7, PlayerPrefs.GetInt("dots"));
			Assert.Equal("7", Text("TextMiCantidad"));
			Assert.Equal(1, PlayerPrefs.GetInt(shape.key));
			Assert.False(tr.fadedNow);
			Run("click Play");
			Assert.Equal(shape.scene, tr.sceneToChange);
			tr.fadedNow = false;
		}
	}

	[Fact]
	public void TooFewDotsAsksTheStoreWhichRefuses () {
		Open(999);
		// 999 dots is one short of Hexagon's 1000, so Play asks the store instead; the failed
		// purchase leaves the shape locked and the dots unchanged.
		Run("pick Hexagon", "click Play", "frames 2");
		Assert.Contains("[billing] purchase com.pelratra.hexagon", Printed);
		Assert.Contains("[dialog] Product Purchase Failed", Printed);
		Assert.False(Manager.TheHexagon);
		Assert.Equal(999, Manager.Dots);
	}

	[Fact]
	public void APaidShapeIsUnlockedAndSaved () {
		Open(0);
		// A paid result for the star unlocks and saves it, and hides the preloader.
		AndroidInAppPurchaseManager.ActionProductPurchased(new BillingResult(AndroidInAppPurchaseManager.Ok, "paid", "com.pelratra.star"));
		Assert.True(Manager.TheStar);
		Assert.Equal(1, PlayerPrefs.GetInt("star"));
		Assert.Contains("[device] preloader hidden", Printed);
	}

	[Fact]
	public void OwningEveryShapeUnlocksTheCompleterOnce () {
		// With every shape owned, Play saves levels_powe as 1 and unlocks The_Completer.
		foreach (var shape in Shapes) PlayerPrefs.SetInt(shape.key, 1);
		Open(0);
		Run("click Play");
		Assert.Equal(1, PlayerPrefs.GetInt("levels_powe"));
		SA_Singleton<GooglePlayManager>.instance.ShowAchievementsUI();
		Assert.Contains("unlocked The_Completer;", Printed);
	}

	[Fact]
	public void BackHome () {
		Open(0);
		// GoHome rings bell3 and, after 160 frames, Home has loaded.
		Run("click GoHome", "frames 160");
		Assert.Contains("[sound] bell3", Printed);
		Assert.Equal("Home", Application.loadedLevelName);
	}
}
