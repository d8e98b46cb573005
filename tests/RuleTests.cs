/*
 * Checks the game's rules on the static model directly, with no screens. The tests cover text
 * lookup, achievements, starting chips, travel time, travel events, fights, paying up, the new
 * day, upgrades and the last day. Most start from NewSparrowGame, which holds prefs in memory,
 * seeds the shared random generator and begins a quick game on the first ship type. The event test
 * repeats over 80 seeds to meet many outcomes. The asserted numbers are worked from the stats the
 * tests set, so changing a ship's or an enemy's values means changing them here too.
 */
using UnityEngine;
using Xunit;

// The rules that the screens rest on, straight on the model.
public class RuleTests
{
	static GameStateCS.PlayerShip Ship { get { return GameStateCS.playerShip; } }

	static void NewSparrowGame(int seed)
	{
		// A null path empties the prefs and writes no file, so no state from another test is read.
		PlayerPrefs.Use(null);
		// The seed is set before InitGame, so anything InitGame draws from the shared generator
		// repeats from run to run.
		UnityEngine.Random.InitState(seed);
		GameStateCS.setGameLength(GameStateCS.GameLengthType.quickGame);
		GameStateCS.InitGame(GameStateCS.PlayerShipType.ship1);
	}

	static GameStateCS.GameEventEnemy Enemy(GameStateCS.GameEventEnemy.EnemyType type, int strength, int speed)
	{
		// Only type, strength and speed are set, so an outcome turns on those and the ship's own
		// stats.
		GameStateCS.GameEventEnemy enemy = new GameStateCS.GameEventEnemy();
		enemy.enemyType = type;
		enemy.enemyStrength = strength;
		enemy.enemySpeed = speed;
		return enemy;
	}

	[Fact]
	public void ExpandStringTakesTheTablesTextElseItsOwn()
	{
		// A /KEY/fallback string gives the table's text; text not starting with '/' comes back
		// whole, even when it holds //.
		Assert.Equal("Stowaway", StringManager.ExpandString("/SCORE_RANK_01/Rank one"));
		Assert.Equal("Buy", StringManager.ExpandString("/BUY/Buy"));
		Assert.Equal("hello", StringManager.ExpandString("hello"));
		Assert.Equal("ALREADY_PURCHASED//Already", StringManager.ExpandString("ALREADY_PURCHASED//Already"));
		// The prefix lookup is expected to return 15 rank strings.
		string[] ranks = StringManager.GetArrayOfStrings("SCORE_RANK_");
		Assert.Equal(15, ranks.Length);
		Assert.Equal("Space Drifter", ranks[0]);
	}

	[Fact]
	public void AnAchievementUnlocksWhenItsCriterionIsMetAndSurvivesAReload()
	{
		PlayerPrefs.Use(null);
		Achivements a = new Achivements();
		// 99 is one short of spend100cred's 100; norepair, checked with no progress, stays locked.
		a.updateAchivementCriteria(Achivements.AchivementType.spend100cred, 99);
		a.checkAchivementCriteria(Achivements.AchivementType.norepair);
		a.updateAchivementCriteria(Achivements.AchivementType.notloseanybattle, 1);
		a.checkAchivementCriteria(Achivements.AchivementType.notloseanybattle);
		// Only notloseanybattle unlocks, shown as the second flag of the comma list saved under
		// AchivementsUnlocked.
		Assert.Equal("0,1,0,0,0", PlayerPrefs.GetString("AchivementsUnlocked").Substring(0, 9));
		a.updateAchivementCriteria(Achivements.AchivementType.spend100cred, 1);
		Achivements reloaded = new Achivements();
		// A new instance reads the standing back from PlayerPrefs, and Save then marks
		// spend100cred as the fifth flag.
		Assert.Equal(100, reloaded.criteriaStanding[(int)Achivements.AchivementType.spend100cred]);
		reloaded.Save();
		Assert.Equal("0,1,0,0,1", PlayerPrefs.GetString("AchivementsUnlocked").Substring(0, 9));
	}

