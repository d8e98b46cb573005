/*
 * Draws the in-flight and post-flight screens of an immediate-mode GUI: ship stat panels, random
 * travel events, enemy encounters and their results, arrival text and the daily news and refuel
 * screen. The Render methods run every frame, and button presses change screenName, encounterStage
 * and game state, so the next frame draws a different screen. An encounter starts in
 * RenderGameEvent, which sets the stage to start. It then moves through RenderEncounter's choice
 * buttons to RenderEncounterOutcome, whose Continue button calls PerformTravel to go to the
 * arrived screen or the map. Tilt-driven backgrounds share one smoothed currentBGPos that
 * getAcceleratedPos updates across frames.
 */
using UnityEngine;

public partial class GuiCS : MonoBehaviour
{
	/// <summary>
	/// Labels go in the right info panel and values in the inventory rect as two separate vertical
	/// columns, so rows line up only because both columns draw speed, fire power, armor and
	/// optional cargo in the same order; a new row must be added to both at the same position.
	/// </summary>
	void RenderShipInfoNoArmor(bool cargo){
		
		GUILayout.BeginArea(InfoPanelRight());
		
		GUILayout.BeginVertical();
		GUILayout.Label(L("/INFO_SPEED/Ship Speed"), "ShipInfoLabelLeft");
		GUILayout.Label(L("/INFO_POWER/Fire Power"), "ShipInfoLabelLeft");
		GUILayout.Label(L("/INFO_ARMOR/Armor"), "ShipInfoLabelLeft");
		
		if(cargo){GUILayout.Label(L("/INFO_CARGO/Cargo"), "ShipInfoLabelLeft");}
		GUILayout.EndVertical();
		
		GUILayout.EndArea();
		
		GUILayout.BeginArea(ShipInfoInventoryRect());
		
		GUILayout.BeginVertical();
		
		RenderSpeedStr(true);
		
		RenderFirePowerStr(true);
		
		RenderArmorStr(string.Empty, true);
		
		if(cargo){
			RenderCargoStr(true);
		}
		
		GUILayout.EndVertical();
		
		GUILayout.EndArea();

	}
	
	/// <summary>
	/// Builds a color-tagged string of label, base armor and a green bonus that appears only when
	/// the armor modifier is positive; zero or negative modifiers leave an empty green span.
	/// Example: label "Armor: ", armor 5, mod 2 gives "Armor: 5&lt;green&gt; +2&lt;/green&gt;".
	/// left picks the left-aligned styles 83-85, otherwise the centered styles 45-47.
	/// </summary>
	void RenderArmorStr(string label, bool left){
		string modStr = "<green> </green>";
		int mod = GameStateCS.playerShip.affectedShipValues.affectedShipArmor;
		if(mod > 0)
		{
			modStr = "<green> +" + mod + "</green>";
		}
		
		if(left)
		{
			multiColoredLabelLayout(label + GameStateCS.playerShip.shipArmor + modStr, GUI.skin.customStyles[85], GUI.skin.customStyles[83], GUI.skin.customStyles[84]);
		}
		else
		{
			multiColoredLabelLayoutCentered(label + GameStateCS.playerShip.shipArmor + modStr, GUI.skin.customStyles[47], GUI.skin.customStyles[45], GUI.skin.customStyles[46]);
		}
	}
	
	/// <summary>
	/// Same pattern as the armor string, using shipSize and its size modifier and no label; size 20
	/// with mod 5 gives "20&lt;green&gt; +5&lt;/green&gt;".
	/// </summary>
	void RenderCargoStr(bool left){
		string modStr = "<green> </green>";
		int mod = GameStateCS.playerShip.affectedShipValues.affectedShipSize;
		if(mod > 0)
		{
			modStr = "<green> +" + mod + "</green>";
		}

		if(left)
		{
			multiColoredLabelLayout(string.Empty + GameStateCS.playerShip.shipSize + modStr, GUI.skin.customStyles[85], GUI.skin.customStyles[83], GUI.skin.customStyles[84]);
		}
		else
		{
			multiColoredLabelLayoutCentered(string.Empty + GameStateCS.playerShip.shipSize + modStr, GUI.skin.customStyles[47], GUI.skin.customStyles[45], GUI.skin.customStyles[46]);
		}
	}
	
