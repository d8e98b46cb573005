using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game, the model and PlayerPrefs are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game through Player as the README's start command does, each test with its own
// PlayerPrefs file: read the screen, click a button by its text.
static class Play
{
	public static string prefs;

	// A first start of the game; without tips unless asked, as after a first finished game.
	public static void Start(int seed = 1, bool tips = false)
	{
		prefs = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".txt");
		PlayerPrefs.Use(prefs);
		if (!tips)
			PlayerPrefs.SetInt("NotFirstTimePlaying", 1);
		UnityEngine.Random.InitState(seed);
		Player.Start(prefs);
	}

	// The store's answer for a full-game purchase, as only a test may write it.
	public static void BuyFullGame()
	{
		PlayerPrefs.SetString("sb_result", "purchaseComplete|FreeToFull");
		Player.Command("");
	}

	public static bool Shows(string text)
	{
		return Player.Text().Contains(text);
	}

	public static bool HasButton(string text)
	{
		return Player.FindButton(text) >= 0;
	}

	public static void Click(string text)
	{
		int n = Player.FindButton(text);
		Assert.True(n >= 0, "no button '" + text + "' on:\n" + Player.Text());
		Player.Command(n.ToString());
	}

	// The slider's value; Click then takes the action button that shows it.
	public static void Slide(int value)
	{
		Player.Command("slider " + value);
	}

	// New Game, a ship, and its Play or Rent: the morning news of day 0.
	public static void NewGame(string ship = "Sparrow")
	{
		Click("New Game");
		Click(ship);
		Click(ship == "Sparrow" ? "Play" : "Rent");
	}

	// A full game on the Sparrow at Earth's market.
	public static void ToMarket(int seed = 1)
	{
		Start(seed);
		BuyFullGame();
		NewGame();
		Click("Embark");
	}

	// From the market, the hangar or the map to a place; through whatever the trip
	// meets (fighting any encounter) to the screen after it.
	public static void Travel(string place)
	{
		if (HasButton("custom22"))
			Click("custom22");
		Click(place);
		Click("Travel to");
		// A trip held at take-off switches to its event without drawing Continue.
		Player.Command("");
		for (int i = 0; i < 8 && (HasButton("Continue") || HasButton("Fight")); i++)
			Click(HasButton("Fight") ? "Fight" : "Continue");
	}

	// From the market home to the hangar.
	public static void ToHangar(int seed = 1)
	{
		ToMarket(seed);
		Travel("Headquarters");
		Assert.True(HasButton("Repair"), Player.Text());
	}
}