	[Fact]
	public void TheStartingChipsAreGrantedOnce()
	{
		PlayerPrefs.Use(null);
		GameStateCS.Credits.FirstTime();
		// A second FirstTime grants nothing more.
		GameStateCS.Credits.FirstTime();
		Assert.Equal(GameStateCS.startChips, GameStateCS.Credits.credits);
		// buy refuses one chip more than the balance, and spending it all exactly leaves 0.
		Assert.False(GameStateCS.Credits.buy(GameStateCS.startChips + 1));
		Assert.True(GameStateCS.Credits.buy(GameStateCS.startChips));
		Assert.Equal(0, GameStateCS.Credits.credits);
	}

	// Travel time is distance over speed; the cargo carried slows the ship; a trip must end
	// before the day does.
	[Fact]
	public void TravelTimeFollowsDistanceSpeedAndCargoAndMustFitTheDay()
	{
		NewSparrowGame(1);
		// Distance 1 at speed 6 takes 15*60/6 = 150. With 20 units aboard, the addition of 3
		// doubles it to 300.
		Assert.Equal(15 * 60 / 6, GameStateCS.defaultTravelTime(1));
		GameStateCS.inventoryCommodities[0] = 20;
		Assert.Equal(3, Ship.GetSpeedAddition());
		Assert.Equal(15 * 60 / 3, GameStateCS.defaultTravelTime(1));
		GameStateCS.GameTime = GameStateCS.dayLength - 301;
		// dayLength-301 plus 300 ends one unit before the day does and fits. One unit later the
		// trip ends on dayLength and fails, so a trip must end strictly before the day ends.
		Assert.True(GameStateCS.canAddTime(300));
		Assert.True(GameStateCS.stilTime());
		GameStateCS.GameTime++;
		Assert.False(GameStateCS.canAddTime(300));
		GameStateCS.GameTime = GameStateCS.dayLength - 100;
		// With 100 left, stilTime is false and the trip to 1 would overrun, yet
		// defaultTravelTime(0) must still fit.
		Assert.False(GameStateCS.stilTime());
		Assert.True(GameStateCS.timeLeftAfterTravel(1) < 0);
		Assert.True(GameStateCS.canAddTime(GameStateCS.defaultTravelTime(0)));
	}

	// Every event keeps its word: what it shows is what it did; the ship arrives unless the
	// event held it back; a wormhole cuts the time, a hold-up at take-off halves it.
	[Fact]
	public void EveryEventDoesWhatItShows()
	{
		for (int seed = 0; seed < 80; seed++)
		{
			NewSparrowGame(seed);
			// 4 units of the first commodity give the events' cargo changes something to show in
			// getTotalInv.
			GameStateCS.inventoryCommodities[0] = 4;
			int cash = Ship.cash, health = Ship.shipHealth, cargo = GameStateCS.getTotalInv();
			int time = GameStateCS.defaultTravelTime(1);
			GameStateCS.startTravel(1);
			GameStateCS.GameEvent e = GameStateCS.travelEvent;
			GameStateCS.AffectedValues av = e.getAffectedValues();
			int moved = 0;
			foreach (GameStateCS.CommodityVec cv in av.inventoryComodityVec)
				moved += cv.amount;
			// What the event reports as money, damage and cargo must equal the ship's change after
			// startTravel; cash stays at 0 or more and cargo within totalSize.
			Assert.Equal(cash + av.moneyChange, Ship.cash);
			Assert.Equal(health - av.shipDamage, Ship.shipHealth);
			Assert.Equal(cargo + moved, GameStateCS.getTotalInv());
			Assert.True(Ship.cash >= 0 && GameStateCS.getTotalInv() <= Ship.totalSize);
			// The ship reaches location 1 only if the event lets the trip succeed; otherwise it
			// stays at 0.
			bool arrived = GameStateCS.travelTo();
			Assert.Equal(e.TravelSuccess(), arrived);
			Assert.Equal(arrived ? 1 : 0, GameStateCS.currentLocation);
			int spent = time;
			// GameTime starts from 0 and must equal the trip time, a quarter of it or a half; with
			// integer division, 150 gives 37 or 75.
			if (e.eventType == GameStateCS.GameEventType.wormhole)
				spent = time / 4;
			if (e.eventType == GameStateCS.GameEventType.takeOffProblems || e.eventType == GameStateCS.GameEventType.asteroids)
				spent = time / 2;
			Assert.Equal(spent, GameStateCS.GameTime);
		}
	}

