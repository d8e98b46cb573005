/*
 * Drives the game through its menus and checks the trade screens, from buying and selling at the
 * market to the bank, repairs, the chip shop, the final score and saving and resuming. Each test
 * reaches a screen through Play's navigation helpers, overwrites some GameStateCS values to set up
 * a case, clicks buttons by their label, and then checks both the state fields and the text on the
 * screen. The prices and stock matrices are indexed by location first and commodity second, so [0,
 * 0] is Electroids at Earth.
 */
using Xunit;

// The colony market, the bank, repairs, the shop, the score and the saved game.
public class TradeTests
{
	/// <summary>
	/// This is read again on every access, so each assertion sees whichever ship GameStateCS holds
	/// at that moment.
	/// </summary>
	static GameStateCS.PlayerShip Ship { get { return GameStateCS.playerShip; } }

	[Fact]
	public void TheMarketBuysAndSellsAtTheColonysPrice()
	{
		Play.ToMarket();
		int price = GameStateCS.commoditiesPriceLocatoinMatrix[0, 0];
		int stock = GameStateCS.commoditiesQuantitiesLocatoinMatrix[0, 0];
		Play.Click("Buy");
		Play.Slide(2);
		// The label shows the quantity times the unit price, for example 2 × 40 = 80 if the price
		// were 40.
		Assert.True(Play.Shows("Buy 2 Electroids for ‡" + 2 * price));
		Play.Click("custom10");
		Assert.Equal(GameStateCS.startCash - 2 * price, Ship.cash);
		Assert.Equal(2, GameStateCS.inventoryCommodities[0]);
		Assert.Equal(stock - 2, GameStateCS.commoditiesQuantitiesLocatoinMatrix[0, 0]);
		// The cargo hold holds 20 units, and the Buy limit test and the shop test (20 +5) rely on
		// that same capacity.
		Assert.True(Play.Shows("2/20"));
		Play.Click("Sell");
		Play.Slide(1);
		Play.Click("custom10");
		// The sale pays back the same unit price, so after buying 2 and selling 1 the net cost is
		// exactly one price.
		Assert.Equal(GameStateCS.startCash - price, Ship.cash);
		Assert.Equal(1, GameStateCS.inventoryCommodities[0]);
		Assert.Equal(stock - 1, GameStateCS.commoditiesQuantitiesLocatoinMatrix[0, 0]);
	}

	// The Buy button offers what cash, free cargo and stock all allow; the last unit sells out.
	[Fact]
	public void TheBuyLimitIsTheLeastOfCashSpaceAndStock()
	{
		Play.ToMarket();
		GameStateCS.commoditiesPriceLocatoinMatrix[0, 0] = 100;
		GameStateCS.commoditiesQuantitiesLocatoinMatrix[0, 0] = 50;
		Ship.cash = 350;
		Play.Click("Buy");
		// At a price of 100 and cash of 350, cash allows 3 units, while the hold and the stock
		// allow 20 and 50.
		Assert.True(Play.Shows("Buy 3 Electroids"));
		Ship.cash = 5000;
		Play.Click("Buy");
		// With 5000 cash, money would allow 50 units and the stock 50, so the 20-unit hold becomes
		// the limit.
		Assert.True(Play.Shows("Buy 20 Electroids"));
		GameStateCS.commoditiesQuantitiesLocatoinMatrix[0, 0] = 4;
		Play.Click("Buy");
		Assert.True(Play.Shows("Buy 4 Electroids"));
		Play.Click("custom10");
		// Buying the last unit leaves the stock at -1 rather than 0, and that value makes the
		// market show Sold Out.
		Assert.Equal(-1, GameStateCS.commoditiesQuantitiesLocatoinMatrix[0, 0]);
		Assert.True(Play.Shows("Sold Out"));
	}