	/// <summary>
	/// Two independent green bonuses follow the base strength: the strength modifier, then the
	/// escort count. Example: strength 10, mod 0, escorts 2 gives
	/// "10&lt;green&gt;&lt;/green&gt;&lt;green&gt; +2&lt;/green&gt;".
	/// </summary>
	void RenderFirePowerStr(bool left){
		string modStr = "<green></green>";
		string escortStr = "<green> </green>";
		if(GameStateCS.escorts > 0){
			escortStr = "<green> +" + GameStateCS.escorts + "</green>";
		}
		int mod = GameStateCS.playerShip.affectedShipValues.affectedShipStrength;
		if(mod > 0)
		{
			modStr = "<green> +" + mod + "</green>";
		}
		
		if(left)
		{
			multiColoredLabelLayout(string.Empty + GameStateCS.playerShip.shipStrength + modStr + escortStr, GUI.skin.customStyles[85], GUI.skin.customStyles[83], GUI.skin.customStyles[84]);
		}
		else
		{
			multiColoredLabelLayoutCentered(string.Empty + GameStateCS.playerShip.shipStrength + modStr + escortStr, GUI.skin.customStyles[47], GUI.skin.customStyles[45], GUI.skin.customStyles[46]);
		}
	}
	
	/// <summary>
	/// The cargo penalty from GetSpeedAddition is shown as a red minus after the base speed rather
	/// than subtracted from it. modStr is appended to, so a positive modifier follows the empty
	/// green span. Example: speed 8, penalty 2, mod 3 gives "8&lt;red&gt;
	/// -2&lt;/red&gt;&lt;green&gt; &lt;/green&gt;&lt;green&gt; +3&lt;/green&gt;".
	/// </summary>
	void RenderSpeedStr(bool left){
		string cargoPenaltyStr = "<red></red>";
		string modStr = "<green> </green>";
		int cargoPenalty = GameStateCS.playerShip.GetSpeedAddition();
		if(cargoPenalty > 0)
		{
			cargoPenaltyStr = "<red> -" + cargoPenalty + "</red>";
		}
		
		int mod = GameStateCS.playerShip.affectedShipValues.affectedShipSpeed;
		if(mod > 0)
		{
			modStr += "<green> +" + mod + "</green>";
		}
		
		if(left)
		{
			multiColoredLabelLayout(string.Empty + GameStateCS.playerShip.shipSpeed + cargoPenaltyStr + modStr, GUI.skin.customStyles[85], GUI.skin.customStyles[83], GUI.skin.customStyles[84]);
		}
		else
		{
			multiColoredLabelLayoutCentered(string.Empty + GameStateCS.playerShip.shipSpeed + cargoPenaltyStr + modStr, GUI.skin.customStyles[47], GUI.skin.customStyles[45], GUI.skin.customStyles[46]);
		}
	}
	
	/// <summary>
	/// Centered variant used on the encounter choice screen: speed and fire power sit under their
	/// labels in the right panel, and armor is drawn with an inline label in its own rect near the
	/// bottom right.
	/// </summary>
	void RenderShipInfo(){
		GUILayout.BeginArea(InfoPanelRight());
		
		GUILayout.BeginVertical();
		GUILayout.Label(L("/INFO_SPEED/Ship Speed"), "ShipInfoLabel");
		RenderSpeedStr(false);
		
		GUILayout.Label(L("/INFO_POWER/Fire Power"), "ShipInfoLabel");
		RenderFirePowerStr(false);
		
		GUILayout.EndVertical();
		
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect(Screen.width*0.81f,Screen.height*0.87f,Screen.width*0.17f,Screen.height*0.078f));
		
		RenderArmorStr(L("/ARMOR/Armor: "), false);
		
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// vibrateOnce holds the screen that last vibrated, so this method, called every frame while a
	/// loss is shown, vibrates only on the first frame for that screen. ResetVibrate sets it back
	/// to startScreen so a later screen can vibrate again.
	/// </summary>
	void VibrateOnce()
	{
		if(vibrateOnce == screenName){ return; }
		PlatformDependent.Vibrate();
		vibrateOnce = screenName;
	}
	void ResetVibrate()
	{
		vibrateOnce = ScreenName.startScreen;
	}