	// Fire power (ship, shop items, drones) against the enemy's, speed against speed; ties go
	// to the ship.
	[Fact]
	public void FightAndFleeAreDecidedByTheStats()
	{
		NewSparrowGame(1);
		GameStateCS.GameEventEnemy.EnemyType monster = GameStateCS.GameEventEnemy.EnemyType.SpaceMonster;
		GameStateCS.GameEventEnemy enemy = Enemy(monster, 3, 6);
		enemy.Fight();
		// Winning at strength 3 and losing at 4 puts the ship's fire power at 3, with the tie
		// going to the ship; one escort then wins at 4.
		Assert.True(enemy.outcome.won);
		enemy = Enemy(monster, 4, 6);
		enemy.Fight();
		Assert.False(enemy.outcome.won);
		GameStateCS.escorts = 1;
		enemy = Enemy(monster, 4, 6);
		enemy.Fight();
		Assert.True(enemy.outcome.won);
		enemy = Enemy(monster, 4, 6);
		enemy.Flee();
		// Flee ties at speed 6 succeed, and speed 7 fails.
		Assert.True(enemy.outcome.won);
		enemy = Enemy(monster, 4, 7);
		enemy.Flee();
		Assert.False(enemy.outcome.won);
		Assert.Contains("Difficulty: <red>", Enemy(monster, 5, 6).Difficulty());
	}

	// A lost battle costs 4 hull a point of enemy power, less 2 a point of armor, at least 2;
	// pirates also take half of each cargo.
	[Fact]
	public void ArmorCutsTheDamageOfALostBattle()
	{
		NewSparrowGame(1);
		GameStateCS.inventoryCommodities[1] = 5;
		Enemy(GameStateCS.GameEventEnemy.EnemyType.Pirate, 10, 20).Fight();
		// Power 10 gives 4*10 = 40, less 2 for each of 2 armor, so 36: health goes from 100 to 64.
		// The pirates take 2 of 5, since half is rounded down.
		Assert.Equal(100 - (40 - 2 * 2), Ship.shipHealth);
		Assert.Equal(3, GameStateCS.inventoryCommodities[1]);
		Ship.affectedShipValues.affectedShipArmor = 6;
		Enemy(GameStateCS.GameEventEnemy.EnemyType.SpaceMonster, 10, 20).Flee();
		// Armor 6 more makes 8, so 40-16 = 24 and health drops to 40; a failed flee from a monster
		// takes no cargo.
		Assert.Equal(64 - (40 - 8 * 2), Ship.shipHealth);
		Assert.Equal(3, GameStateCS.inventoryCommodities[1]);
		Ship.affectedShipValues.affectedShipArmor = 40;
		Enemy(GameStateCS.GameEventEnemy.EnemyType.SpaceMonster, 10, 20).Fight();
		// 40-84 is below the floor, so only the minimum of 2 is lost.
		Assert.Equal(40 - 2, Ship.shipHealth);
	}