	[Fact]
	public void TheBankTakesItsCommissionsAndLendsUpToItsLimit()
	{
		Play.ToHangar();
		int cash = Ship.cash;
		Play.Click("Bank");
		Play.Click("Deposit");
		Play.Slide(500);
		Play.Click("Deposit ‡500");
		Assert.Equal(cash - 500, Ship.cash);
		// A deposit of 500 credits only 490 to the bank, so the commission is 10.
		Assert.Equal(490, Ship.cashInBank);
		Play.Click("Withdraw");
		Play.Slide(200);
		Play.Click("Withdraw ‡200");
		// Withdrawing 200 takes the full 200 from the bank but adds only 199 to cash.
		Assert.Equal(cash - 500 + 199, Ship.cash);
		Assert.Equal(290, Ship.cashInBank);
		// No debt: Repay offers no amount.
		Play.Click("Repay");
		Assert.False(Play.HasButton("Repay ‡"));
		Play.Click("Loan");
		// The loan slider's maximum is five times cash plus the bank balance.
		Assert.True(Play.Shows("<slider 0 (" + (Ship.cash + 290) * 5 + "..0)>"));
		Play.Slide(1000);
		Play.Click("Borrow ‡1000");
		// Borrowing 1000 records a debt of 1100, so the bank adds 10% at once.
		Assert.Equal(1100, Ship.debt);
		Assert.True(Play.Shows("Debt: 1100"));
		Play.Click("Repay");
		Play.Slide(100);
		Play.Click("Repay ‡100");
		Assert.Equal(1000, Ship.debt);
		// Late in the day the bank is closed.
		GameStateCS.GameTime = GameStateCS.dayLength - 30;
		// The empty command redraws the current page at the new time, so the bank shows as closed
		// 30 before the day's end.
		Player.Command("");
		Assert.True(Play.Shows("Bank is closed"));
	}

	[Fact]
	public void RepairsCostTenAPercentAndNeedTheCash()
	{
		Play.ToHangar();
		Ship.shipHealth = 80;
		Ship.cash = 150;
		Play.Click("Repair");
		// The hull is 20% damaged, but 150 cash at 10 per percent pays for only 15%.
		Assert.True(Play.Shows("Repair 15% of the ship for ‡150"));
		Play.Click("Repair 15%");
		Assert.Equal(95, Ship.shipHealth);
		Assert.Equal(0, Ship.cash);
		Play.Click("Repair");
		Assert.True(Play.Shows("Not enough bucks to repair!"));
	}

	[Fact]
	public void TheShopSellsAnItemForChipsOnce()
	{
		Play.ToHangar();
		int chips = GameStateCS.Credits.credits;
		Play.Click("Shop");
		Play.Click("Cardboard");
		Play.Click("Buy");
		Assert.Equal(chips - 2, GameStateCS.Credits.credits);
		// Cardboard costs 2 chips and raises the ship's total size from 20 to 25.
		Assert.Equal(25, Ship.totalSize);
		Play.Click("Cardboard");
		Assert.True(Play.Shows("\nAlready Purchased Item.\n"));
		Assert.True(Play.Shows("Owned"));
		Play.Click("Exit");
		Assert.True(Play.Shows("Cardboard Boxes"));
		Assert.True(Play.Shows("20 +5"));
	}

	// Total = cash - 1000 + bank - debt * 1.2 + cargo at the colonies' average price - repairs.
	[Fact]
	public void TheScoreIsThePartsThatGameOverLists()
	{
		Play.Start();
		Play.NewGame();
		for (int l = 0; l < 3; l++)
			GameStateCS.commoditiesPriceLocatoinMatrix[l, 1] = 100 + 10 * l;
		GameStateCS.inventoryCommodities[1] = 3;
		Ship.cash = 2000;
		Ship.cashInBank = 500;
		Ship.debt = 100;
		Ship.shipHealth = 90;
		Assert.Equal(330, GameStateCS.calculateCommoditiesValues());
		// The score is 2000 - 1000 + 500 - 100 × 1.2 + 330 - 10% of missing hull × 10 = 1610.
		Assert.Equal(2000 - 1000 + 500 - 120 + 330 - 100, GameStateCS.calculateScore());
		GameStateCS.gameOver = true;
		Player.Command("");
		Assert.True(Play.Shows("Total Score:\n1610\n"));
		foreach (string part in new string[] { "2000", "-1000", " + 500", " - 120", " + 330", " - 100" })
			Assert.True(Play.Shows(part + "\n"), part);
	}

	[Fact]
	public void AGameSavedOnTheWayResumesAfterARestart()
	{
		Play.ToMarket();
		Play.Click("Buy");
		Play.Slide(2);
		Play.Click("custom10");
		// After the purchase, custom22 leaves for the map, and the map is the screen the resumed
		// game returns to.
		Play.Click("custom22");
		int cash = Ship.cash;
		int chips = GameStateCS.Credits.credits;
		Player.Command("quit");
		// The game starts again with the same preferences, which hold the saved game.
		Player.Start(Play.prefs);
		Play.Click("Resume Game");
		Assert.True(Play.Shows("Where to, Captain?"));
		Assert.Equal(cash, Ship.cash);
		Assert.Equal(2, GameStateCS.inventoryCommodities[0]);
		Assert.Equal(chips, GameStateCS.Credits.credits);
	}
}
