/*
 * Drives the whole game through Play and Player. Each test starts fresh with its own PlayerPrefs
 * file, reads the screen text and clicks buttons by their text. The tests cover the main menu, the
 * ship choice, tips, chip and full-game purchases, pad focus, the pause menu and the music switch.
 * A button with no text is clicked by its style's name, such as custom10 or MenuButton. An empty
 * command is sent where the screen being checked only appears one pass later.
 */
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
		// This reads the file itself, not PlayerPrefs, so it passes only if the value reached
		// disk; every PlayerPrefs change rewrites the file while a path is in use.
		Assert.Contains("TotalTimePlayed", File.ReadAllText(Play.prefs));
	}

	[Fact]
	public void TheShipClickedIsTheShipPlayed()
	{
		Play.Start();
		Play.NewGame("Moth");
		Assert.Equal("Moth", GameStateCS.playerShip.shipName);
		// The Moth is taken with Rent (see Play.NewGame), and the test expects renting it to cost
		// 3 of the starting chips.
		Assert.Equal(GameStateCS.startChips - 3, GameStateCS.Credits.credits);
		Assert.True(Play.HasButton("Embark"));
	}

	[Fact]
	public void ATipShowsOnceAndDisableTipsTurnsThemOff()
	{
		// With tips set to true, NotFirstTimePlaying stays unset, so the game runs as on a first
		// start and shows its tips.
		Play.Start(1, true);
		Play.Click("New Game");
		Assert.True(Play.Shows("Welcome to Star Shipping Inc."));
		Play.Click("OK");
		Assert.False(Play.Shows("Welcome to Star Shipping Inc."));
		Play.Click("Back");
		Play.Click("New Game");
		// The welcome tip closed with OK does not come back on a second New Game in the same run.
		Assert.False(Play.Shows("Welcome to Star Shipping Inc."));
		Assert.True(Play.HasButton("Disable Tips"));
		Play.Click("Disable Tips");
		Assert.True(Play.HasButton("Enable Tips"));
		Play.Click("OK");
		Assert.False(Play.HasButton("OK"));
		Play.Click("Play");
		Play.Click("Embark");
		Assert.False(Play.HasButton("Tips"));
		// One key closes one tip: the next one shows.
		Play.Start(1, true);
		Play.Click("New Game");
		Player.Command("key Tab");
		Assert.True(Play.Shows("To begin playing"));
	}

	[Fact]
	public void BuyChipsIsAnsweredUnpaid()
	{
		Play.Start();
		// With SpaceChipsGranted already set, the credits start at 0, and the failed purchase must
		// leave them at 0.
		PlayerPrefs.SetInt("SpaceChipsGranted", 1);
		Play.Click("New Game");
		Play.Click("Moth");
		Play.Click("Buy Chips");
		Assert.True(Play.Shows("Hold on.."));
		// The pass after Hold on.. shows the failure message, because no store result has been
		// written.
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
		// The result is outcome, a bar, then the product; this product is expected to add 100
		// chips.
		PlayerPrefs.SetString("sb_result", "purchaseComplete|100creds");
		Player.Command("");
		// A second pass must not add the chips again: the credits stay 100 and the result key is
		// emptied.
		Player.Command("");
		Assert.Equal(100, GameStateCS.Credits.credits);
		Assert.Equal("", PlayerPrefs.GetString("sb_result"));
	}

	[Fact]
	public void ThePadMovesTheFocusAndOPressesIt()
	{
		Play.Start();
		// New Game, Leaderboards, More games: Tab moves one, then one down.
		Player.Command("key Tab");
		// Focus names run Button0, Button1 and so on in menu order, so one Tab lands on Button1.
		Assert.Equal("Button1", GUI.GetNameOfFocusedControl());
		Player.Command("pad DPAD_DOWN");
		Player.Command("pad O");
		Player.Command("");
		// O pressed More games, and one more pass shows its notice.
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
		// CountButtons needs exact text, so this expects three plain Buy buttons once no full-game
		// lock is drawn.
		Assert.Equal(3, CountButtons("Buy"));
	}

	// The pause button keeps the screen it left: Back to Game and the main menu's Resume Game
	// both return to it, with the game as it was, until a new game begins.
	[Fact]
	public void ThePauseMenuReturnsToThePausedScreen()
	{
		Play.ToMarket();
		Play.Click("Buy");
		Play.Slide(2);
		// The slider gives a quantity of 2, and custom10, a textless button known by its style,
		// confirms the buy.
		Play.Click("custom10");
		int cash = GameStateCS.playerShip.cash;
		Play.Click("MenuButton");
		Assert.True(Play.Shows("Pause"));
		Assert.False(Play.HasButton("Sell"));
		Play.Click("Back to Game");
		Assert.True(Play.HasButton("Sell"));
		Play.Click("MenuButton");
		Play.Click("Main menu");
		Assert.True(Play.HasButton("New Game"));
		Play.Click("Resume Game");
		Assert.True(Play.HasButton("Sell"));
		Assert.Equal(cash, GameStateCS.playerShip.cash);
		// Resuming keeps the paused game: the same cash and the 2 units bought of the first
		// commodity.
		Assert.Equal(2, GameStateCS.inventoryCommodities[0]);
		// A new game drops the paused one, even when its ship choice is left with Back.
		Play.Start();
		Play.NewGame();
		Play.Click("Embark");
		Play.Click("MenuButton");
		Play.Click("Main menu");
		Play.Click("New Game");
		Play.Click("Back");
		Assert.True(Play.HasButton("New Game"));
		Assert.False(Play.HasButton("Resume Game"));
	}

	// The speaker is the main menu's last TransparantButton.
	[Fact]
	public void TheSpeakerTurnsTheMusicOffForGood()
	{
		Play.Start();
		AudioSource music = (AudioSource)GameObject.Find("MusicObj").GetComponent("AudioSource");
		Assert.True(music.isPlaying);
		string speaker = null;
		// Each button line is its number in brackets, then its text. The last TransparantButton
		// line wins, and the number between the first character and ']' is sent as the click.
		foreach (string line in Player.Text().Split('\n'))
		{
			if (line.EndsWith("] TransparantButton"))
				speaker = line.Substring(1, line.IndexOf(']') - 1);
		}
		Player.Command(speaker);
		Assert.False(music.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("MusicOff"));
		Player.Command("quit");
		// Restarting on the same prefs file must keep the music stopped, with its clip still
		// loaded.
		Player.Start(Play.prefs);
		music = (AudioSource)GameObject.Find("MusicObj").GetComponent("AudioSource");
		Assert.False(music.isPlaying);
		Assert.NotNull(music.clip);
	}

	static int CountButtons(string text)
	{
		int n = 0;
		foreach (string line in Player.Text().Split('\n'))
		{
			// Only lines ending in "] " plus the exact text count, so a longer button text with
			// that ending would be counted too.
			if (line.EndsWith("] " + text))
				n++;
		}
		return n;
	}
}