	[Fact]
	public void PayingUpCostsAQuarterOfTheCashAndASacrificeNone()
	{
		NewSparrowGame(1);
		GameStateCS.GameEventEnemy pirate = Enemy(GameStateCS.GameEventEnemy.EnemyType.Pirate, 10, 20);
		pirate.PayUp();
		// A quarter of the 1000 starting cash, 250, goes, and the loss text shows it in red.
		Assert.Equal(750, Ship.cash);
		Assert.Equal("<red>-‡250</red>", pirate.OutcomeLootLose(pirate.outcome));
		Enemy(GameStateCS.GameEventEnemy.EnemyType.GiantSpaceMonster, 10, 20).Sacrifice();
		Assert.Equal(750, Ship.cash);
		// The sacrifice leaves both cash and hull untouched.
		Assert.Equal(100, Ship.shipHealth);
	}

	// The next day: 5% on the debt, and a sold-out commodity gets dearer.
	[Fact]
	public void ANewDayAddsInterestAndMovesPricesWithSupply()
	{
		NewSparrowGame(1);
		GameStateCS.Borrow(1000);
		// Borrowing 1000 records 1100 owed, a tenth more.
		Assert.Equal(1100, Ship.debt);
		Assert.True(GameStateCS.DebtMultiplier() > 1.1f);
		GameStateCS.GameTime = 300;
		GameStateCS.commoditiesPriceLocatoinMatrix[0, 1] = 100;
		// A quantity of -1 at commodity 0, place 1, marks it sold out; its price of 100 must rise
		// to at least 120.
		GameStateCS.commoditiesQuantitiesLocatoinMatrix[0, 1] = -1;
		GameStateCS.NewDay();
		Assert.Equal(GameStateCS.dayLength, GameStateCS.GameTime);
		// NewDay moves GameTime from 300 to dayLength and adds 5%: 1100*1.05 = 1155.
		Assert.Equal(1155, Ship.debt);
		Assert.True(GameStateCS.commoditiesPriceLocatoinMatrix[0, 1] >= 120);
		Assert.True(GameStateCS.isStartOfDay());
	}

	[Fact]
	public void AnUpgradeOfferIsPaidOnceAndImprovesTheShip()
	{
		NewSparrowGame(2);
		GameStateCS.GameNewsUpgrade offer = new GameStateCS.GameNewsUpgrade();
		Assert.True(offer.price1 <= offer.price2);
		int stats = Ship.shipSpeed + Ship.shipStrength + Ship.shipArmor + Ship.shipSize;
		offer.upgradeShip(false);
		offer.upgradeShip(true);
		// After both calls the cash is down by price2 alone: one charge for the pair.
		Assert.Equal(GameStateCS.startCash - offer.price2, Ship.cash);
		Assert.True(Ship.shipSpeed + Ship.shipStrength + Ship.shipArmor + Ship.shipSize > stats);
		Ship.cash = 0;
		offer = new GameStateCS.GameNewsUpgrade();
		offer.upgradeShip(true);
		// With no cash the offer is not taken, and upgradedToday stays false.
		Assert.False(offer.upgradedToday);
	}

	// The last pack: the hangar's refuel ends the game instead of bringing news.
	[Fact]
	public void TheLastPackEndsTheGameAndAWonFightCanAddOne()
	{
		NewSparrowGame(1);
		// Eight full days plus 10 is not yet the last day of the quick game; NewDay makes it the
		// last.
		GameStateCS.GameTime = 8 * GameStateCS.dayLength + 10;
		Assert.False(GameStateCS.IsLastDay());
		GameStateCS.NewDay();
		Assert.True(GameStateCS.lastDay);
		// Won pirate fights, at most 10, are expected to add a day, which clears lastDay and makes
		// GameLength 11.
		for (int i = 0; i < 10 && GameStateCS.lastDay; i++)
			Enemy(GameStateCS.GameEventEnemy.EnemyType.Pirate, 1, 1).Fight();
		Assert.Equal(11, GameStateCS.GameLength);
		GameStateCS.generateNews();
		Assert.False(GameStateCS.gameOver);
		GameStateCS.GameLength = 10;
		GameStateCS.generateNews();
		// At length 11 the news leaves the game running; cut back to 10, generateNews ends it.
		Assert.True(GameStateCS.gameOver);
	}
}