	/// <summary>
	/// The title texture is chosen by stage and result: a fight gives 1 for a win and 2 for a loss;
	/// a flee gives 3 on success, otherwise 4 against pirates and 5 for other enemies; pay up gives
	/// 6 and sacrifice 7. Any other stage keeps 0. A lost fight or failed flee triggers one
	/// vibration. The hints are re-enabled on every frame this screen is drawn.
	/// </summary>
	void RenderEncounterOutcome()
	{
		GameStateCS.GameEventEnemy encounter = (GameStateCS.GameEventEnemy)GameStateCS.travelEvent;
		RenderEncounterOverBG(encounter.enemyType, encounter.outcome);
		RenderHUDEncounter();
		RenderTimeLocattion(string.Empty);
		renderMapUnavailableButton();
		RenderTravelFuel();
		GameStateCS.GameEventEnemy.Outcome outcome = encounter.outcome;

		
		Texture TitleTex = EncounterTitles[0];
		
		switch(encounterStage)
		{
		case EncounterStage.fight:
			TitleTex = encounter.outcome.won ? EncounterTitles[1] : EncounterTitles[2];
			if(!encounter.outcome.won){ VibrateOnce(); }
			break;
		case EncounterStage.flee:
			if(encounter.outcome.won){
				TitleTex = EncounterTitles[3];
			}
			else{
				if(encounter.enemyType == GameStateCS.GameEventEnemy.EnemyType.Pirate)
				{
					TitleTex = EncounterTitles[4];
				}
				else
				{
					TitleTex = EncounterTitles[5];
				}
				VibrateOnce();
			}
			break;
		case EncounterStage.payUp:
			TitleTex = EncounterTitles[6];
			break;
		case EncounterStage.sacrifice:
			TitleTex = EncounterTitles[7];
			break;
		}
		
		GUI.DrawTexture(EncounterTitleArea(), TitleTex);
		// The outcome text goes on the left and the loot or loss text on the right; an empty loot
		// text lets the left panel take the full width.
		RenderLootLose(encounter.OutcomeText(outcome), encounter.OutcomeLootLose(outcome));
		RenderCash(RenderInfoChanges.encounterChange, encounter.getAffectedValues());
		RenderHudSeperator(HudSeperatorEventNoLoot);
		
		if(ActionButton(L("/CONTINUE/Continue")))
		{
			PerformTravel();
		}
		if(!encounter.outcome.won){
				EnableHint(HintType.Lose);
		}
		if(encounter.enemyType == GameStateCS.GameEventEnemy.EnemyType.Pirate)
		{
			EnableHint(HintType.Pirate1);
		}
		else
		{
			EnableHint(HintType.Monster1);
		}
	}
	
	/// <summary>
	/// shipPositions stores per-location fractions of the screen, so the pixel position scales with
	/// resolution; (0.5, 0.25) on a 1024x768 screen gives (512, 192, 0).
	/// </summary>
	Vector3 setPosVect(int planet){
		Vector3 vect = new Vector3(0, 0, 0);
		vect.x = Screen.width*shipPositions[planet].x;
		vect.y = Screen.height*shipPositions[planet].y;
		return vect;
	}
	
	/// <summary>
	/// FuelAfterTravel and both ship positions are taken from the current location before
	/// GameStateCS.startTravel is given the destination. startTravelTime records the start of the
	/// travel animation. eventOccrance is a random fraction between 0.4 and 0.7.
	/// </summary>
	void startTravel(){
		FuelAfterTravel = GameStateCS.timeLeftAfterTravel(destination);

		shipPos = setPosVect(GameStateCS.currentLocation);
		startPos = shipPos;
		DestPos = setPosVect(destination);
		
		eventOccrance = Random.Range(0.4f, 0.7f);
		
		GameStateCS.startTravel(destination);
		screenName = ScreenName.travel;
		startTravelTime = Time.time;
		
		displayAdInfoPane();
	}
	
	/// <summary>
	/// Only the free app shows the ad; the pane's rect is truncated to ints and passed in x, y,
	/// height, width order.
	/// </summary>
	void displayAdInfoPane()
	{
		if(HD.isFreeApp()){
			Rect infoPane = InfoPanelLeftAndMiddle();
			PlatformDependent.ShowAdmob((int)infoPane.x, (int)infoPane.y, (int)infoPane.height, (int)infoPane.width);
		}
	}
	
	/// <summary>
	/// Health below zero (not zero itself) ends the game without travelling. Otherwise the arrived
	/// screen is reached only when travelTo returns true and the current travel event reports
	/// success; every other result returns to the map.
	/// </summary>
	void PerformTravel(){
		if(GameStateCS.playerShip.shipHealth < 0){
			screenName = ScreenName.gameOver;
		}
		else{
			bool isEncounter = GameStateCS.travelTo();
			if(isEncounter && GameStateCS.travelEvent.TravelSuccess()){
				PlayMusic(MusicMenu);
				displayAdInfoPane();
				screenName = ScreenName.arrived;
			}
			else{
				screenName = ScreenName.map;
			}
		}
	}
	
	
	/// <summary>
	/// An empty right text widens the left panel to the full info area and skips the right panel;
	/// the check is against string.Empty, so a null right text does not count as empty.
	/// </summary>
	void RenderLootLose(string leftText, string rightText)
	{
		Rect LeftInfo = InfoPanelLeftAndMiddle();
		if(rightText == string.Empty){ LeftInfo = InfoPanelFull(); }
		GUILayout.BeginArea(LeftInfo);
		multiColoredLabelLayout(leftText,  GUI.skin.customStyles[48], GUI.skin.customStyles[49], GUI.skin.customStyles[50]);
		GUILayout.EndArea();
		
		if(rightText == string.Empty){ return; }
		GUILayout.BeginArea(InfoPanelRightBig());
		multiColoredLabelLayout(rightText, GUI.skin.customStyles[48], GUI.skin.customStyles[49], GUI.skin.customStyles[50]);
		GUILayout.EndArea();
	}
	
