/*
 * Draws the bottom HUD (market prices, cargo, hull and cash) and the map, hangar and back buttons,
 * and handles startup, texture loading, music and saving on quit. Rectangles are fractions of a
 * 480 by 640 reference layout times Screen.width and Screen.height, so they scale with the screen.
 * RenderInfo picks the affected values from today's news or the travel event and passes them on,
 * and the market, inventory, health and cash renderers colour each figure by the sign of its
 * change. Start reads player prefs, initialises HD and the game state, then loads textures. The
 * navigation buttons set screenName and call SaveGame before playing a button sound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


// GUI class
// Implements and operates the entire GUI.
// Here are the various classes and widgets that handle the plethora of different states

public partial class GuiCS : MonoBehaviour {	

	/// <summary>
	/// Screens the GUI can show; screenName holds the current one, and the buttons below move
	/// between them.
	/// </summary>
	private enum ScreenName{
		mainScreen,
		charSelect,
		buySell,
		map,
		hangar,
		repair,
		gameEvent,
		OBSOLETE,
		encounter,
		news,
		bank,
		dayStart,
		gameTypeChoose,
		debugScreen,
		pauseMenu,
		gameOver,
		startScreen,
		travel,
		inGameStore,
		escort,
		arrived,
		howToPlay,
		website,
		last
	};

	/// <summary>
	/// Bank sub-state; the hangar button resets it to none so the hangar never opens in a leftover
	/// bank mode.
	/// </summary>
	private enum BankState {
		none, Deposit, Withdraw, Borrow, Repay
	}

	/// <summary>
	/// A click or MyGetButtonDown("U") opens the map. Travel music starts first, and PlayMusic
	/// returns early if that clip is already set, so it is not restarted. The commodity selection
	/// is cleared (-1) and hangar state is reset before saving, so the map opens with no stale
	/// choice.
	/// </summary>
	void renderMapButton()
	{  
		GUILayout.BeginArea(mapButtonRect());
		if (GUILayout.Button("", GUI.skin.customStyles[22]) || MyGetButtonDown("U")) {
			PlayMusic (MusicTravel);
			selectCommodity = -1;
			screenName = ScreenName.map;
			clearHangarState();
			SaveGame();	
			playRandomButtonSound();
		}
		GUILayout.EndArea();
	}

	/// <summary>
	/// Drawn in the same rectangle as the map button, as a plain texture with no click handling.
	/// </summary>
	void renderMapUnavailableButton()
	{
		GUI.DrawTexture(mapButtonRect(), mapUnavailable);
	}


	/// <summary>
	/// Uses the same rectangle and custom style 23 as renderMapBackButton. A click or "A" sets the
	/// bank state to none, switches to the hangar and saves.
	/// </summary>
	void renderHangarButton()
	{  
		GUILayout.BeginArea(mapButtonRect());
		if (GUILayout.Button("", GUI.skin.customStyles[23]) || MyGetButtonDown("A")) {
			bankState = BankState.none;
			screenName = ScreenName.hangar;
			SaveGame();	
			playRandomButtonSound();
		}
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// Picks the screen to return to: hangar when the current location is Loc.hangar, otherwise
	/// buySell. Confirming also sets destination to -1, so a planet picked on the map is dropped,
	/// then saves.
	/// </summary>
	void renderMapBackButton()
	{
		GUILayout.BeginArea(mapButtonRect());
		ScreenName sn = ScreenName.buySell;
		if (GameStateCS.currentLocation == (int)Loc.hangar) {
			sn = ScreenName.hangar;
		}
		if (GUILayout.Button("", GUI.skin.customStyles[23]) || MyGetButtonDown("A")) {
			screenName = sn;
			destination = -1;
			SaveGame();	
			playRandomButtonSound();
		}
		GUILayout.EndArea();
	}
	
	// Amalgamation of Rects for the Moving Buttons
	
	Rect CommodityPricesAreInHud(int loc) {
		if (loc == (int)Loc.earth) {
			return new Rect (Screen.width * (111f / 480f), Screen.height * (510f / 640f), Screen.width * (73f / 480f), Screen.height * (108f / 640f));
		} else if (loc == (int)Loc.blackberry) {
			return new Rect (Screen.width * (187f / 480f), Screen.height * (510f / 640f), Screen.width * (73f / 480f), Screen.height * (108f / 640f));
		} else {
			return new Rect (Screen.width * (264f / 480f), Screen.height * (510f / 640f), Screen.width * (73f / 480f), Screen.height * (108f / 640f));
		}
	}
	
	/// <summary>
	/// Header cell above each price column, in the same three x positions and width, 28 units tall
	/// at y 480 so it ends just above the prices at y 510.
	/// </summary>
	Rect CommodityNameAreaInHud(int loc) {
		if (loc == (int)Loc.earth) {
			return new Rect (Screen.width * (111f / 480f), Screen.height * (480f / 640f), Screen.width * (73f / 480f), Screen.height * (28f / 640f));
		} else if (loc == (int)Loc.blackberry) {
			return new Rect (Screen.width * (187f / 480f), Screen.height * (480f / 640f), Screen.width * (73f / 480f), Screen.height * (28f / 640f));
		} else {
			return new Rect (Screen.width * (264f / 480f), Screen.height * (480f / 640f), Screen.width * (73f / 480f), Screen.height * (28f / 640f));
		}
	}
	
	/// <summary>
	/// Shortcut that draws the full market HUD with no change highlighting.
	/// </summary>
	void RenderInfo() {
		RenderInfo(RenderInfoType.MarketInfo, RenderInfoChanges.noInfoChange);
	}

	
	/// <summary>
	/// Draws the commodities separator, then a column of commodity names, then one header and price
	/// column for each x from 0 to 2. commoditiesPriceLocatoinMatrix is read as [location,
	/// commodity]. The current location's header and prices get custom styles 15 and 13, the others
	/// 16 and 14. The cargo column is drawn last, so it sits on top of the separator.
	/// </summary>
	void RenderMarketInfo(RenderInfoChanges infoChange, GameStateCS.AffectedValues avs) {
		RenderHudSeperator(HudSeperatorCommodities);
		
		GUILayout.BeginArea (new Rect (Screen.width * (43f / 480f), Screen.height * (510f / 640f), Screen.width * (62f / 480f), Screen.height * (108f / 640f)));
		GUILayout.BeginVertical ();
		foreach(string s in GameStateCS.commoditiesNames) {
			GUILayout.Label (s, GUI.skin.customStyles[17], GUILayout.Width(Screen.width * 0.12f));
		}
		GUILayout.EndVertical ();
		GUILayout.EndArea ();
		
		for (int x = 0; x < 3; x++) {
			GUI.Label (CommodityNameAreaInHud (x), GameStateCS.locationNames [x], x == GameStateCS.currentLocation ? GUI.skin.customStyles [15] : GUI.skin.customStyles [16]);
			GUILayout.BeginArea (CommodityPricesAreInHud (x));
			
			GUILayout.BeginVertical ();
			for (int y = 0; y < 3; y++) {
				GUILayout.Label ("‡" + GameStateCS.commoditiesPriceLocatoinMatrix [x, y], x == GameStateCS.currentLocation ? GUI.skin.customStyles [13] : GUI.skin.customStyles [14]);
			}
			GUILayout.EndVertical ();
			
			GUILayout.EndArea ();
			
		}
		RenderInventory(infoChange, avs);
	}
	
	/// <summary>
	/// Rectangle near the cargo column at about 0.7 of the width; no caller appears in this class
	/// part.
	/// </summary>
	Rect ShipInfoInventoryRect() {
		return new Rect (Screen.width * (340f / 480f), Screen.height * 0.751f, Screen.width * 0.098f, Screen.height * 0.15f);
	}
	
	/// <summary>
	/// Cargo column rectangle; 111/160 equals 333/480, just right of the third price column, which
	/// ends at 337/480.
	/// </summary>
	Rect PartialInventoryRect() {
		return new Rect (Screen.width * (111f / 160f), Screen.height * (510f / 640f), Screen.width * 0.125f, Screen.height * (108f / 640f));
	}
	
	/// <summary>
	/// Returns with nothing drawn when there is no player ship. The header shows cargo held over
	/// capacity, for example "12/20" from getTotalInv and totalSize.
	/// </summary>
	void RenderInventory(RenderInfoChanges infoChange, GameStateCS.AffectedValues avs) {
		GameStateCS.PlayerShip ps = GameStateCS.playerShip;
		if (ps == null) return;
		GUI.Label (new Rect(Screen.width * (111 / 160f), Screen.height * (480f / 640f), Screen.width * 0.125f, Screen.height * (28f / 640f)), "" + GameStateCS.getTotalInv() + "/" + ps.totalSize, GUI.skin.customStyles[16]);
		
		GUILayout.BeginArea (PartialInventoryRect());
		GUILayout.BeginVertical ();
		GUIStyle neg = GUI.skin.customStyles[26];
		GUIStyle pos = GUI.skin.customStyles[2];
		GUIStyle normal = GUI.skin.customStyles[14];
		GUIStyle useStyle;
		// For each of the three commodities, the style comes from the affected values, but only
		// when a change type was given. If several entries match a commodity, the last non-zero
		// amount decides it; for example -5 then +2 gives the positive style, and a zero amount
		// keeps the earlier choice.
		for (int x = 0; x < 3; x++) {
			useStyle = normal;
			if (infoChange != RenderInfoChanges.noInfoChange && avs != null && avs.inventoryComodityVec != null) {
				foreach(GameStateCS.CommodityVec cv in avs.inventoryComodityVec) {
					if (cv.commodity == x) {
						if (cv.amount < 0) useStyle = neg;
						if (cv.amount > 0) useStyle = pos;
					}
				}
			}
			GUILayout.Label ("" + GameStateCS.inventoryCommodities [x], useStyle);
		}
		GUILayout.EndVertical ();
		GUILayout.EndArea ();
	}
	
	// The main calling function for all the info adorning the bottom of the screen in every game state.  
	// This would be the ship HUD info even if the vehicle is not a ship.

	// Grab onto the last event and get its affected values.  Then pass these affected values to render health 
	// and cash.

	void RenderInfo(RenderInfoType infoType, RenderInfoChanges infoChange = RenderInfoChanges.noInfoChange) {
		GameStateCS.AffectedValues affectedValues = null;
		switch (infoChange) {
		case RenderInfoChanges.newsChange:
			affectedValues = GameStateCS.todaysNews.getAffectedValues();
			break;
			
		case RenderInfoChanges.encounterChange:
			affectedValues = GameStateCS.travelEvent.getAffectedValues();
			break;
		}

		switch (infoType) {
		case RenderInfoType.MarketInfo:
			RenderMarketInfo(infoChange, affectedValues);
			RenderHealth(infoChange, affectedValues);
			RenderCash(infoChange, affectedValues);
			break;

		case RenderInfoType.shipInfo:
			RenderHealth(infoChange, affectedValues);
			break;
		}
	}
	
	/// <summary>
	/// Starts at 0.6 of the screen height; the width and height go past the screen edges, so the
	/// texture is clipped at the border.
	/// </summary>
	Rect hudSeperatorRect() {
		return new Rect (Screen.width * (0f), Screen.height * 0.6f, Screen.width * (16f / 15f), Screen.height * 1.6f);
	}
	
	void RenderHudSeperator(Texture tex) {
		GUI.DrawTexture(hudSeperatorRect(),tex);		
	}
	
	/// <summary>
	/// Reads GameStateCS.playerShip with no null check, unlike RenderInventory.
	/// </summary>
	void RenderHealth(RenderInfoChanges infoChange, GameStateCS.AffectedValues avs) {		
		GameStateCS.PlayerShip ps = GameStateCS.playerShip;
		bool damage = false;
		if (avs != null && avs.shipDamage > 0) damage = true;
		// The Second Part Overwrites the Health State
		Texture passedShieldIcon = ps.shipHealth < 20 || damage ? shieldRed : shieldOK;
		
		GUI.DrawTexture (new Rect (Screen.width * (430f / 480f), Screen.height * (500f / 640f), Screen.width * (32f / 480f), Screen.height * (64f / 640f)), passedShieldIcon);

		int healthTextIndex = ps.shipHealth < 20 || damage ? 70 : 71;

		GUI.Label (new Rect(Screen.width * (395f / 480f), Screen.height * (500f / 640f), Screen.width * (32f / 480f), Screen.height * (18/640f)), "Hull", GUI.skin.customStyles[healthTextIndex]);
		int healthNumberIndex = ps.shipHealth < 20 || damage ? 19 : 20;
		
		GUI.Label (new Rect(Screen.width * 0.825f, Screen.height * 0.831f, Screen.width * 0.17f, Screen.height * 0.052f), "" + ps.shipHealth + "%", GUI.skin.customStyles[healthNumberIndex]);
		// Runs on each call while the affected values show damage, not just once for each event.
		if (damage) {
			VibrateOnce();
		}
	}
	
	/// <summary>
	/// Cash is coloured by the sign of moneyChange, only when a change type and values are given. A
	/// zero change keeps the normal style 18. The figure has the same "‡" prefix as the prices.
	/// </summary>
	void RenderCash(RenderInfoChanges infoChange = RenderInfoChanges.noInfoChange, GameStateCS.AffectedValues avs = null) {
		GUIStyle neg = GUI.skin.customStyles[25];
		GUIStyle pos = GUI.skin.customStyles[3];
		GUIStyle normal = GUI.skin.customStyles[18];
		GUIStyle useStyle = normal;
		GameStateCS.PlayerShip ps = GameStateCS.playerShip;
		if (infoChange != RenderInfoChanges.noInfoChange && avs != null ) {
			if (avs.moneyChange > 0) useStyle = pos;
			if (avs.moneyChange < 0) useStyle = neg;
		}
		GUI.Label (new Rect(Screen.width * 0.81f, Screen.height * 0.885f, Screen.width * 0.17f, Screen.height * 0.078f), "‡" + ps.cash, useStyle);
	}
	
	/// <summary>
	/// Finds the "MusicObj" object and does nothing if it or its AudioSource is missing. Setting
	/// the clip that is already playing returns early, so calling this every GUI pass does not
	/// restart the track. With musicOff set to 1, the clip is still assigned but stopped, not
	/// played.
	/// </summary>
	void PlayMusic(AudioClip inClip)
	{
		GameObject o = GameObject.Find ("MusicObj");
		if (o == null) return;
		AudioSource audioSource = (AudioSource)o.GetComponent("AudioSource");
		if (audioSource == null) return;
		if (audioSource.clip == inClip) return;
		audioSource.clip = inClip;
		if (musicOff == 1) {
			audioSource.Stop();
		} else {
			audioSource.Play();
		}
	}
	
	/// <summary>
	/// The path prefix comes from HD, so HD.Init must have run first; Start keeps that order.
	/// </summary>
	void LoadResources() {
		LoadResourceTextures (HD.getResourcesPrefix());
	}
	/// <summary>
	/// Every texture is loaded from Resources under Prefix. The arrays must already be allocated at
	/// least this large: screenMenuBGs 23, shipSelectBG 6, eventBGs 8, EncounterTitles 8,
	/// encounterBGs 4 and the planet arrays 4, or indexing throws. Several slots share one texture,
	/// such as the cockpit hud and the escort background.
	/// </summary>
	void LoadResourceTextures(string Prefix)
	{
		logo = (Texture)Resources.Load (Prefix + "Menu/MenuLogo");
		veldelinLogo = (Texture)Resources.Load (Prefix + "Menu/MenuCorbomite");
		speakerOn = (Texture)Resources.Load (Prefix + "Menu/SpeakerOn");
		speakerOff = (Texture)Resources.Load (Prefix + "Menu/SpeakerOff");
		Debug.Log ("first batch resources loaded");
		credsIcon = (Texture)Resources.Load (Prefix + "Credit");
		shipSprite = (Texture)Resources.Load (Prefix + "Map/ShipPrivateer");
		screenMenuBGs[0] = (Texture)Resources.Load (Prefix + "Menu/Menu");
		screenMenuBGs [14] = (Texture)Resources.Load (Prefix + "pause");
		screenMenuBGs[22] = screenMenuBGs[14];
		// planetBGs[3] is set here and is never touched by the colony loop or RandomizePlanets,
		// which fill only indices 0 to 2.
		planetBGs [3] = (Texture)Resources.Load (Prefix + "Colonies/SpaceStation1");
		shieldOK = (Texture)Resources.Load (Prefix + "Shields/Hull_Normal");
		shieldRed = (Texture)Resources.Load (Prefix + "Shields/Hull_Low");
		Debug.Log ("ShieldOK = " + shieldOK);
		// Ship select backgrounds Ship1 to Ship6 go into indices 0 to 5.
		for (int i = 0; i < 6; i++)
			shipSelectBG [i] = (Texture)Resources.Load (Prefix + "ChooseScreen/Ship" + (i + 1));
		hud = (Texture)Resources.Load (Prefix + "Cockpits/Cockpit-Normal");
		planetHud[0] = hud;
		planetHud[1] = hud;
		planetHud[2] = hud;
		hudEncounter = hud;
		hudEscort = hud;
		hudEvent = hud;
		HudSeperatorCommodities = (Texture)Resources.Load (Prefix + "Cockpits/Seperator-Commodities");
		HudSeperatorEncounter = (Texture)Resources.Load (Prefix + "Cockpits/Seperator-Monster-Fight");
		HudSeperatorEventNoLoot = (Texture)Resources.Load (Prefix + "Cockpits/Seperator-Event-NoLoot");
		bankBG = (Texture)Resources.Load (Prefix + "Earth/BankBG");
		newsBG = (Texture)Resources.Load (Prefix + "Earth/EventBG");
		homeBG = (Texture)Resources.Load (Prefix + "Earth/Earth");
		homeBGBBlurred = (Texture)Resources.Load (Prefix + "Earth/EarthBlured");
		StoreBG = (Texture)Resources.Load (Prefix + "Shop/ShopBG2");
		mapButton = (Texture)Resources.Load (Prefix + "Buttons/Map");
		mapUnavailable = (Texture)Resources.Load (Prefix + "Buttons/Map_Unavaliable");
		mapBG = (Texture)Resources.Load (Prefix + "Map/MapOverlay");
		backButton = (Texture)Resources.Load (Prefix + "Buttons/Back");
		fuelFrame[0] = (Texture) Resources.Load (Prefix + "Cockpits/FuelFrameNew");
		fuelFrame [1] = fuelFrame[0];
		fuelFrame [2] = fuelFrame[0];
		
		packsLeft = (Texture) Resources.Load (Prefix + "packsLeft/packsLeft_Normal");
		packsLeftRed = (Texture) Resources.Load (Prefix + "packsLeft/packsLeft_Low");

		fuelLevel = (Texture) Resources.Load (Prefix + "FuelLevel/FuelLevel_Normal");
		fuelLevelRed = (Texture) Resources.Load (Prefix + "FuelLevel/FuelLevel_Low");

		encounterBGs [0] = (Texture) Resources.Load (Prefix + "Encounters/Pirates");
		encounterSuccessBGs [0] = (Texture) Resources.Load (Prefix + "Encounters/PiratesLose");
		encounterFleeBGs [0] = (Texture) Resources.Load (Prefix + "Encounters/PiratesFlee");

		encounterBGs [1] = (Texture) Resources.Load (Prefix + "Encounters/SpaceMonster1");
		encounterSuccessBGs [1] = (Texture) Resources.Load (Prefix + "Encounters/SpaceMonsterDead1");
		encounterFleeBGs [1] = (Texture) Resources.Load (Prefix + "Encounters/SpaceMonster1Flee");

		encounterBGs [2] = (Texture) Resources.Load (Prefix + "Encounters/SpaceMonster2");
		encounterSuccessBGs [2] = (Texture) Resources.Load (Prefix + "Encounters/SpaceMonsterDead2");
		encounterFleeBGs [2] = (Texture) Resources.Load (Prefix + "Encounters/SpaceMonster2Flee");

		encounterBGs [3] = (Texture) Resources.Load (Prefix + "Encounters/RivalShipper");
		encounterSuccessBGs [3] = (Texture) Resources.Load (Prefix + "Encounters/RivalShipperDead");
		encounterFleeBGs [3] = (Texture) Resources.Load (Prefix + "Encounters/RivalShipperFlee");

		sliderActiveTexure = (Texture) Resources.Load (Prefix + "Slider/Slider_Active_Crooped");

		planetoidBGs[0] = (Texture) Resources.Load (Prefix + "Encounters/FoundElectroids");
		planetoidBGs[1] = (Texture) Resources.Load (Prefix + "Encounters/FoundWonderflonium");
		planetoidBGs[2] = (Texture) Resources.Load (Prefix + "Encounters/FoundCorbomite");

		screenMenuBGs [12] = planetoidBGs[1];
		screenMenuBGs [13] = planetoidBGs[0];

		EncounterTitles[0] = (Texture) Resources.Load (Prefix + "EncounterTitles/MonsterPirateWarning");
		EncounterTitles[1] = (Texture) Resources.Load (Prefix + "EncounterTitles/MonsterPirateWeWon");
		EncounterTitles[2] = (Texture) Resources.Load (Prefix + "EncounterTitles/MonsterPirateYouLose");
		EncounterTitles[3] = (Texture) Resources.Load (Prefix + "EncounterTitles/MonsterPirateGotAway");
		EncounterTitles[4] = (Texture) Resources.Load (Prefix + "EncounterTitles/PiratesDidn'tGetAway");
		EncounterTitles[5] = (Texture) Resources.Load (Prefix + "EncounterTitles/MonsterDidn'tGetAway");
		EncounterTitles[6] = (Texture) Resources.Load (Prefix + "EncounterTitles/PiratesBribe");
		EncounterTitles[7] = (Texture) Resources.Load (Prefix + "EncounterTitles/MonsterSacrifice");

		AsteriodsLayover = (Texture) Resources.Load (Prefix + "Encounters/ClosedPort");

		screenMenuBGs[18] = (Texture) Resources.Load (Prefix + "Escort/Escort");
		screenMenuBGs[19] = screenMenuBGs[18];
		screenMenuBGs[20] = screenMenuBGs[18];
		screenMenuBGs[21] = screenMenuBGs[18];

		// event in space with nothing to recover - screen 13
		eventBGs [1] = (Texture) Resources.Load (Prefix + "Encounters/Wormhole2");
		
		// screen 14 - asteroids with nothing to recover
		eventBGs [2] = (Texture) Resources.Load (Prefix + "Encounters/Astoids");
		
		// screen 15 - the space debris background - no loot 
		eventBGs [3] = (Texture) Resources.Load (Prefix + "Encounters/SpaceDebris");
		
		// screen 16 - mismanaged asteroids
		eventBGs [4] = eventBGs [2];

		// screen 17 - a working event
		eventBGs [5] = (Texture) Resources.Load (Prefix + "Encounters/Wormhole1");
		
		// screen 18 - a not working event
		eventBGs [6] = (Texture) Resources.Load (Prefix + "Encounters/Wormhole3");

		// screen 19 - a broken down model
		eventBGs [7] = homeBGBBlurred;

		// Fallback
		screenMenuBGs[1] = eventBGs [4];

        monsterSacrificeBG = (Texture)Resources.Load(Prefix + "Encounters/MonsterSacrificeBG");

		screenMenuBGs[15] = (Texture) Resources.Load (Prefix + "TheEnd");
		GameLost = (Texture) Resources.Load (Prefix + "GameOver");
		
		homeSprite = (Texture)Resources.Load (Prefix + "map/Base");
		homeSpriteFocus = (Texture)Resources.Load (Prefix + "map/Base_Focus");
		// Default planet textures use numbers 1 to 3, one for each index. In HD mode
		// RandomizePlanets then overwrites them, so it has to run after this loop.
		for (int i = 0; i < 3; i++) {
			int conv = 1 + i;
			planetSprites[i] = (Texture)Resources.Load (Prefix + "map/Planet" + conv);
			planetFocus[i] = (Texture)Resources.Load (Prefix + "map/Planet"+conv + "_Focus");
			planetGO[i] = (Texture)Resources.Load (Prefix + "map/Planet" + conv + "_Gray");
			planetBGs [i] = (Texture)Resources.Load (Prefix + "Colonies/Colony" + conv);
		}
		// If the Devices are such that we opted into HD graphics we need to Randomize the Sprites
		if (HD.isHD())
			RandomizePlanets(Prefix);
	}
	/// <summary>
	/// Planet 0 gets a random x between 0.15 and 0.25, planet 1 is fixed at 0.31, and planet 2 gets
	/// a random y between 0.15 and 0.35. Each ship marker copies that coordinate, and ship 2 sits
	/// 0.04 lower than its planet.
	/// </summary>
	void RandomizePlanetPos()
	{
		planetPos [0].x = Random.Range (0.15f, 0.25f);
		shipPositions [0].x = planetPos [0].x;
		planetPos [1].x = 0.31f;
		shipPositions [1].x = planetPos [1].x;
		planetPos [2].y = Random.Range (0.15f, 0.35f);
		shipPositions [2].y = planetPos [2].y + .04f;
	}
	/// <summary>
	/// The integer Random.Range excludes its upper bound, so map sprites are drawn from 1 to 10 and
	/// colonies from 1 to 8. Each Hashtable acts as a set: a repeated number is drawn again, so the
	/// three choices are always distinct. For example, draws of 7, 2, 7, 4 keep 7, 2, 4. The loops
	/// end because three is fewer than either pool.
	/// </summary>
	void RandomizePlanets(string Prefix)
	{
		//Planet List
		Hashtable SelectedList = new Hashtable();
		for (int i = 0; i < 3; i++) {
			int conv = Random.Range(1, 11);
			while(SelectedList.ContainsKey(conv)){
				conv = Random.Range(1, 11);
			}
			
			SelectedList.Add(conv,"");
			planetSprites[i] = (Texture)Resources.Load (Prefix + "map/Planet" + conv);
			planetFocus[i] = (Texture)Resources.Load (Prefix + "map/Planet"+conv + "_Focus");
			// Gray sprites exist only for numbers 1 and 2 here; any number above 2 uses
			// Planet1_Gray.
			planetGO[i] = (Texture)Resources.Load (Prefix + "map/Planet" + (conv > 2 ? 1 : conv) + "_Gray");
		}
		// 1-8
		SelectedList = new Hashtable();
		for (int i = 0; i < 3; i++) {
			int conv = Random.Range(1, 9);
			while(SelectedList.ContainsKey(conv)){
				conv = Random.Range(1, 9);
			}
			SelectedList.Add(conv,"");
			planetBGs [i] = (Texture)Resources.Load (Prefix + "Colonies/Colony" + conv);
		}
	}


	/// <summary>
	/// musicOff is read before the menu music starts, so a saved mute takes effect at once. Hints
	/// show while NotFirstTimePlaying is still 0 or absent. HD.Init and GameStateCS.InitGame, with
	/// ship1, run before LoadResources. The popup rectangle is set from its initial value.
	/// </summary>
	void Start () {
		Debug.Log ("Start!");
		musicOff = PlayerPrefs.GetInt("MusicOff", 0);
		Debug.Log ("Music Off " + musicOff);
		PlayMusic (MusicMenu);
		hints = PlayerPrefs.GetInt ("NotFirstTimePlaying", 0) == 0;
			
		HD.Init ();
		Debug.Log ("called HD .Init()");
		Debug.Log ("calling GameStateCS.Init()");		
		GameStateCS.InitGame(GameStateCS.PlayerShipType.ship1);
		totalTimePlayed = PlayerPrefs.GetInt ("TotalTimePlayed", 0);
		Debug.Log ("called GameStateCS.Init()");
		LoadResources ();
		PlatformDependent.ListStore ();
		PopUpwindowRect = PopUpwindowInitialRect();
		
		// Sets The Debug Variable 
		if (Application.isEditor)
			debugGame = true;
	}
	
	/// <summary>
	/// Hint identifiers shown to players on their first runs, as controlled by the hints flag set
	/// in Start.
	/// </summary>
	enum HintType {
		noHint,
		welcome,
		pressMapOrTravel,
		mapHint,
		Map1, Map2, Map3, Map4, Map5,
		BeforeTravel1, BeforeTravel2,
		Drones,
		Event1,
		News1, News2, News3, News4,
		Encounter1, Encounter2, Encounter3, Encounter4, Encounter5,
		Monster1, Pirate1,
		Lose,
		SoldOut1, SoldOut2,
		LowFuel,
		HangarFuel,
		Bank1, Bank2, Bank3, Bank4, Bank5, Broke,
		Damage,
		HangarRepair1, HangarRepair2,
		Shop1, Shop2, Shop3,
		FullCargo, FullCargo2,
		Shipselect1, Shipselect2, Shipselect3, Shipselect4, Shipselect5,
        Colony1, Colony2, Colony3,
        shopNoCredits1
	};
				
			
	enum HangarButton {
		none, repair, refuel
	};
	
	enum RenderInfoType {
		noInfo,
		shipInfo,
		MarketInfo,
		last
	};
	
	enum RenderInfoChanges {
		noInfoChange,
		newsChange,
		encounterChange,
		last
	};
	enum EncounterStage {
		start, fight, flee, payUp, sacrifice
	};
	
	/// <summary>
	/// Public, unlike the other nested enums, so code outside GuiCS can refer to it.
	/// </summary>
	public enum PurchaseStatus {
		noPurchase, purchasePending, puchaseFailed
	};
	
    void Update()
    {
    }

    /// <summary>
    /// Saves, then adds this session's Time.time (seconds since startup) to the stored total. For
    /// example, 3600 stored plus 120.7 gives 3720, since the cast truncates. Session and total
    /// times are also sent through PlatformDependent.
    /// </summary>
    void OnApplicationQuit()
	{
		Debug.Log ("Called OnApplicationQuit()");
		SaveGame ();
		PlayerPrefs.SetInt ("TotalTimePlayed", (int)(totalTimePlayed + Time.time));
		PlatformDependent.SubmitSessionTime ((int)(lastTime + Time.time));
		PlatformDependent.SubmitTime ((int)(totalTimePlayed + Time.time));
	}
	

	/// <summary>
	/// Draws the same text as two separate layout labels: first in the given style, then in custom
	/// style 1.
	/// </summary>
	void ContourLabel(string intext, GUIStyle inStyle) {
		GUILayout.Label(intext, inStyle);
		GUILayout.Label(intext, GUI.skin.customStyles[1]);
	}

}
