/*
 * Plays whole days through the game's screens: the morning news and refuelling, choosing a colony
 * on the map, trips with their random events and encounters, drone escorts and the end of the game
 * with its rank. A trip's event depends on the seed given to Play.ToMarket, so the tests pick
 * seeds that give a smooth trip, space debris or a rival shipper, and then change that event's
 * fields to force an outcome. Time is checked against dayLength, and fuel packs run out to end the
 * game.
 */
using UnityEngine;
using Xunit;

// The days: news and refuelling, the map, trips with their events and encounters, drones, the end.
public class TravelTests
{
	static GameStateCS.PlayerShip Ship { get { return GameStateCS.playerShip; } }

	// From Earth's market to the map, Blackberry chosen, its trip started with this seed.
	static void StartTripToBlackberry(int seed)
	{
		// The seed decides the travel event: the tests rely on 4 producing Space Debris and 20
		// producing a Rival Shipper.
		Play.ToMarket(seed);
		Play.Click("custom22");
		Play.Click("Blackberry");
		Play.Click("Travel to");
		Play.Click("Continue");
	}

	[Fact]
	public void DayZerosNewsEmbarksAtTheFirstColony()
	{
		Play.Start();
		Play.NewGame();
		Assert.True(Play.Shows("Welcome, Captain!"));
		Assert.True(Play.Shows("9 fuel packs are left."));
		Play.Click("Embark");
		Assert.True(Play.Shows("Earth\n"));
		Assert.True(Play.HasButton("Buy"));
	}

	[Fact]
	public void ATripArrivesAndSpendsItsTime()
	{
		Play.ToMarket(3);
		// The expected time is read before leaving, and the clock ends at exactly this value, so
		// the trip starts at time zero.
		int time = GameStateCS.defaultTravelTime(1);
		Play.Click("custom22");
		Play.Click("Blackberry");
		Play.Click("Travel to");
		Play.Click("Continue");
		// A smooth trip's event completes it in the event's first pass.
		Assert.True(Play.Shows("Arrived at destination."));
		Play.Click("Continue");
		// Location 1 is Blackberry, and the map's Headquarters is location 3.
		Assert.Equal(1, GameStateCS.currentLocation);
		Assert.Equal(time, GameStateCS.GameTime);
		Assert.True(Play.Shows("Blackberry\n"));
		Assert.True(Play.HasButton("Buy"));
	}

	[Fact]
	public void AnEventShowsWhatItDidToTheShip()
	{
		StartTripToBlackberry(4);
		int damage = GameStateCS.travelEvent.getAffectedValues().shipDamage;
		Assert.True(damage > 0);
		Assert.True(Play.Shows("Space Debris"));
		Assert.True(Play.Shows("Hull -" + damage + "%"));
		// The ship starts at full health, so the hull shows 100 minus the damage.
		Assert.True(Play.Shows((100 - damage) + "%"));
		Play.Click("Continue");
		Assert.True(Play.Shows("Arrived at destination."));
	}

	[Fact]
	public void AnEncounterIsWonByFightingAndLostByFleeingTooSlowly()
	{
		StartTripToBlackberry(20);
		GameStateCS.GameEventEnemy enemy = (GameStateCS.GameEventEnemy)GameStateCS.travelEvent;
		Assert.True(Play.Shows("Rival Shipper"));
		Assert.True(Play.HasButton("Pay Up"));
		// A strength of 1 makes Fight sure to win.
		enemy.enemyStrength = 1;
		Play.Click("Fight");
		Assert.True(Play.Shows("Victory!"));
		Play.Click("Continue");
		Assert.True(Play.Shows("Arrived at destination."));

		// The same seed brings the same rival shipper back, this time to test fleeing.
		StartTripToBlackberry(20);
		enemy = (GameStateCS.GameEventEnemy)GameStateCS.travelEvent;
		// A speed of 100 makes the enemy sure to catch a fleeing ship, which costs hull but still
		// lets the trip arrive.
		enemy.enemySpeed = 100;
		Play.Click("Flee");
		Assert.True(Play.Shows("caught up with us!"));
		Assert.True(Ship.shipHealth < 100);
		Play.Click("Continue");
		Assert.True(Play.Shows("Arrived at destination."));
	}