	Rect EncounterTitleArea()
	{
		return new Rect(Screen.width*0.2625f, Screen.height*0.04375f, Screen.width*0.533333f, Screen.height*0.8f);
	}
	/// <summary>
	/// Non-enemy events are logged and ignored. Once a choice button has set encounterStage away
	/// from start, every later frame delegates to the outcome view. Each choice resolves the
	/// encounter on the event object, sets the stage and saves before the result is drawn. Pirates
	/// and competitors offer Pay Up as the third choice, and all other enemies offer Sacrifice.
	/// </summary>
	void RenderEncounter()
	{		
		if(GameStateCS.travelEvent.eventType != GameStateCS.GameEventType.enemy){
			Debug.Log("Not a encounter event!");
			return;
		}
		if(encounterStage != EncounterStage.start)
		{
			RenderEncounterOutcome();
			return;
		}
		
		GameStateCS.GameEventEnemy encounter = (GameStateCS.GameEventEnemy)GameStateCS.travelEvent;

		RenderEncounterBG(encounter.enemyType);
		RenderHUDEncounter();
		RenderTimeLocattion(string.Empty);
		renderMapUnavailableButton();
		RenderTravelFuel();
		
		RenderHudSeperator(HudSeperatorEncounter);


		GUI.DrawTexture(EncounterTitleArea(), EncounterTitles[0]);
		RenderShipInfo();
		
		GUILayout.BeginArea(InfoPanelMiddle());
		GUILayout.BeginVertical();
		
		GUILayout.Label(encounter.EnemyName(), "ShipInfoLabelEnemyName");
		multiColoredLabelLayoutCentered(encounter.Difficulty(), GUI.skin.customStyles[47], GUI.skin.customStyles[45], GUI.skin.customStyles[46]);
		
		GUILayout.EndVertical();
		GUILayout.EndArea();
		
		GUILayout.BeginArea(InfoPanelLeft());
		GUILayout.BeginVertical();
		
		GUILayout.Label(L("/ENCOUNTER_ENEMY_SPEED/Enemy Speed"), "ShipInfoLabel");
		GUILayout.Label(string.Empty + encounter.enemySpeed, "ShipInfoLabel");
		
		GUILayout.Label(L("/ENCOUNTER_ENEMY_POWER/Enemy Power"), "ShipInfoLabel");
		GUILayout.Label(string.Empty + encounter.enemyStrength, "ShipInfoLabel");
		
		GUILayout.EndVertical();
		GUILayout.EndArea();
		
		columnsInScreen = 3;
		rowsInScreen = 1;
		
		ActionLabel(L("/WHAT_DO_WE_DO/What do we do, Sir?"));
		
		
		GUILayout.BeginArea(GetBuysellButtonArea());
		GUILayout.BeginHorizontal();
			if(MenuButtonLayout(L("/FIGHT/Fight"), fightButtonWidth(), fightButtonHeight()))
			{
				encounter.Fight();
				encounterStage = EncounterStage.fight;
				// Saving right after the choice stores the resolved outcome before the result
				// screen shows it.
				SaveGame();
				playRandomButtonSound();
			}
			if(MenuButtonLayout(L("/FLEE/Flee"), fightButtonWidth(), fightButtonHeight()))
			{
				encounter.Flee();
				encounterStage = EncounterStage.flee;
				SaveGame();
				playRandomButtonSound();
			}
			if(encounter.enemyType == GameStateCS.GameEventEnemy.EnemyType.Pirate || encounter.enemyType == GameStateCS.GameEventEnemy.EnemyType.Competitor)
			{
				if(MenuButtonLayout(L("/PAY_UP/Pay Up"), fightButtonWidth(), fightButtonHeight()))
				{
					encounter.PayUp();
					encounterStage = EncounterStage.payUp;
					SaveGame();
					playRandomButtonSound();
				}
			}
			else
			{
				if(MenuButtonLayout(L("/SACRIFICE/Sacrifice"), fightButtonWidth(), fightButtonHeight()))
				{
					encounter.Sacrifice();
					encounterStage = EncounterStage.sacrifice;
					SaveGame();
					playRandomButtonSound();
				}
			}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		
		EnableHint(HintType.Encounter1);
		EnableHint(HintType.Encounter2);
		EnableHint(HintType.Encounter3);
	}

