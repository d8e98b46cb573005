using System.IO;
using UnityEngine;
using Xunit;

// The main menu, the ship choice, tips, the store and the controller.
public class MenuTests
{
	[Fact]
	public void StartsOnTheMainMenuAndQuitKeepsWhatTheGameSaved()
	{
		Play.Start();
		Assert.True(Play.HasButton("New Game"));
		Assert.True(Play.HasButton("More games"));
		Assert.True(Play.HasButton("Quit"));
		Play.Click("New Game");
		Assert.True(Play.Shows("Choose Your Ship"));
		Player.Command("quit");
		Assert.True(Player.quit);
		Assert.Contains("TotalTimePlayed", File.ReadAllText(Play.prefs));
	}

	[Fact]
	public void TheShipClickedIsTheShipPlayed()
	{
		Play.Start();
		Play.NewGame("Moth");
		Assert.Equal("Moth", GameStateCS.playerShip.shipName);
		Assert.Equal(GameStateCS.startChips - 3, GameStateCS.Credits.credits);
		Assert.True(Play.HasButton("Embark"));
	}

	[Fact]
	public void ATipShowsOnceAndDisableTipsTurnsThemOff()
	{
		Play.Start(1, true);
		Play.Click("New Game");
		Assert.True(Play.Shows("Welcome to Star Shipping Inc."));
		Play.Click("OK");
		Assert.False(Play.Shows("Welcome to Star Shipping Inc."));
		Play.Click("Back");
		Play.Click("New Game");
		Assert.False(Play.Shows("Welcome to Star Shipping Inc."));
		Assert.True(Play.HasButton("Disable Tips"));
		Play.Click("Disable Tips");
		Assert.True(Play.HasButton("Enable Tips"));
		Play.Click("OK");
		Assert.False(Play.HasButton("OK"));
		Play.Click("Play");
		Play.Click("Embark");
		Assert.False(Play.HasButton("Tips"));
	}

	[Fact]
	public void BuyChipsIsAnsweredUnpaid()
	{
		Play.Start();
		PlayerPrefs.SetInt("SpaceChipsGranted", 1);
		Play.Click("New Game");
		Play.Click("Moth");
		Play.Click("Buy Chips");
		Assert.True(Play.Shows("Hold on.."));
		Player.Command("");
		Assert.True(Play.Shows("Unable to connect to App Store"));
		Play.Click("Ok.");
		Assert.True(Play.HasButton("Buy Chips"));
		Assert.Equal(0, GameStateCS.Credits.credits);
	}

	[Fact]
	public void ACompletedPurchaseAddsItsChipsOnce()
	{
		Play.Start();
		PlayerPrefs.SetString("sb_result", "purchaseComplete|100creds");
		Player.Command("");
		Player.Command("");
		Assert.Equal(100, GameStateCS.Credits.credits);
		Assert.Equal("", PlayerPrefs.GetString("sb_result"));
	}

	[Fact]
	public void ThePadMovesTheFocusAndOPressesIt()
	{
		Play.Start();
		// New Game, Leaderboards, More games: two down.
		Player.Command("pad DPAD_DOWN");
		Player.Command("pad DPAD_DOWN");
		Player.Command("pad O");
		Player.Command("");
		Assert.True(Play.Shows("Opening Website"));
		Play.Click("Back");
		Assert.True(Play.HasButton("New Game"));
	}

	[Fact]
	public void OnlyAPurchaseResultOpensTheFullGame()
	{
		Play.Start();
		Play.Click("Buy Full Game");
		Player.Command("");
		Assert.True(Play.Shows("Unable to connect to App Store"));
		Assert.True(HD.isFreeApp());
		Play.Click("Close");
		Play.BuyFullGame();
		Assert.False(HD.isFreeApp());
		Assert.False(Play.HasButton("Buy Full Game"));
		Play.NewGame();
		Play.Click("Embark");
		Assert.False(Play.HasButton("Available in Full Game"));
		Assert.Equal(3, CountButtons("Buy"));
	}

	static int CountButtons(string text)
	{
		int n = 0;
		foreach (string line in Player.Text().Split('\n'))
		{
			if (line.EndsWith("] " + text))
				n++;
		}
		return n;
	}
}