	[Fact]
	public void DronesAreRentedForTheTrip()
	{
		Play.ToMarket();
		Play.Click("custom22");
		Play.Click("Blackberry");
		Play.Click("DronesButton");
		Assert.True(Play.Shows("Setting Course To"));
		Play.Slide(2);
		// Two drones cost 200, that is 100 each.
		Play.Click("Rent 2 drones for‡200");
		Assert.Equal(2, GameStateCS.escorts);
		Assert.Equal(GameStateCS.startCash - 200, Ship.cash);
		Assert.True(Play.HasButton("Travel to Blackberry"));
		Play.Travel("Blackberry");
		// After arrival the escorts are back to 0, so drones last for a single trip.
		Assert.Equal(0, GameStateCS.escorts);
	}

	[Fact]
	public void RefuelingBringsTheNewsAndTheNextDay()
	{
		Play.ToHangar();
		Ship.debt = 1000;
		Play.Click("Refuel");
		Play.Click("Are you sure");
		Assert.True(Play.HasButton("Finish Refueling"));
		Play.Click("Finish Refueling");
		// After refuelling, the clock stands at dayLength, the start of the next day.
		Assert.Equal(GameStateCS.dayLength, GameStateCS.GameTime);
		// Each day adds 5% interest to the debt: 1000 becomes 1050.
		Assert.Equal(1050, Ship.debt);
		Assert.True(Play.HasButton("Travel"));
		// One of the 9 fuel packs is used, so 8 remain.
		Assert.True(Play.Shows("\n8\n"));
	}

	[Fact]
	public void AnUpgradeOfferIsBoughtOnceADay()
	{
		Play.ToHangar();
		Play.Click("Refuel");
		Play.Click("Are you sure");
		GameStateCS.GameNewsUpgrade offer = new GameStateCS.GameNewsUpgrade();
		// The day's news is replaced with a new upgrade offer, and the empty command then redraws
		// the refuelling page with that offer.
		GameStateCS.todaysNews = offer;
		int cash = Ship.cash;
		Player.Command("");
		Play.Click(offer.offer1 + " for ‡" + offer.price1);
		Assert.Equal(cash - offer.price1, Ship.cash);
		// After one offer is bought, the other disappears, so only one upgrade can be bought each
		// day.
		Assert.False(Play.HasButton(offer.offer2));
		Play.Click("Finish Refueling");
		Assert.True(Play.HasButton("Travel"));
	}

	[Fact]
	public void TheLastPackEndsTheGameWithScoreAndRank()
	{
		Play.ToHangar();
		GameStateCS.GameLength = 1;
		Player.Command("");
		Play.Click("End game");
		Play.Click("End the game ?");
		Assert.True(Play.Shows("Out of fuel packs."));
		Assert.True(Play.Shows("Your Rank:"));
		Assert.True(Play.Shows("Total Score:\n" + GameStateCS.calculateScore() + "\n"));
		// Ending the game sets the saved-game flag to "No".
		Assert.Equal("No", PlayerPrefs.GetString("SaveGame"));
		Play.Click("Main Menu");
		Assert.True(Play.HasButton("New Game"));
	}

	// GetRank's bands are exclusive: 49 is the lowest rank, 50 the next.
	[Fact]
	public void TheRankChangesAtItsBandEdge()
	{
		Play.Start();
		Play.NewGame();
		Ship.cash = GameStateCS.startCash + 50;
		GameStateCS.gameOver = true;
		Player.Command("");
		Assert.True(Play.Shows("Your Rank:\nStowaway\n"));
		// Lowering cash by one drops the score by one, from the lower edge of Stowaway into Space
		// Drifter.
		Ship.cash = GameStateCS.startCash + 49;
		Player.Command("");
		Assert.True(Play.Shows("Your Rank:\nSpace Drifter\n"));
	}

	[Fact]
	public void ATripHomeTheDayCannotCoverEndsAtHome()
	{
		Play.ToMarket();
		GameStateCS.GameTime = GameStateCS.dayLength - 20;
		Play.Click("custom22");
		// With 20 units of the day left, the map offers neither Blackberry nor Mars.
		Assert.False(Play.HasButton("Blackberry"));
		Assert.False(Play.HasButton("Mars"));
		Play.Travel("Headquarters");
		Assert.Equal(3, GameStateCS.currentLocation);
		// The trip home stops the clock at dayLength - 1, and the hangar then offers Refuel.
		Assert.Equal(GameStateCS.dayLength - 1, GameStateCS.GameTime);
		Assert.True(Play.HasButton("Refuel"));
	}
}