	/// <summary>
	/// A third of the button area's width, so the three choice buttons fill the row; the height
	/// matches the whole area.
	/// </summary>
	GUILayoutOption fightButtonWidth()
	{
		return GUILayout.Width(GetBuysellButtonArea().width/3);
	}
	GUILayoutOption fightButtonHeight()
	{
		return GUILayout.Height(GetBuysellButtonArea().height);
	}
	
	/// <summary>
	/// Largest tilt offset sideways: a third of the screen width, e.g. 320 px on a 960 px screen.
	/// </summary>
	int maxMoveX()
	{	return (int)(Screen.width*0.33333f);	}
	/// <summary>
	/// Largest tilt offset vertically: an eighth of the screen height, e.g. 80 px on 640 px.
	/// </summary>
	int maxMoveY()
	{	return (int)(Screen.height*0.125f);	}
	
	/// <summary>
	/// Sideways tilt (acceleration y) maps to a horizontal offset, and forward tilt (acceleration
	/// x, doubled plus the bias Ydif) maps to a vertical offset, each clamped to plus or minus its
	/// maximum. With a height of 640 and x of 0, moveY is 0.6*80 = 48. The lerp with deltaTime*3
	/// moves the shared currentBGPos part of the way each frame, which smooths jitter.
	/// </summary>
	void getAcceleratedPos()
	{
		float tiltAroundZ = PlatformDependent.GetAcceleration().y;
		float moveX = Mathf.Min(tiltAroundZ*maxMoveX(),maxMoveX() );
		moveX = Mathf.Max(moveX, -1*maxMoveX() );
		
		float Ydif = 0.6f;
		if(HD.isHDTextures3x4() || PlatformDependent.kongregate){ Ydif = -1.5f; }
		float tiltAroundX = PlatformDependent.GetAcceleration().x;
		float moveY = Mathf.Min((tiltAroundX*2+Ydif)*maxMoveY(),maxMoveY() );
		moveY = Mathf.Max(moveY, -1*maxMoveY() );
		
		Vector3 endPos = new Vector3(moveX,moveY,0);

		currentBGPos = Vector3.Lerp(currentBGPos, endPos, Time.deltaTime*3);
	}
	
	/// <summary>
	/// Pizza builds draw a fixed image. Otherwise the image covers the screen plus twice the tilt
	/// margins, scaled by 0.75, and is offset by 0.375 of the horizontal and 0.75 of the vertical
	/// position minus its margin. Example: a width of 960 gives maxMoveX 320, a rect width of
	/// 0.75*1600 = 1200 and, at rest, x = -120.
	/// </summary>
	void RenderAcceleratedBG(Texture tex){
		if(HD.isPizza()){
			GUI.DrawTexture(new Rect(0, 0, Screen.width*1.0f, Screen.height*1.3333f), tex);
		}
		else{
			getAcceleratedPos();

			Rect rectBG = new Rect((float)(0.75*0.5*(currentBGPos.x-maxMoveX())), (float)(0.75*0.5*2*(currentBGPos.y-maxMoveY())),
				(float)(0.75*(Screen.width+maxMoveX()*2)), (float)(0.75*(Screen.height+maxMoveY()*2)));
			
			GUI.DrawTexture(rectBG, tex);
		}
	}
	/// <summary>
	/// Unscaled variant: the image is the screen plus a margin on each side, placed at the position
	/// minus the margin. At the clamp limits plus or minus maxMoveX its left edge is 0 or its right
	/// edge is the screen width, so the screen stays covered.
	/// </summary>
	void RenderAcceleratedBGFS(Texture tex){
		if(HD.isPizza()){
			GUI.DrawTexture(new Rect(0, 0, Screen.width*1.0f, Screen.height*1.3333f), tex);
		}
		else{
			getAcceleratedPos();

			GUI.DrawTexture(new Rect(currentBGPos.x-maxMoveX(), currentBGPos.y-maxMoveY(),
				(Screen.width+maxMoveX()*2), (Screen.height+maxMoveY()*2)), tex);
		}
	}
	
	/// <summary>
	/// Logs the event type on every frame. Planetoids pick a background by found commodity,
	/// asteroids draw the origin planet with an overlay, and other events index eventBGs by their
	/// enum value, so that array's order must follow GameEventType.
	/// </summary>
	void RenderEventBG(){
		Debug.Log("event " + (int)GameStateCS.travelEvent.eventType);
		if(GameStateCS.travelEvent.eventType == GameStateCS.GameEventType.planetoid){
			int commPlanetoid = ((GameStateCS.GameEventPlanetoid)GameStateCS.travelEvent).commodityFound;
			RenderAcceleratedBG(planetoidBGs[commPlanetoid]);
		}
		else if(GameStateCS.travelEvent.eventType == GameStateCS.GameEventType.asteroids){
			int origPlanet = ((GameStateCS.GameEventAsteroids)GameStateCS.travelEvent).OrigLocation;
			RenderAcceleratedBG(planetBGs[origPlanet]);
			RenderBG(AsteriodsLayover);
		}
		else{
			RenderAcceleratedBG(eventBGs[(int)GameStateCS.travelEvent.eventType]);
		}
	}
	
