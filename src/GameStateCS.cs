/*
 * Holds a whole trading game in static fields, with nested classes for the ship, shop items,
 * travel events, encounters and news. InitGame copies a ship template and rolls the first prices
 * and stock. Each trip then runs startTravel, which draws an event and applies its effects at
 * once, and then travelTo, which spends the time and moves the ship. At each refuel, generateNews
 * either ends the game or brings news, and NewDay moves GameTime to the next day boundary, charges
 * interest on the debt and moves the market. All of these share playerShip, inventoryCommodities,
 * the price and stock matrices and GameTime. SaveGame and LoadGame copy that state to PlayerPrefs,
 * and losses and repairs report to the achievements object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The game's model: the ship, the chips, the market, the bank, time and travel, space events,
// encounters and the morning news. GuiCS reads and changes it on every screen.
public static class GameStateCS
{
	/// <summary>
	/// The order matches availablePlayerShips, which InitGame indexes with (int)ship.
	/// </summary>
	public enum PlayerShipType { ship1, ship2, ship3, ship4, ship5, ship6 };
	/// <summary>
	/// setGameLength turns these into 5, 10 or 20 fuel packs, that is, days.
	/// </summary>
	public enum GameLengthType { tutorial, quickGame, longGame };
	// Values 1 to 7 index eventBGs as LoadResourceTextures fills it; enemy, planetoid,
	// asteroids and arrived are drawn otherwise.
	public enum GameEventType {
		/// <summary>
		/// SaveGame stores these as ints and LoadGame casts them back, so reordering the values
		/// changes what a saved game reloads as.
		/// </summary>
		none, spaceNoLoot, asteroidsNoLoot, spaceDebris, mismanagedAsteroids, wormhole, brokenWormhole,
		takeOffProblems, noTravelTime, turbulance, enemy, planetoid, asteroids, arrived
	};
	public enum NewsType { firstNews, upgrade, goodNews, badNews, quietDay };
	/// <summary>
	/// The order must match ValueName's kinds array and GameNewsUpgrade's upgradeValues and
	/// upgradePrices, which are indexed by (int) of this type or cast back from 0..3.
	/// </summary>
	public enum AffectedShipValueType { shipSpeed, shipStrength, shipArmor, shipSize };

	// A day is 720 time units; each day burns one fuel pack.
	public const int dayLength = 720;
	public const int startCash = 1000;
	public const int startChips = 10;
	public const int repairPricePerPercent = 10;
	/// <summary>
	/// NewStoreTable assigns kinds by these boundaries: 0..4 cargo, 5..9 speed, 10..14 fire power
	/// and 15..18 armor.
	/// </summary>
	public const int storeCargoStartIdx = 0, storeSpeedStartIdx = 5, storeStrStartIdx = 10, storeArmorStartIdx = 15;

	public class AffectedShipValue {
		public AffectedShipValueType vType;
		public int value;
		public AffectedShipValue(AffectedShipValueType inType, int inValue) { vType = inType; value = inValue; }
	}

	/// <summary>
	/// Totals added by shop items in this game. They are kept apart from the base stats, which the
	/// dealer's upgrades change, and Copy starts them at zero.
	/// </summary>
	public class AffectedShipValues {
		public int affectedShipSpeed, affectedShipStrength, affectedShipArmor, affectedShipSize;
	}

	// Shop items owned in this game; 999 marks an empty slot.
	public class ItemsInventory {
		/// <summary>
		/// One slot for each of the 19 shop items. Buy adds an item only when HasItem is false, so
		/// slots do not run out. With no free slot, Add does nothing.
		/// </summary>
		public int[] myArray = new int[19];
		public ItemsInventory() {
			for (int i = 0; i < myArray.Length; i++) { myArray[i] = 999; }
		}
		public bool Contains(int idx) {
			foreach (int i in myArray) {
				if (i == idx) { return true; }
			}
			return false;
		}
		public void Add(int idx) {
			for (int i = 0; i < myArray.Length; i++) {
				if (myArray[i] == 999) { myArray[i] = idx; return; }
			}
		}
	}

	/// <summary>
	/// The entries of availablePlayerShips are templates; a game plays on a Copy of one.
	/// </summary>
	public class PlayerShip {
		public PlayerShipType shipType;
		public string shipName, shipDescription;
		public int shipSpeed, shipStrength, shipArmor, shipSize, costCredits;
		/// <summary>
		/// Every template starts with startCash through these initializers.
		/// </summary>
		public int shipHealth = 100, cash = startCash, cashInBank, debt;
		public AffectedShipValues affectedShipValues = new AffectedShipValues();
		public ItemsInventory itemsInventory = new ItemsInventory();

		public PlayerShip(PlayerShipType inType, string inName, int speed, int strength, int armor, int size, int cost, string description) {
			shipType = inType; shipName = inName; shipSpeed = speed; shipStrength = strength;
			shipArmor = armor; shipSize = size; costCredits = cost; shipDescription = description;
		}

		// Cargo capacity: the hull plus the shop's cargo items.
		public int totalSize { get { return shipSize + affectedShipValues.affectedShipSize; } }

		// The speed that the cargo carried costs: a full hold halves the ship's speed.
		public int GetSpeedAddition() {
			// Sparrow example: speed 6, hold 20 and 10 units carried give 6*10/(2*20) = 1, so
			// ShipSpeed is 5. A full hold of 20 gives 3. The multiplication comes before the
			// division, and the Max(1, ...) keeps a zero hold from dividing by zero.
			return (shipSpeed + affectedShipValues.affectedShipSpeed) * getTotalInv() / (2 * Mathf.Max(1, totalSize));
		}

		public PlayerShip Copy() {
			// MemberwiseClone copies the ints and the string references. The two object fields are
			// then replaced, so the template never shares item totals or inventory with a running
			// game.
			PlayerShip p = (PlayerShip)MemberwiseClone();
			p.affectedShipValues = new AffectedShipValues();
			p.itemsInventory = new ItemsInventory();
			return p;
		}
	}

	public class StoreItem {
		public int storeIDX, costCredits;
		public string name, description;
		public AffectedShipValue[] avalues;

		public StoreItem(int idx, string inName, int cost, AffectedShipValueType inType, int value) {
			storeIDX = idx; name = inName; costCredits = cost;
			avalues = new AffectedShipValue[] { new AffectedShipValue(inType, value) };
			// For example "Cargo Net: +10 Cargo for this game.", with ValueName building the
			// middle part.
			description = inName + ": " + ValueName(avalues[0]) + " for this game.";
		}
		/// <summary>
		/// Reads playerShip, so a game must be started before the shop is used.
		/// </summary>
		public bool HasItem() { return playerShip.itemsInventory.Contains(storeIDX); }
		public bool CanBuy() { return !HasItem() && Credits.hasCredits(costCredits); }
		public bool Buy() {
			// Credits.buy checks the balance again and takes the chips. The item is added only
			// after the chips are paid, and its value goes into affectedShipValues, not the base
			// stats.
			if (!CanBuy() || !Credits.buy(costCredits)) { return false; }
			playerShip.itemsInventory.Add(storeIDX);
			foreach (AffectedShipValue v in avalues) {
				AffectedShipValues a = playerShip.affectedShipValues;
				switch (v.vType) {
				case AffectedShipValueType.shipSpeed: a.affectedShipSpeed += v.value; break;
				case AffectedShipValueType.shipStrength: a.affectedShipStrength += v.value; break;
				case AffectedShipValueType.shipArmor: a.affectedShipArmor += v.value; break;
				case AffectedShipValueType.shipSize: a.affectedShipSize += v.value; break;
				}
			}
			return true;
		}
	}

	public class CommodityVec {
		public int commodity, amount;
		/// <summary>
		/// commodity indexes commoditiesNames and inventoryCommodities (0..2); amount is signed,
		/// and a negative amount takes cargo away.
		/// </summary>
		public CommodityVec(int inCommodity, int inAmount) { commodity = inCommodity; amount = inAmount; }
	}

	// What an event, an encounter or the news does to the ship: damage in hull percent, cash, cargo.
	public class AffectedValues {
		public int shipDamage, moneyChange;
		public List<CommodityVec> inventoryComodityVec = new List<CommodityVec>();
	}

	public class GameEvent {
		public GameEventType eventType;
		public string eventName = string.Empty, eventText = string.Empty, LootLossText = string.Empty;
		/// <summary>
		/// Protected, so the encounter subclasses can fill it in after construction, when the
		/// player picks an action.
		/// </summary>
		protected AffectedValues affectedValues = new AffectedValues();

		public GameEvent(GameEventType inType, AffectedValues av) {
			eventType = inType;
			// A null av keeps the fresh empty set, so the event changes nothing.
			if (av != null) { affectedValues = av; }
		}
		// A broken wormhole, trouble at take-off and a closed port keep the ship where it was.
		public bool TravelSuccess() {
			return eventType != GameEventType.brokenWormhole && eventType != GameEventType.takeOffProblems
				&& eventType != GameEventType.asteroids;
		}
		public AffectedValues getAffectedValues() { return affectedValues; }
	}

	public class GameEventPlanetoid : GameEvent {
		public int commodityFound;
		public GameEventPlanetoid(AffectedValues av) : base(GameEventType.planetoid, av) {
			// Index 0 must exist. CreateEvent adds it when drawing, and LoadGame restores it when
			// the saved eventCargo count is above zero.
			commodityFound = affectedValues.inventoryComodityVec[0].commodity;
		}
	}

	public class GameEventAsteroids : GameEvent {
		public int OrigLocation;
		public GameEventAsteroids(AffectedValues av) : base(GameEventType.asteroids, av) {
			// travelFrom is set by startTravel before CreateEvent runs, so this is the colony the
			// ship could not leave.
			OrigLocation = travelFrom;
		}
	}

	public class GameEventEnemy : GameEvent {
		public enum EnemyType { Pirate, SpaceMonster, GiantSpaceMonster, Competitor };
		public class Outcome {
			public bool won;
			public string text = string.Empty, lootLose = string.Empty;
		}
		public EnemyType enemyType;
		public Outcome outcome = new Outcome();
		public int enemySpeed, enemyStrength;

		// The enemy is a match for the ship: its stats spread around the ship's and grow each day.
		public GameEventEnemy() : base(GameEventType.enemy, null) {
			// The int Random.Range excludes its upper bound, so 0..3 covers all four types.
			enemyType = (EnemyType)Random.Range(0, 4);
			int giant = enemyType == EnemyType.GiantSpaceMonster ? 3 : 0;
			// Speed is the ship's current ShipSpeed plus -3..3. A giant monster loses 1 (3/3) from
			// its speed.
			enemySpeed = Mathf.Max(1, ShipSpeed() + Random.Range(-3, 4) - giant / 3);
			// FirePower includes escorts, and subtracting them bases the enemy on the ship alone,
			// so hired drones tip the fight. Example: strength 3, 2 drones, a roll of +1 and
			// GameTime 1500 (day index 2, /2 = 1) give 5 - 2 + 1 + 1 = 5. A giant adds 3.
			enemyStrength = Mathf.Max(1, FirePower() - escorts + Random.Range(-2, 4) + giant + GameTime / dayLength / 2);
		}

		public string EnemyName() {
			switch (enemyType) {
			case EnemyType.Pirate: return "Pirates";
			case EnemyType.SpaceMonster: return "Space Monster";
			case EnemyType.GiantSpaceMonster: return "Giant Space Monster";
			default: return "Rival Shipper";
			}
		}

		public string Difficulty() {
			// Uses the same test as Fight, so "Low" means Fight will win.
			return "Difficulty: " + (FirePower() >= enemyStrength ? "<green>Low</green>" : "<red>High</red>");
		}

		public string OutcomeText(Outcome o) { return o.text; }
		public string OutcomeLootLose(Outcome o) { return o.lootLose; }

		// Fire power of ship, upgrades and drones against the enemy's; a tie goes to the ship.
		public void Fight() {
			if (FirePower() >= enemyStrength) {
				Won("Victory! We beat the " + EnemyName() + ".");
				// Pirates and rivals carry loot; a win may also salvage a fuel pack.
				if (enemyType == EnemyType.Pirate || enemyType == EnemyType.Competitor) {
					// 50..150 times one plus the day index. On day index 2, a roll of 100 gives
					// 300.
					affectedValues.moneyChange = Random.Range(50, 151) * (1 + GameTime / dayLength);
				}
				// For monsters affectedValues is still empty here, so a win over them changes
				// nothing.
				Apply(affectedValues);
				outcome.lootLose = LootLossString(affectedValues);
				if (Random.Range(0, 2) == 0) {
					// Adds a day to the game. lastDay has to be recomputed because IsLastDay
					// depends on GameLength.
					GameLength++;
					lastDay = IsLastDay();
					// A newline goes in only when a loot line is already there.
					outcome.lootLose += (outcome.lootLose == string.Empty ? "" : "\n") + "<green>+1 fuel pack</green>";
				}
			} else {
				Lost("We lost the fight!");
			}
		}

		// Speed against the enemy's; a tie gets away.
		public void Flee() {
			if (ShipSpeed() >= enemySpeed) {
				Won("We got away.");
			} else {
				Lost("The " + EnemyName() + " caught up with us!");
			}
		}

		// Pirates and rivals take a quarter of the cash and let the ship go.
		public void PayUp() {
			Won("The " + EnemyName() + " took the money and let us go.");
			// A quarter of the cash at this moment, with integer division: 1003 cash loses 250.
			affectedValues.moneyChange = -playerShip.cash / 4;
			Apply(affectedValues);
			outcome.lootLose = LootLossString(affectedValues);
		}

		// Monsters leave for a few crew members.
		public void Sacrifice() {
			// Only the text changes. The sacrificed count is drawn for display and affects
			// nothing.
			Won("Crew sacrificed: " + Random.Range(1, 4) + ". The " + EnemyName() + " left us alone.");
		}

		void Won(string text) {
			// A fresh Outcome each time, so text and loot from an earlier action do not carry
			// over.
			outcome = new Outcome();
			outcome.won = true;
			outcome.text = text;
		}

		// A loss damages the hull, less with more armor; pirates and rivals also take half the cargo.
		void Lost(string text) {
			outcome = new Outcome();
			outcome.text = text;
			// Hull percent lost: enemy strength 5 against armor 2 gives 20 - 4 = 16. Strength 3
			// against armor 8 would go negative, so the floor of 2 applies.
			affectedValues.shipDamage = Mathf.Max(2, enemyStrength * 4 - Armor() * 2);
			if (enemyType == EnemyType.Pirate || enemyType == EnemyType.Competitor) {
				for (int c = 0; c < 3; c++) {
					// Half of each commodity, rounded down. A single unit is left alone because
					// 1/2 is 0, and zero entries are not added.
					if (inventoryCommodities[c] / 2 > 0) {
						affectedValues.inventoryComodityVec.Add(new CommodityVec(c, -(inventoryCommodities[c] / 2)));
					}
				}
			}
			Apply(affectedValues);
			outcome.lootLose = LootLossString(affectedValues);
			// Each loss raises this count, and the no-loss achievement is met only while it stays
			// 0.
			achivements.updateAchivementCriteria(Achivements.AchivementType.notloseanybattle, 1);
		}
	}

	public class GameNews {
		public NewsType newsType;
		public string newsText;
		protected AffectedValues affectedValues = new AffectedValues();
		public GameNews(NewsType inType, string text, AffectedValues av) {
			newsType = inType;
			newsText = text;
			if (av != null) { affectedValues = av; }
		}
		public AffectedValues getAffectedValues() { return affectedValues; }
	}

	// A dealer offers two upgrades of the ship's own stats; one can be bought a day.
	public class GameNewsUpgrade : GameNews {
		/// <summary>
		/// Allows one purchase for each news instance. Each GameNewsUpgrade starts false, so the
		/// limit resets with every new offer.
		/// </summary>
		public bool upgradedToday;
		public int price1, price2;
		public string offer1, offer2;
		AffectedShipValue value1, value2;

		static int[] upgradeValues = { 1, 2, 2, 10 };
		static int[] upgradePrices = { 300, 250, 200, 300 };

		public GameNewsUpgrade() : base(NewsType.upgrade, "A dealer at the hangar offers upgrades for the ship today:", null) {
			int first = Random.Range(0, 4);
			// Adding 1..3 modulo 4 never lands on first. For example, first 2 with a roll of 3
			// gives 5 % 4 = 1.
			int second = (first + Random.Range(1, 4)) % 4;
			// Base price times 0.8..1.5, truncated. The float Random.Range includes both ends.
			price1 = (int)(upgradePrices[first] * Random.Range(0.8f, 1.5f));
			price2 = (int)(upgradePrices[second] * Random.Range(0.8f, 1.5f));
			// The swap keeps the kind and the price together and leaves the cheaper offer as
			// offer1.
			if (price1 > price2) {
				int t = first; first = second; second = t;
				t = price1; price1 = price2; price2 = t;
			}
			// The kind index picks the amount: speed +1, fire power +2, armor +2, cargo +10.
			value1 = new AffectedShipValue((AffectedShipValueType)first, upgradeValues[first]);
			value2 = new AffectedShipValue((AffectedShipValueType)second, upgradeValues[second]);
			offer1 = ValueName(value1);
			offer2 = ValueName(value2);
		}

		public void upgradeShip(bool first) {
			int price = first ? price1 : price2;
			// Returns quietly when already used today or short of cash. The upgrade changes the
			// game copy's base stats, which SaveGame stores as speed, strength, armor and size.
			if (upgradedToday || playerShip.cash < price) { return; }
			playerShip.cash -= price;
			AffectedShipValue v = first ? value1 : value2;
			switch (v.vType) {
			case AffectedShipValueType.shipSpeed: playerShip.shipSpeed += v.value; break;
			case AffectedShipValueType.shipStrength: playerShip.shipStrength += v.value; break;
			case AffectedShipValueType.shipArmor: playerShip.shipArmor += v.value; break;
			case AffectedShipValueType.shipSize: playerShip.shipSize += v.value; break;
			}
			upgradedToday = true;
		}
	}

	// Space chips: the currency of the shop and the ships, kept across games.
	public static class Credits {
		public static int credits {
			// Every read and write goes through PlayerPrefs, so chips survive new games; InitGame
			// never touches them.
			get { return PlayerPrefs.GetInt("SpaceChips", 0); }
			set { PlayerPrefs.SetInt("SpaceChips", value); }
		}
		// The starting chips are granted once, on the first game ever.
		public static void FirstTime() {
			if (PlayerPrefs.GetInt("SpaceChipsGranted", 0) == 0) {
				// The flag is set before the grant, so the grant runs at most once.
				PlayerPrefs.SetInt("SpaceChipsGranted", 1);
				Add(startChips);
			}
		}
		public static bool hasCredits(int n) { return credits >= n; }
		public static bool buy(int n) {
			// A refused buy leaves the balance unchanged.
			if (!hasCredits(n)) { return false; }
			credits -= n;
			return true;
		}
		public static void Add(int n) { credits += n; }
	}

	public static class TotalCash {
		/// <summary>
		/// Cash on hand plus bank balance; debt is not subtracted.
		/// </summary>
		public static int totalcash { get { return playerShip.cash + playerShip.cashInBank; } }
	}

	/// <summary>
	/// Arguments: speed, fire power, armor, hold, cost in chips, description. The Sparrow costs 0.
	/// </summary>
	public static PlayerShip[] availablePlayerShips = {
		new PlayerShip(PlayerShipType.ship1, "Sparrow", 6, 3, 2, 20, 0, "The Sparrow: small and quick. Free to fly."),
		new PlayerShip(PlayerShipType.ship2, "Moth", 9, 2, 1, 30, 3, "The Moth: very fast with a fair hold, but hardly armed."),
		new PlayerShip(PlayerShipType.ship3, "Komodo", 4, 7, 5, 50, 8, "The Komodo: a slow armored freighter with strong guns."),
		new PlayerShip(PlayerShipType.ship4, "Albatross", 8, 5, 3, 60, 12, "The Albatross: fast, with a big hold."),
		new PlayerShip(PlayerShipType.ship5, "Mammoth", 3, 6, 8, 100, 16, "The Mammoth: the biggest hold there is, and thick plates."),
		new PlayerShip(PlayerShipType.ship6, "Dragon", 10, 10, 6, 80, 25, "The Dragon: the best at everything, at a price.")
	};

	/// <summary>
	/// Keys 0..18 plus 999, the empty-slot marker of ItemsInventory, which maps to a nameless item
	/// with no effect.
	/// </summary>
	public static Hashtable storeTable = NewStoreTable();
	/// <summary>
	/// Created when the class first initializes, and it loads the achievement state from
	/// PlayerPrefs at that moment.
	/// </summary>
	public static Achivements achivements = new Achivements();

	public static PlayerShip playerShip;
	public static GameEvent travelEvent;
	public static GameNews todaysNews;
	public static int currentLocation;
	/// <summary>
	/// Time units since the game began; GameTime / dayLength is the day index.
	/// </summary>
	public static int GameTime;
	public static int GameLength = 10;
	/// <summary>
	/// Drones for the next trip only: travelTo resets the count, and FirePower adds it.
	/// </summary>
	public static int escorts;
	public static int escortPrice = 100;
	/// <summary>
	/// A cached IsLastDay(). It must be refreshed whenever GameTime or GameLength changes, as
	/// InitGame, NewDay, Fight and LoadGame do.
	/// </summary>
	public static bool lastDay;
	public static bool gameOver;

	public static string homeName = "Headquarters";
	public static string[] locationNames = { "Earth", "Blackberry", "Mars" };
	public static string[] commoditiesNames = { "Electroids", "Wonderflonium", "Weapons" };
	/// <summary>
	/// Indexed [location, commodity]. A stock of -1 marks a sold-out commodity, set by buyCommodity
	/// and by NewDay.
	/// </summary>
	public static int[,] commoditiesPriceLocatoinMatrix = new int[3, 3];
	public static int[,] commoditiesQuantitiesLocatoinMatrix = new int[3, 3];
	public static int[] inventoryCommodities = new int[3];

	/// <summary>
	/// Price anchors: InitGame rolls 0.6..1.4 times base, and NewDay clamps prices to
	/// base/4..3×base. Weapons stay between 125 and 1500.
	/// </summary>
	static int[] basePrices = { 40, 150, 500 };
	/// <summary>
	/// Stock anchors, also used for restocking and for NewDay's glut threshold of 1.5 times base.
	/// </summary>
	static int[] baseStock = { 60, 30, 10 };
	// Distances between the colonies 0 to 2 and home, 3.
	static int[,] distances = { { 0, 15, 25, 12 }, { 15, 0, 18, 10 }, { 25, 18, 0, 14 }, { 12, 10, 14, 0 } };
	// One draw in 20 a trip: a quarter are encounters, a fifth smooth trips.
	static GameEventType[] eventDraw = {
		GameEventType.enemy, GameEventType.enemy, GameEventType.enemy, GameEventType.enemy, GameEventType.enemy,
		GameEventType.planetoid, GameEventType.planetoid, GameEventType.asteroids, GameEventType.spaceNoLoot,
		GameEventType.asteroidsNoLoot, GameEventType.spaceDebris, GameEventType.mismanagedAsteroids,
		GameEventType.wormhole, GameEventType.brokenWormhole, GameEventType.takeOffProblems, GameEventType.turbulance,
		GameEventType.arrived, GameEventType.arrived, GameEventType.arrived, GameEventType.arrived
	};

	/// <summary>
	/// Set by startTravel; travelTo and the event texts read them.
	/// </summary>
	static int travelFrom, travelDestination, travelTime;

	static Hashtable NewStoreTable() {
		// The order must follow the kind boundaries: five cargo, five speed, five fire power, four
		// armor.
		string[] names = {
			"Cardboard Boxes", "Cargo Net", "Extra Hold", "Cargo Pod", "Mega Container",
			"Tuned Thrusters", "Afterburner", "Ion Drive", "Warp Coil", "Quantum Engine",
			"Pea Shooter", "Laser Cannon", "Plasma Gun", "Missile Rack", "Death Ray",
			"Hull Plating", "Reinforced Hull", "Force Field", "Deflector Shield"
		};
		// Costs in chips, paid through Credits.buy.
		int[] costs = { 2, 4, 8, 12, 20, 2, 4, 8, 12, 20, 2, 4, 8, 12, 20, 3, 6, 12, 20 };
		int[] values = { 5, 10, 20, 30, 50, 1, 2, 3, 4, 6, 1, 2, 4, 6, 10, 1, 2, 4, 6 };
		Hashtable table = new Hashtable();
		for (int i = 0; i < names.Length; i++) {
			AffectedShipValueType kind = AffectedShipValueType.shipSize;
			if (i >= storeSpeedStartIdx) { kind = AffectedShipValueType.shipSpeed; }
			if (i >= storeStrStartIdx) { kind = AffectedShipValueType.shipStrength; }
			// The last boundary passed wins. For example, i = 12 passes 5 and 10 but not 15, so it
			// is fire power.
			if (i >= storeArmorStartIdx) { kind = AffectedShipValueType.shipArmor; }
			table.Add(i, new StoreItem(i, names[i], costs[i], kind, values[i]));
		}
		table.Add(999, new StoreItem(999, string.Empty, 0, AffectedShipValueType.shipSize, 0));
		return table;
	}

	static string ValueName(AffectedShipValue v) {
		string[] kinds = { " Speed", " Fire Power", " Armor", " Cargo" };
		return "+" + v.value + kinds[(int)v.vType];
	}

	public static void InitGame(PlayerShipType ship) {
		// A copy, so the template in availablePlayerShips keeps its stats for later games.
		playerShip = availablePlayerShips[(int)ship].Copy();
		GameTime = 0;
		currentLocation = (int)Loc.earth;
		escorts = 0;
		escortPrice = 100;
		gameOver = false;
		// A new array, so the cargo starts empty.
		inventoryCommodities = new int[3];
		for (int l = 0; l < 3; l++) {
			for (int c = 0; c < 3; c++) {
				commoditiesPriceLocatoinMatrix[l, c] = (int)(basePrices[c] * Random.Range(0.6f, 1.4f));
				commoditiesQuantitiesLocatoinMatrix[l, c] = (int)(baseStock[c] * Random.Range(0.5f, 1.5f));
			}
		}
		// Needs the new GameLength, so setGameLength must run before InitGame for lastDay and the
		// welcome text to match.
		lastDay = IsLastDay();
		// Gives the event texts a valid origin before any trip has been made.
		travelFrom = travelDestination = currentLocation;
		travelTime = 0;
		// SaveGame reads travelEvent, so it must never be null; a no-effect arrival fills it.
		travelEvent = CreateEvent(GameEventType.arrived, null);
		// GameLength - 1 because the first day's pack is already in use.
		todaysNews = new GameNews(NewsType.firstNews, "Welcome, Captain! The first day starts at " + locationNames[currentLocation]
			+ ".\nBuy low, sell high, and be home before the fuel runs out.\n<green>" + (GameLength - 1) + " fuel packs</green> are left.", null);
	}

	public static void setGameLength(GameLengthType inType) {
		switch (inType) {
		case GameLengthType.tutorial: GameLength = 5; break;
		case GameLengthType.quickGame: GameLength = 10; break;
		case GameLengthType.longGame: GameLength = 20; break;
		}
	}

	public static string GetLocationName() {
		return currentLocation < (int)Loc.hangar ? locationNames[currentLocation] : homeName;
	}

	#region time and travel
	/// <summary>
	/// Example: GameTime 1000 leaves 720 - 280 = 440. Exactly on a boundary, such as 720, a full
	/// 720 remains.
	/// </summary>
	public static int timeLeftUntilEndOfDay() { return dayLength - GameTime % dayLength; }
	public static float timeLeftTillDayInRatio() { return timeLeftUntilEndOfDay() / (float)dayLength; }
	public static bool isStartOfDay() { return GameTime % dayLength == 0; }
	/// <summary>
	/// GameTime / dayLength + 1 counts the days begun. With GameLength 10 and GameTime 6500, that
	/// is 9 + 1 = 10, so this is the last day.
	/// </summary>
	public static bool IsLastDay() { return GameLength - (GameTime / dayLength + 1) <= 0; }

	// A trip must end before the day does.
	public static bool canAddTime(int t) { return t < timeLeftUntilEndOfDay(); }

	// True while some other colony can still be reached today.
	public static bool stilTime() {
		// Checks the colonies 0..2 only; the trip home is not counted.
		for (int i = 0; i < 3; i++) {
			if (i != currentLocation && canAddTime(defaultTravelTime(i))) { return true; }
		}
		return false;
	}

	static int ShipSpeed() {
		// Base speed plus items minus the cargo penalty, at least 1, so defaultTravelTime never
		// divides by zero.
		return Mathf.Max(1, playerShip.shipSpeed + playerShip.affectedShipValues.affectedShipSpeed - playerShip.GetSpeedAddition());
	}
	static int FirePower() { return playerShip.shipStrength + playerShip.affectedShipValues.affectedShipStrength + escorts; }
	static int Armor() { return playerShip.shipArmor + playerShip.affectedShipValues.affectedShipArmor; }

	public static int defaultTravelTime(int dest) {
		// Example: Earth (0) to Mars (2) is 25 * 60 = 1500, which at speed 5 takes 300 units. The
		// division is integer.
		return distances[currentLocation, dest] * 60 / ShipSpeed();
	}

	public static float timeLeftAfterTravel(int dest) {
		// Negative when the trip is longer than what is left of the day.
		return (timeLeftUntilEndOfDay() - defaultTravelTime(dest)) / (float)dayLength;
	}

	// Draws the trip's event and applies what it does to the ship. Only a trip home can be
	// longer than the day: the ship is then towed home at the day's end.
	public static void startTravel(int dest) {
		travelFrom = currentLocation;
		travelDestination = dest;
		travelTime = defaultTravelTime(dest);
		// Each of the 20 entries is equally likely because the int upper bound is excluded. A trip
		// that does not fit today always gets noTravelTime.
		GameEventType type = canAddTime(travelTime) ? eventDraw[Random.Range(0, eventDraw.Length)] : GameEventType.noTravelTime;
		travelEvent = CreateEvent(type, null);
		// The effects land now, before travelTo. That is why LoadGame rebuilds a saved event
		// without applying it again. An encounter applies its effects later, in Fight, PayUp or
		// Lost.
		Apply(travelEvent.getAffectedValues());
	}

	// Completes the trip: spends its time, moves the ship unless the event held it back, sends
	// the drones home. Returns whether the ship arrived.
	public static bool travelTo() {
		int spent = travelTime;
		switch (travelEvent.eventType) {
		// For a 300 trip: the wormhole takes 75, and engine trouble or a closed port take 150.
		case GameEventType.wormhole: spent = travelTime / 4; break;
		case GameEventType.takeOffProblems:
		case GameEventType.asteroids: spent = travelTime / 2; break;
		// One unit short of the day's end, so GameTime stays inside today. For example, 1000
		// becomes 1439, and NewDay then moves it to 1440.
		case GameEventType.noTravelTime: spent = timeLeftUntilEndOfDay() - 1; break;
		}
		GameTime += spent;
		bool arrived = travelEvent.TravelSuccess();
		if (arrived) { currentLocation = travelDestination; }
		// Drones go home whether or not the ship arrived.
		escorts = 0;
		return arrived;
	}

	// Builds an event of a type; its effects are drawn unless given (a loaded game gives them).
	static GameEvent CreateEvent(GameEventType type, AffectedValues av) {
		// Ignores av, so every build, including one from LoadGame, draws new enemy stats.
		if (type == GameEventType.enemy) { return new GameEventEnemy(); }
		bool draw = av == null;
		if (draw) { av = new AffectedValues(); }
		// Uses travelFrom, which callers must set first.
		string from = travelFrom < (int)Loc.hangar ? locationNames[travelFrom] : homeName;
		GameEvent e;
		switch (type) {
		case GameEventType.planetoid:
			if (draw) {
				// The commodity comes from the first two, or all three, depending on
				// HD.isFreeApp().
				int commodity = Random.Range(0, HD.isFreeApp() ? 2 : 3);
				// 3..10 units, capped by the free hold. With a hold of 20 and 15 carried, at most
				// 5.
				av.inventoryComodityVec.Add(new CommodityVec(commodity, Mathf.Min(Random.Range(3, 11), playerShip.totalSize - getTotalInv())));
			}
			e = new GameEventPlanetoid(av);
			e.eventName = "Planetoid";
			e.eventText = "A drifting planetoid is rich in " + commoditiesNames[av.inventoryComodityVec[0].commodity] + ". We mine what the hold takes.";
			break;
		case GameEventType.asteroids:
			e = new GameEventAsteroids(av);
			e.eventName = "Port Closed";
			e.eventText = "An asteroid storm closed the port of " + from + ". The take-off is called off.";
			break;
		default:
			e = new GameEvent(type, av);
			break;
		}
		switch (type) {
		case GameEventType.spaceNoLoot:
			e.eventName = "Derelict";
			e.eventText = "A derelict ship drifts by. Nothing left to recover.";
			break;
		case GameEventType.asteroidsNoLoot:
			e.eventName = "Asteroid Field";
			e.eventText = "We cross an asteroid field. Nothing worth mining.";
			break;
		case GameEventType.spaceDebris:
			if (draw) { av.shipDamage = Random.Range(5, 16); }
			e.eventName = "Space Debris";
			e.eventText = "Debris of an old battle hits the ship. Nothing to salvage.";
			break;
		case GameEventType.mismanagedAsteroids:
			if (draw) { av.moneyChange = -Mathf.Min(playerShip.cash, Random.Range(50, 151)); }
			e.eventName = "Mining Mess";
			e.eventText = "Miners dumped their rocks in the lane. They charge a clean-up toll.";
			break;
		case GameEventType.wormhole:
			e.eventName = "Wormhole";
			e.eventText = "A working wormhole! The trip takes a fraction of the time.";
			break;
		case GameEventType.brokenWormhole:
			e.eventName = "Broken Wormhole";
			e.eventText = "The wormhole was broken and threw us back to " + from + ".";
			break;
		case GameEventType.takeOffProblems:
			if (draw) { av.moneyChange = -Mathf.Min(playerShip.cash, Random.Range(20, 61)); }
			e.eventName = "Engine Trouble";
			e.eventText = "The ship broke down at take-off. The mechanic took half the trip's time.";
			break;
		case GameEventType.noTravelTime:
			e.eventName = "Out of Fuel";
			e.eventText = "Not enough fuel to get home today. A tug tows us home at the end of the day.";
			break;
		case GameEventType.turbulance:
			if (draw) { av.shipDamage = Random.Range(1, 6); }
			e.eventName = "Turbulence";
			e.eventText = "A bumpy ride through a solar storm.";
			break;
		case GameEventType.arrived:
			e.eventName = "Arrived";
			e.eventText = "A smooth trip.\n";
			break;
		}
		// Enemy events return earlier, so their loot text is built by Fight, PayUp or Lost
		// instead.
		e.LootLossText = LootLossString(av);
		return e;
	}

	static string LootLossString(AffectedValues av) {
		string s = string.Empty;
		if (av.moneyChange > 0) { s += "\n<green>+‡" + av.moneyChange + "</green>"; }
		if (av.moneyChange < 0) { s += "\n<red>-‡" + (-av.moneyChange) + "</red>"; }
		if (av.shipDamage > 0) { s += "\n<red>Hull -" + av.shipDamage + "%</red>"; }
		foreach (CommodityVec cv in av.inventoryComodityVec) {
			if (cv.amount > 0) { s += "\n<green>+" + cv.amount + " " + commoditiesNames[cv.commodity] + "</green>"; }
			if (cv.amount < 0) { s += "\n<red>" + cv.amount + " " + commoditiesNames[cv.commodity] + "</red>"; }
		}
		// Each part starts with "\n", and Substring(1) drops the first one. An empty string stays
		// empty.
		return s.Length > 0 ? s.Substring(1) : s;
	}

	static void Apply(AffectedValues av) {
		// Adds the signed values as they are: negative money or amounts take away, and damage
		// lowers health.
		playerShip.cash += av.moneyChange;
		playerShip.shipHealth -= av.shipDamage;
		foreach (CommodityVec cv in av.inventoryComodityVec) {
			inventoryCommodities[cv.commodity] += cv.amount;
		}
	}
	#endregion

	#region days and news
	// At each refuel: the last pack ends the game, any other brings the morning news.
	public static void generateNews() {
		// On the last day the refuel ends the game, and no news is made.
		if (IsLastDay()) {
			gameOver = true;
			return;
		}
		// r is 0..9: 0-3 bring an upgrade offer (40%), 4 a bonus, 5 a crate, 6 a tax bill, 7
		// damage, and 8-9 a quiet day.
		int r = Random.Range(0, 10);
		AffectedValues av = new AffectedValues();
		// The crate holds one of the first two commodities only.
		int c = Random.Range(0, 2);
		int found = Mathf.Min(Random.Range(3, 9), playerShip.totalSize - getTotalInv());
		if (r < 4) {
			todaysNews = new GameNewsUpgrade();
		} else if (r == 4) {
			av.moneyChange = Random.Range(100, 301);
			todaysNews = new GameNews(NewsType.goodNews, "Good news! A happy client sent a bonus of <green>‡" + av.moneyChange + "</green>.", av);
		} else if (r == 5 && found > 0) {
			av.inventoryComodityVec.Add(new CommodityVec(c, found));
			todaysNews = new GameNews(NewsType.goodNews, "Good news! A forgotten crate in the hangar held <green>" + found + " " + commoditiesNames[c] + "</green>.", av);
		} else if (r == 6) {
			av.moneyChange = -Mathf.Min(playerShip.cash, Random.Range(50, 201));
			todaysNews = new GameNews(NewsType.badNews, "The tax office sent its bill: <red>‡" + (-av.moneyChange) + "</red>.", av);
		} else if (r == 7) {
			av.shipDamage = Random.Range(3, 11);
			todaysNews = new GameNews(NewsType.badNews, "A crane dropped a crate on the ship: <red>hull -" + av.shipDamage + "%</red>.", av);
		} else {
			todaysNews = new GameNews(NewsType.quietDay, "A quiet night. Nothing in the news.", av);
		}
		// Upgrade and quiet-day news carry an empty av, so this changes nothing for them.
		Apply(av);
	}

	// The next day: interest on the debt, and prices move with supply and demand. A sold-out
	// commodity gets dearer, a glut cheaper; stock is restocked, and now and then runs out.
	public static void NewDay() {
		// Moves to the next day boundary: 1439 becomes 1440, and 1440 itself becomes 2160.
		GameTime = (GameTime / dayLength + 1) * dayLength;
		lastDay = IsLastDay();
		// 5% with integer division: a debt of 1000 grows by 50, and a debt under 20 does not grow.
		playerShip.debt += playerShip.debt * 5 / 100;
		for (int l = 0; l < 3; l++) {
			for (int c = 0; c < 3; c++) {
				int qty = commoditiesQuantitiesLocatoinMatrix[l, c];
				float move = Random.Range(0.85f, 1.15f);
				// A sold-out commodity (-1) rises 20..50%. A stock above 1.5 times base falls
				// 10..30%. Otherwise the price drifts 0.85..1.15.
				if (qty < 0) { move = Random.Range(1.2f, 1.5f); }
				else if (qty > baseStock[c] * 3 / 2) { move = Random.Range(0.7f, 0.9f); }
				int p = (int)(commoditiesPriceLocatoinMatrix[l, c] * move);
				commoditiesPriceLocatoinMatrix[l, c] = Mathf.Max(basePrices[c] / 4, Mathf.Min(basePrices[c] * 3, p));
				// The average of the old stock, with -1 counted as 0, and a fresh restock. For
				// Electroids, 0 and a restock of 45 give 22.
				qty = (Mathf.Max(qty, 0) + (int)(baseStock[c] * Random.Range(0.5f, 1.5f))) / 2;
				// One time in 20 the commodity sells out; otherwise at least 1 unit stays in
				// stock.
				commoditiesQuantitiesLocatoinMatrix[l, c] = Random.Range(0, 20) == 0 ? -1 : Mathf.Max(qty, 1);
			}
		}
	}
	#endregion

	#region market
	public static int getTotalInv() {
		int total = 0;
		foreach (int n in inventoryCommodities) { total += n; }
		return total;
	}

	// Buying the last unit in stock sells the commodity out (a negative quantity).
	public static void buyCommodity(int commodity, int amount) {
		// Nothing is checked here: cash, stock and hold room must be checked before the call.
		playerShip.cash -= commoditiesPriceLocatoinMatrix[currentLocation, commodity] * amount;
		inventoryCommodities[commodity] += amount;
		commoditiesQuantitiesLocatoinMatrix[currentLocation, commodity] -= amount;
		// Zero becomes the sold-out marker -1, which raises the price in the next NewDay.
		if (commoditiesQuantitiesLocatoinMatrix[currentLocation, commodity] == 0) {
			commoditiesQuantitiesLocatoinMatrix[currentLocation, commodity] = -1;
		}
	}

	public static void sellCommodity(int commodity, int amount) {
		playerShip.cash += commoditiesPriceLocatoinMatrix[currentLocation, commodity] * amount;
		inventoryCommodities[commodity] -= amount;
		// A sold-out -1 counts as 0 before the sold units are added back.
		int qty = Mathf.Max(0, commoditiesQuantitiesLocatoinMatrix[currentLocation, commodity]);
		commoditiesQuantitiesLocatoinMatrix[currentLocation, commodity] = qty + amount;
	}

	// The cargo at the colonies' average price.
	public static int calculateCommoditiesValues() {
		int value = 0;
		for (int c = 0; c < 3; c++) {
			int sum = 0;
			for (int l = 0; l < 3; l++) { sum += commoditiesPriceLocatoinMatrix[l, c]; }
			// The multiplication comes before the division: 10 units at prices 40, 50 and 60 give
			// 10 * 150 / 3 = 500.
			value += inventoryCommodities[c] * sum / 3;
		}
		return value;
	}
	#endregion

	#region bank, hull, drones, score
	public static void Deposit(int n) {
		playerShip.cash -= n;
		// A 2% fee: depositing 1000 puts 980 in the bank.
		playerShip.cashInBank += n - n * 2 / 100;
	}

	public static void Withdraw(int n) {
		playerShip.cashInBank -= n;
		// A 0.5% fee: withdrawing 1000 gives 995 in cash.
		playerShip.cash += n - n * 5 / 1000;
	}

	// The standing interest on a new loan: 10%, rising to 20% as the debt nears its 30000 cap.
	public static float DebtMultiplier() {
		return 1.1f + 0.1f * playerShip.debt / 30000f;
	}

	public static void Borrow(int n) {
		// At a debt of 0 the multiplier is 1.1, so borrowing 1000 adds 1100 to the debt and 1000
		// to the cash. The result is truncated.
		playerShip.debt += (int)(n * DebtMultiplier());
		playerShip.cash += n;
	}

	public static void Repay(int n) {
		playerShip.cash -= n;
		playerShip.debt -= n;
	}

	public static int NetWorth() {
		return playerShip.cash + playerShip.cashInBank - playerShip.debt + calculateCommoditiesValues();
	}

	public static int repairPrice(int percent) { return percent * repairPricePerPercent; }
	/// <summary>
	/// Health 70 gives 30 percent at 10 each, which is 300.
	/// </summary>
	public static int repairPrice() { return repairPrice(100 - playerShip.shipHealth); }

	// As much of the damage as the cash pays for.
	public static int maxRepairAmount() {
		// Health 60 with 250 cash gives min(40, 25) = 25 percent.
		return Mathf.Max(0, Mathf.Min(100 - playerShip.shipHealth, playerShip.cash / repairPricePerPercent));
	}

	public static void repairShip(int percent) {
		playerShip.cash -= repairPrice(percent);
		playerShip.shipHealth += percent;
		// Every call counts, whatever the percent, and this breaks the no-repair achievement.
		achivements.updateAchivementCriteria(Achivements.AchivementType.norepair, 1);
	}

	// Drones for the next trip, five at the most.
	public static void HireEscorts(int n) {
		// A cap of five in all: with 3 hired, asking for 4 hires 2 for 200 at the starting price.
		n = Mathf.Min(n, 5 - escorts);
		playerShip.cash -= n * escortPrice;
		escorts += n;
	}

	// The parts that the game-over screen lists.
	public static int calculateScore() {
		// Gain over the starting cash, plus the bank and the cargo at average prices, minus the
		// debt weighted 1.2 and the cost of repairs. With 1500 cash, 500 in the bank, 1000 debt
		// and no cargo, that is 500 + 500 - 1200 = -200.
		int score = playerShip.cash - startCash + playerShip.cashInBank - (int)(playerShip.debt * 1.2f) + calculateCommoditiesValues();
		if (playerShip.shipHealth < 100) { score -= repairPrice(); }
		return score;
	}
	#endregion

	#region save
	/// <summary>
	/// The prefix keeps game values apart from the achievement and chip keys.
	/// </summary>
	static void SaveInt(string key, int value) { PlayerPrefs.SetInt("SaveGame_" + key, value); }
	static int LoadInt(string key) { return PlayerPrefs.GetInt("SaveGame_" + key); }

	public static void ResetSaveGame() {
		// Marks that no game is saved; the SaveGame_ values stay in PlayerPrefs.
		PlayerPrefs.SetString("SaveGame", "No");
	}

	public static void SaveGame() {
		PlayerShip s = playerShip;
		SaveInt("ship", (int)s.shipType);
		SaveInt("speed", s.shipSpeed);
		SaveInt("strength", s.shipStrength);
		SaveInt("armor", s.shipArmor);
		SaveInt("size", s.shipSize);
		SaveInt("health", s.shipHealth);
		SaveInt("cash", s.cash);
		SaveInt("bank", s.cashInBank);
		SaveInt("debt", s.debt);
		SaveInt("itemSpeed", s.affectedShipValues.affectedShipSpeed);
		SaveInt("itemStrength", s.affectedShipValues.affectedShipStrength);
		SaveInt("itemArmor", s.affectedShipValues.affectedShipArmor);
		SaveInt("itemSize", s.affectedShipValues.affectedShipSize);
		// Empty slots are saved as 999, as they are.
		for (int i = 0; i < s.itemsInventory.myArray.Length; i++) { SaveInt("item" + i, s.itemsInventory.myArray[i]); }
		for (int c = 0; c < 3; c++) {
			SaveInt("cargo" + c, inventoryCommodities[c]);
			for (int l = 0; l < 3; l++) {
				// Keys such as "price12" for location 1 and commodity 2. Single digits keep them
				// unique.
				SaveInt("price" + l + c, commoditiesPriceLocatoinMatrix[l, c]);
				SaveInt("stock" + l + c, commoditiesQuantitiesLocatoinMatrix[l, c]);
			}
		}
		SaveInt("location", currentLocation);
		SaveInt("time", GameTime);
		SaveInt("length", GameLength);
		SaveInt("escorts", escorts);
		SaveInt("escortPrice", escortPrice);
		// The trip under way, with what its event did, so a trip saved on the way resumes.
		SaveInt("travelFrom", travelFrom);
		SaveInt("travelTo", travelDestination);
		SaveInt("travelTime", travelTime);
		AffectedValues av = travelEvent.getAffectedValues();
		SaveInt("event", (int)travelEvent.eventType);
		SaveInt("eventMoney", av.moneyChange);
		SaveInt("eventDamage", av.shipDamage);
		SaveInt("eventCargo", av.inventoryComodityVec.Count);
		if (av.inventoryComodityVec.Count > 0) {
			SaveInt("eventCommodity", av.inventoryComodityVec[0].commodity);
			SaveInt("eventAmount", av.inventoryComodityVec[0].amount);
		}
		PlayerPrefs.SetString("SaveGameVersion", "1.0");
		// Written after every value.
		PlayerPrefs.SetString("SaveGame", "Yes");
	}

	public static void LoadGame() {
		// InitGame builds a fresh ship copy and default state, which the loaded values then
		// overwrite. Its rolled prices are replaced, but todaysNews stays as the welcome text, and
		// the enemy in an encounter gets new stats.
		InitGame((PlayerShipType)LoadInt("ship"));
		PlayerShip s = playerShip;
		s.shipSpeed = LoadInt("speed");
		s.shipStrength = LoadInt("strength");
		s.shipArmor = LoadInt("armor");
		s.shipSize = LoadInt("size");
		s.shipHealth = LoadInt("health");
		s.cash = LoadInt("cash");
		s.cashInBank = LoadInt("bank");
		s.debt = LoadInt("debt");
		s.affectedShipValues.affectedShipSpeed = LoadInt("itemSpeed");
		s.affectedShipValues.affectedShipStrength = LoadInt("itemStrength");
		s.affectedShipValues.affectedShipArmor = LoadInt("itemArmor");
		s.affectedShipValues.affectedShipSize = LoadInt("itemSize");
		for (int i = 0; i < s.itemsInventory.myArray.Length; i++) { s.itemsInventory.myArray[i] = LoadInt("item" + i); }
		for (int c = 0; c < 3; c++) {
			inventoryCommodities[c] = LoadInt("cargo" + c);
			for (int l = 0; l < 3; l++) {
				commoditiesPriceLocatoinMatrix[l, c] = LoadInt("price" + l + c);
				commoditiesQuantitiesLocatoinMatrix[l, c] = LoadInt("stock" + l + c);
			}
		}
		currentLocation = LoadInt("location");
		GameTime = LoadInt("time");
		GameLength = LoadInt("length");
		escorts = LoadInt("escorts");
		escortPrice = LoadInt("escortPrice");
		// Computed after both GameTime and GameLength are loaded.
		lastDay = IsLastDay();
		travelFrom = LoadInt("travelFrom");
		travelDestination = LoadInt("travelTo");
		travelTime = LoadInt("travelTime");
		AffectedValues av = new AffectedValues();
		av.moneyChange = LoadInt("eventMoney");
		av.shipDamage = LoadInt("eventDamage");
		// Restores index 0 only when one was saved, which GameEventPlanetoid needs.
		if (LoadInt("eventCargo") > 0) { av.inventoryComodityVec.Add(new CommodityVec(LoadInt("eventCommodity"), LoadInt("eventAmount"))); }
		// travelFrom is already loaded, so the event text names the right origin. The effects are
		// not applied again because the saved cash, health and cargo already include them.
		travelEvent = CreateEvent((GameEventType)LoadInt("event"), av);
	}
	#endregion
}