	/// <summary>
	/// The image is anchored at the top-left and drawn larger than the screen, 1.0 by 1.3333 for
	/// 3x4 HD textures and otherwise 1.0667 by 1.6, so the excess is cut off at the right and
	/// bottom.
	/// </summary>
	void RenderBG(Texture tex)
	{
		if(HD.isHDTextures3x4()){
			GUI.DrawTexture(new Rect(0, 0, Screen.width*1.0f, Screen.height*1.3333f), tex);
		}
		else{
			GUI.DrawTexture(new Rect(0, 0, Screen.width*1.066666f, Screen.height*1.6f), tex);
		}
	}
	
	/// <summary>
	/// screenMenuBGs is indexed by the ScreenName value, so its entries must follow the enum order.
	/// </summary>
	void RenderScreenBG()
	{
		RenderBG(screenMenuBGs[(int)screenName]);
	}
	
	void RenderEncounterBG(GameStateCS.GameEventEnemy.EnemyType inEenemyType)
	{
		RenderAcceleratedBG(encounterBGs[(int)inEenemyType]);
	}
	
	/// <summary>
	/// A won fight shows the success image and a successful flee shows the flee image; every other
	/// case keeps the plain encounter image. Sacrifice adds an overlay on top of the tilted
	/// background.
	/// </summary>
	void RenderEncounterOverBG(GameStateCS.GameEventEnemy.EnemyType inEenemyType, GameStateCS.GameEventEnemy.Outcome inOutcome)
	{
		Texture tex = encounterBGs[(int)inEenemyType];
		switch(encounterStage)
		{
		case EncounterStage.fight:
			tex = inOutcome.won ? encounterSuccessBGs[(int)inEenemyType] : encounterBGs[(int)inEenemyType];
			break;
		case EncounterStage.flee:
			if(inOutcome.won)
			{
				tex = encounterFleeBGs[(int)inEenemyType];
			}
			break;
		}
		
		RenderAcceleratedBG(tex);
		if(encounterStage == EncounterStage.sacrifice){
			RenderBG(monsterSacrificeBG);
		}
	}
	
	/// <summary>
	/// An enemy event switches to the encounter screen, resets the stage to start, plays battle
	/// music and draws the choices this frame. An arrived event calls PerformTravel first, then
	/// draws the arrival text with a tip or trivia line.
	/// </summary>
	void RenderGameEvent(){
		if(GameStateCS.travelEvent.eventType == GameStateCS.GameEventType.enemy){
			screenName = ScreenName.encounter;
			encounterStage = EncounterStage.start;
			PlayMusic(MusicBattle);
			RenderEncounter();
		}
		else if(GameStateCS.travelEvent.eventType == GameStateCS.GameEventType.arrived){
			PerformTravel();
			RenderArrived(GameStateCS.travelEvent.eventText + ArrivedStr());
		}
		else{
			if(GameStateCS.travelEvent.TravelSuccess()){
				RenderGameEventSuccess();
			}else{
				RenderGameEventFailure();
			}
		}
	}
	
	
	/// <summary>
	/// Shares its layout and Continue handling with the success view; the two differ only in the
	/// order some HUD parts are drawn.
	/// </summary>
	void RenderGameEventFailure(){
		RenderEventBG();
		RenderHUDEvent();
		RenderHeadboard();
		RenderTimeLocattion(GameStateCS.travelEvent.eventName);
		renderMapUnavailableButton();
		RenderTravelFuel();
		RenderLootLose(GameStateCS.travelEvent.eventText, GameStateCS.travelEvent.LootLossText);
		RenderCash(RenderInfoChanges.encounterChange, GameStateCS.travelEvent.getAffectedValues());
		RenderHudSeperator(HudSeperatorEventNoLoot);
		if(ActionButton("Continue")){
			PerformTravel();
		}
	}
	
	void RenderGameEventSuccess(){
		RenderEventBG();
		RenderHeadboard();
		RenderHUDEvent();
		RenderTimeLocattion(GameStateCS.travelEvent.eventName);
		RenderTravelFuel();
		renderMapUnavailableButton();
		RenderLootLose(GameStateCS.travelEvent.eventText, GameStateCS.travelEvent.LootLossText);
		RenderCash(RenderInfoChanges.encounterChange, GameStateCS.travelEvent.getAffectedValues());
		RenderHudSeperator(HudSeperatorEventNoLoot);
		if(ActionButton("Continue")){
			PerformTravel();
		}
	}
	
	/// <summary>
	/// The tip changes every 60 units of GameTime and cycles through six entries; GameTime 150
	/// gives 150/60 = 2, then 2 % 6 = 2.
	/// </summary>
	string RandomTip(){
		string returnStr = L("/TIP/Tip: ");
		switch((GameStateCS.GameTime/60)%6){
			case 0: returnStr += L("/HQ_TIP_00/To make the most money, travel to where you can buy in the lowest price and then travel to where you can sell in highest price"); 
				break;
			case 1: returnStr += L("/HQ_TIP_01/The space is full of monster, and if you have low firepower and lots of goods you should consider hiring drones"); 
				break;
			case 2: returnStr += L("/HQ_TIP_02/In your travels you will encounter things in space. Some encounters can be good, some aren't as good, and some can even get you killed."); 
				break;
			case 3: returnStr += L("/HQ_TIP_03/Cargo inventory amount effects your speed. The more you carry, the slower you are."); 
				break;
			case 4: returnStr += L("/HQ_TIP_04/Cargo inventory amount effects your speed. The more you carry, the slower you are."); 
				break;
			case 5: returnStr += L("/HQ_TIP_05/You can loan some money from the bank. Do it when you need to, but be weary - you pay a high interest rate."); 
				break;
		}
		return returnStr;
	}

	/// <summary>
	/// The hangar shows a tip instead of trivia. The trivia numbers come from the location index:
	/// location 2 gives 45+26 = 71 percent and 13+6 = 19 words. The fact cycles through five
	/// entries every 60 units of GameTime, and the bird and flag strings are picked by location
	/// index from three entries each.
	/// </summary>
	string ArrivedStr(){
		if(GameStateCS.currentLocation == (int)Loc.hangar){ return RandomTip(); }
		
		string[] birds = new string[3]{ L("/TRIVIA_BIRD_00/Konkrateeka"), L("/TRIVIA_BIRD_01/Wakachoochoo"), L("/TRIVIA_BIRD_02/Gonzo")};
		string[] colors = new string[3]{ L("/TRIVIA_COLOR_00))/Magenta, Yellow, and Cyan"), L("/TRIVIA_COLOR_01/Orange and Black"), L("/TRIVIA_COLOR_02/Pink, Purple, and Violet")};
		
		string returnStr = L("/TRIVIA_PREFIX/Trivia: Did you know that "); 
		
		int femalePercent = 45+GameStateCS.currentLocation*13;
		
		int rainWords = 13+GameStateCS.currentLocation*3;
		switch((GameStateCS.GameTime/60)%5){
			case 0: returnStr += L("/TRIVIA_00_00/the population of ") 
					+ GameStateCS.GetLocationName()
					+ L("/TRIVIA_00_01/ are ") + femalePercent + L("/TRIVIA_00_02/ % female"); 
				break;
			case 1: returnStr += L("/TRIVIA_01_00/in the native language of ") 
					+ GameStateCS.GetLocationName()
					+ L("/TRIVIA_01_01/ there are ") + rainWords
					+ L("/TRIVIA_01_02/ words for rain"); 
				break;
			case 2: returnStr += L("/TRIVIA_02_00/the most common bird on ") 
					+ GameStateCS.GetLocationName()
					+ L("/TRIVIA_02_01/ is called ")
					+ birds[GameStateCS.currentLocation]; 
				break;
			case 3: returnStr += L("/TRIVIA_03_00/there is a fruit on ") 
					+ GameStateCS.GetLocationName()
					+ L("/TRIVIA_03_01/ that looks like a common apple but is deadly poisonous"); 
				break;
			case 4: returnStr += L("/TRIVIA_04_00/the colors of planet ")
					+GameStateCS.GetLocationName()
					+ L("/TRIVIA_04_01/'s flags are ")
					+ colors[GameStateCS.currentLocation]; 
				break;
		}
		
		return returnStr + "?"; 
	}
	
	
	/// <summary>
	/// In the free app the ad is shown on every frame of this screen and hidden when Continue is
	/// pressed. The hangar location leads to the hangar screen, and any other location leads to
	/// buying and selling.
	/// </summary>
	void RenderArrived(string inText){
		RenderPlanetBG();		RenderHeadboard();
		RenderHUDEvent();
		RenderTimeLocattion();
		renderMapUnavailableButton();
		RenderHudSeperator(HudSeperatorEventNoLoot);
		RenderLootLose(inText, string.Empty);
	
		RenderCash(RenderInfoChanges.noInfoChange, null);
		
		if(HD.isFreeApp()){
			PlatformDependent.ShowAdmob();
		}
		
		if(ActionButton(L("/CONTINUE/Continue"))){
			PlatformDependent.HideAdmob();
			if(GameStateCS.currentLocation == (int)Loc.hangar){
				screenName = ScreenName.hangar; 
			}
			else{
				screenName = ScreenName.buySell;
			}
		}
	}
	
	/// <summary>
	/// A finished game jumps straight to game over. Otherwise the fuel bar fills by deltaTime/10
	/// per frame, about ten seconds from empty to full. An upgrade offer shows its two buttons once
	/// per day only if cash covers price1; the lower cost is named in the message when it does not.
	/// </summary>
	void RenderNews(){
		if(GameStateCS.gameOver){ 
			screenName = ScreenName.gameOver;
			RenderGameOver();
		}
		else
		{
			RenderHangarBG(true);
			
			RenderBG(newsBG);
			RenderHUD();
			RenderTimeLocattion(string.Empty);
			renderMapUnavailableButton();
			if(fueling<1){ fueling += Time.deltaTime/10; }
			RenderFuel(fueling, fuelBar);
			RenderFuelFrame();

			GUILayout.BeginArea(mainNewsBankRect());
			GUILayout.BeginVertical();
			multiColoredLabelLayout(GameStateCS.todaysNews.newsText, GUI.skin.customStyles[27], GUI.skin.customStyles[29], GUI.skin.customStyles[28]);
			
			if(GameStateCS.todaysNews.newsType == GameStateCS.NewsType.upgrade){
				GameStateCS.GameNewsUpgrade upgrade = (GameStateCS.GameNewsUpgrade)GameStateCS.todaysNews;
				if(!upgrade.upgradedToday){
					if(upgrade.price1 > GameStateCS.playerShip.cash){
						GUILayout.Label(L("/CANT_UPGRADE_00/minimal upgrade cost ") + upgrade.price1 + L("/CANT_UPGRADE_01/,\nand you don't have enough Star Bucks."));
					}else{
						GUILayout.BeginHorizontal();
						if(MenuButtonLayout(upgrade.offer1 + " " + L("/FOR/for") + " " + L("/CASH_SIGN/‡") + upgrade.price1)){
							upgrade.upgradeShip(true);
							shipUpgraded = true;
						}
						if(MenuButtonLayout(upgrade.offer2 + " " + L("/FOR/for") + " " + L("/CASH_SIGN/‡") + upgrade.price2)){
							upgrade.upgradeShip(false);
							shipUpgraded = true;
						}
						GUILayout.EndHorizontal();
					}
				}
			}
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			// GameTime 0 is the first day, where Embark leads to buying and selling with no day
			// change. Later days advance the day, reshuffle planet positions and return to the
			// hangar.
			if(GameStateCS.GameTime == 0){
				if(ActionButton(L("/EMBARK/Embark"))){
					screenName = (GameStateCS.GameTime == 0)? ScreenName.buySell : ScreenName.hangar;
				}
			}else{
				if(ActionButton(L("/FINISH_REFUEL/Finish Refueling. Back to Hangar."))){
					// The offer declined is today's, so this is read before NewDay replaces the news.
					if(GameStateCS.todaysNews.newsType == GameStateCS.NewsType.upgrade && !shipUpgraded){
						GameStateCS.achivements.unlockAchivement(Achivements.AchivementType.noUpgrade);
					}
					GameStateCS.NewDay();
					RandomizePlanetPos();
					screenName = ScreenName.hangar;
				}
			}
			
			// The first news item shows no news hints.
			if(GameStateCS.todaysNews.newsType != GameStateCS.NewsType.firstNews){
				EnableHint(HintType.News1);
				EnableHint(HintType.News4);
			}
		}
	}

	/// <summary>
	/// The store rects are fractions of the screen size; on a 1000 px wide screen this one starts
	/// at x 100 and spans 550 px.
	/// </summary>
	Rect inGameStoreRect()
	{
		return new Rect(Screen.width*0.1f, Screen.height*0.865f, Screen.width*0.55f, Screen.height*0.05f);
	}
	
	Rect BuyButtonArea(){
		return new Rect(Screen.width*0.8f, Screen.height*0.86f, Screen.width*0.2f, Screen.height*0.11f);
	}
	
	Rect StoreCreditsArea()
	{
		return new Rect(Screen.width*0.6583333f, Screen.height*0.852f, Screen.width*0.13f, Screen.height*0.11f);
	}
	
	Rect StoreExitButtonRect()
	{
		return new Rect(Screen.width*0.85f, Screen.height*0.016f, Screen.width*0.09583333f, Screen.height*0.09f);
	}
	
}
