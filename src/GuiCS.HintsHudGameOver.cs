/*
 * Drives part of the game's immediate-mode GUI: it shows one-at-a-time tutorial hint pop-ups,
 * draws the HUD backgrounds, menu button and fuel/time panel, and builds the game-over screen with
 * its score breakdown, rank, high score and earned chips. These Render methods run on every GUI
 * pass, so anything they do is repeated each frame. RenderGameOver therefore guards its one-time
 * work (awarding chips, saving stats, submitting to the platform) with the spaceCreditsAdded flag.
 * Screens are switched only by assigning screenName, and the pause flow stores the previous screen
 * in beforePauseScreen. currentHint is shared state that blocks new hints while one is active.
 */
using System;
using UnityEngine;

public partial class GuiCS : MonoBehaviour {
	
	/// <summary>
	/// Only the first request gets through: it is dropped when hints are off, when any hint is
	/// already active (currentHint is not noHint), or when this hint is listed in displayedHT.
	/// Later requests are ignored until currentHint goes back to HintType.noHint.
	/// </summary>
	void EnableHint(HintType inHint) {
		if(!hints) { return; }
		if(currentHint!=HintType.noHint) { return; }
		if(displayedHT.Contains(inHint)) { return; } 
		
		currentHint = inHint;
		
		// The name is prefixed with a comma and space only when it is non-empty, so "Welcome ..."
		// + ", Name" reads naturally. Only the welcome and Shipselect1 texts use it.
		string playerName = PlatformDependent.GetPlayerName();
		
		if(playerName != string.Empty) {
			playerName = ", " + playerName;
		}
		
		switch(currentHint) {
		case HintType.welcome :
			SetUpPopUp(L("/WELCOME/Welcome to Star Shipping Inc.") + playerName);
			break;
		case HintType.pressMapOrTravel:
			SetUpPopUp(L("/HINT_0000/To Travel Press Map or Travel"));
			break;
		case HintType.mapHint:
			SetUpPopUp(L("/HINT_0001/To Travel, choose a star on the map then hit continue"));
			break;
		case HintType.Map1:
			SetUpPopUp(L("/HINT_0002/This is the navigation map, from here you can travel between colonies\nTo choose where you want to go, you should look at the commodity board at the bottom of the screen.\nYou can see there are 3 commodities and their price varies between colonies."));
			break;
		case HintType.Map2:
			SetUpPopUp("");
			break;
		case HintType.Map3:
			SetUpPopUp("");
			break;
		case HintType.Map4:
			SetUpPopUp( L("/HINT_0003/Travel where you can buy in the lowest price and then travel where you can sell in highest price - thus making money") );
			break;
		case HintType.Map5:
			SetUpPopUp( L("/HINT_0004/To travel, simply tap the colony of your choosing and press travel.") );
			break;
		case HintType.BeforeTravel1:
			SetUpPopUp( L("/HINT_0005/Space is full of monsters and pirates. If you have low firepower and lots of goods you should consider hiring drones.\nTo hire drones, simply press the 'Hire drones' button on your left before tapping the travel button." ));
			break;
		case HintType.BeforeTravel2:
			SetUpPopUp("");
			break;
		case HintType.Drones:
			SetUpPopUp( L("/HINT_0006/Use the slider on your right to set the amount of drones you want to hire\nWhen your done tap the button to confirm"));
			break;
		case HintType.Event1:
			SetUpPopUp( L("/HINT_0007/You have encountered something in space\nSome encounters can be good, some aren't as good, and some can even get you killed.")	);
			break;
		case HintType.News1:
			SetUpPopUp( L("/HINT_0008/You are currently refueling\nYou can see the number of fuel packs left decreased when you are done.\nWhen the number of packs reaches 0 and you are our of fuel, the game ends.\nGet more fuel packs by winning fights against pirates and monsters.")	) ;
			break;
		case HintType.News2:
			SetUpPopUp("");
			break;
		case HintType.News3:
			SetUpPopUp("");
			break;
		case HintType.News4:
			SetUpPopUp( L("/HINT_0009/While refueling - Incoming messages are displayed\nSome of these will be good and some will be... less good.")	);
			break;
		case HintType.Encounter1:
			SetUpPopUp( L("/HINT_0010/You are under attack!\nYou have several options at your disposal.\nBefore choosing, look at the bottom of the hud:\nThe 'Difficulty' level will determine your ability to win the battle.")	);
			break;
		case HintType.Encounter2:
			SetUpPopUp(L("/HINT_0011/If you choose to fight, we hope you bought some drones or some weapons at shop, as they increase Fire power and improve your survival chances.\nHowever you can always choose to flee.\n"));
			break;
		case HintType.Encounter3:
			SetUpPopUp( L("/HINT_0012/If you thinking to flee, the faster your ship speed is vs. your enemy's, you stand a better chance at fleeing.\nBut if it catches up to you, You'll pay dearly...") );
			break;
		case HintType.Encounter4:
			SetUpPopUp("");
			break;
		case HintType.Encounter5:
			break;
		case HintType.Monster1:
			SetUpPopUp(L("/HINT_0013/Monsters will leave you alone if you sacrifice a few crew members\nIt is bad luck though, and use it as your last resort.")	);
			break;
		case HintType.Pirate1:
			SetUpPopUp(L("/HINT_0014/Pirates are only after loot.\nIf you think you can't win and can't flee, just surrender, it'll be less painful than losing.")	);
			break;
		case HintType.Lose:
			SetUpPopUp(L("/HINT_0015/You got damaged! Your ship armor is helping to reduce shield damage\nThe higest armor you have, the lesser the damage to your hull")	);
			break;
		case HintType.SoldOut1:
			SetUpPopUp(L("/HINT_0016/Uh-oh. Seems like this planet has ran out of a commodity\nwhen that happens you will see the buy button saying 'Sold Out'. ")	);
			break;
		case HintType.SoldOut2:
			SetUpPopUp(L("/HINT_0017/This will usually mean the prices for that commodity will also be higher in this planet soon, due to supply and demand rules\nCheck out the prices after refueling."));
			break;
		case HintType.LowFuel:
			SetUpPopUp(L("/HINT_0018/Looks like you need to refuel\nTo do so, Go to Star Shipping Inc. "));
			break;
		case HintType.HangarFuel:
			SetUpPopUp(L("/HINT_0019/Your fuel is low. This is your time to refuel\nJust click the button once you're ready."));
			break;
		case HintType.Bank1:
			SetUpPopUp(L("/HINT_0020/This is the bank screen\nYou can withdraw or deposit Star Bucks to your bank account\nPirates and bandits can't steal money from your bank account."));
			break;
		case HintType.Bank2:
			SetUpPopUp(L("/HINT_0021/However you need Star Bucks on you to buy and sell stuff, so you need to consider how much money to carry on you and how much to put in the bank."));
			break;
		case HintType.Bank3:
			SetUpPopUp(L("/HINT_0022/For example, you might get an offer to upgrade your ship, if you don't have Star Bucks on you when that happens, you might not be able to afford it."));
			break;
		case HintType.Bank4:
			SetUpPopUp(L("/HINT_0023/You can borrow money from the bank, with interest\nOther than an interest on the loan itself, the interest raises every time you refuel\n Your debt is subtracted from your final score."));
			break;
		case HintType.Bank5:
			SetUpPopUp(L("/HINT_0024/After selecting an option, use the slider on your right to set the amount\nWhen your done tap the middle button"));
			break;
		case HintType.Broke:
			SetUpPopUp(L("/HINT_0025/Oh no! You are broke! Hurry to the bank in the Star Shipping inc. to borrow some Star Bucks.")	);
			break;
		case HintType.Damage:
			SetUpPopUp(L("/HINT_0026/Your hull was damaged! You can always repair you hull at Star Shipping inc. If your hull get below 0%, the game is over.")	);
			break;
		case HintType.HangarRepair1:
			SetUpPopUp(L("/HINT_0027/You ship needs repair\nDon't forget to repair before leaving Star Shipping Inc."));
			break;
		case HintType.HangarRepair2:
			SetUpPopUp(L("/HINT_0028/Use the slider on your right to set up the amount you want to repair and tap middle button to confirm."));
			break;
		case HintType.Shop1:
			SetUpPopUp(L("/HINT_0029/In Shop you can buy various upgrades to increase your speed, fire power, cargo hold, and armor. "));
			break;
		case HintType.Shop2:
			SetUpPopUp(L("/HINT_0030/These upgrades cost space chips, which you gain by completing a session of the game, or by purchasing."));
			break;
		case HintType.Shop3:
			SetUpPopUp(L("/HINT_0031/You can buy more than one item from the same criteria, for example: 2 cargo items"));
			break;
		case HintType.FullCargo:
			SetUpPopUp(L("/HINT_0032/You ship's cargo size determined how many commodities you can carry. "));
			break;
		case HintType.FullCargo2:
			SetUpPopUp(L("/HINT_0033/Sometimes you'll get a chance to upgrade your cargo\nAlso, you can always go to Shop and upgrade"));
			break;
		case HintType.Shipselect1:
			SetUpPopUp(L("/WELCOME/Welcome to Star Shipping Inc.") + playerName);
			break;
		case HintType.Shipselect2:
			SetUpPopUp( L("/HINT_0034/To begin playing, you need to choose a ship. Each ship has 4 properties\nSpeed, Fire power, Armor, and Cargo.\nYou can also upgrade your ship later, at the shop in the hangar.") );
			break;
		case HintType.Shipselect3:
			SetUpPopUp("");
			break;
		case HintType.Shipselect4:
			SetUpPopUp("");
			break;
		case HintType.Shipselect5:
			SetUpPopUp(L("/HINT_0035/Feel free to choose the Sparrow now and click the Play button to start playing."));
			break;
		case HintType.Colony1:
			// Builds the greeting from two localized pieces with the colony name between them.
			// GameStateCS.currentLocation must index a valid entry of locationNames.
			SetUpPopUp( L("/HINT_0036/Welcome to ") + GameStateCS.locationNames[GameStateCS.currentLocation] + L("/HINT_0037/\nYou can buy and sell commodities here, just choose which one you want to buy or sell.\nYou can see the commodity rates in all the colonies at the bottom of the screen.") );
			break;
		case HintType.Colony2:
			SetUpPopUp("");
			break;
		case HintType.Colony3:
			SetUpPopUp( L("/HINT_0038/After choosing an option, use the slider on your right to set up the amount you want and tap middle button to confirm.") );
			break;
		case HintType.shopNoCredits1:
			// The variant that mentions buying chips in the app store is chosen only when the
			// platform reports in-app purchases as available.
			if( PlatformDependent.isInAppAvailable()) {
				SetUpPopUp( L("/HINT_0039/You do not have enough Space Chips to buy this ship upgrade. Space credits are earned when finishing a game of Star Shipping Inc. But you can also purchase them at the in game app store.\nClick 'Buy Chips' to access the appstore and buy more Space Chips.") );
			} else {
				SetUpPopUp( L("/HINT_0040/You do not have enough Space Chips to buy this ship upgrade. Space credits are earned when finishing a game of Star Shipping Inc. ") );
			}
			break;
		}
	}
	
	private string timeString () {
		// Integer division. GameTime 1440 gives 1440/720 + 1 = 3, so with
		// GameLength 10 the label reads "7". At GameTime 0 it already reads GameLength - 1.
		int time = GameStateCS.GameTime/GameStateCS.dayLength + 1;
		// The subtraction is not clamped, so once the day count passes GameLength the label
		// becomes negative.
		return ( (GameStateCS.GameLength-time) + "" );
	}

	void RenderHangarBG (bool Blurred) {
		// The flag only picks between the plain and the blurred hangar texture. Both go through
		// the accelerated background path.
		RenderAcceleratedBG(Blurred?homeBGBBlurred:homeBG);
	}
	
	void RenderMenuButton () {
		// The button sits in the top-right corner, starting at 85% of the width. A click, or the
		// "Y" or "SYS" input through MyGetButtonDown, opens the pause menu.
		if (GUI.Button(new Rect(Screen.width*0.85f,Screen.height*0.01875f,Screen.width*0.1333333f,Screen.height*0.2f),string.Empty,"MenuButton") || MyGetButtonDown("Y", false) || MyGetButtonDown("SYS", false)) {
			// Remembering the current screen lets the pause menu return to it. The ad banner is
			// hidden while paused.
			beforePauseScreen = screenName;
			screenName = ScreenName.pauseMenu;
			PlatformDependent.HideAdmob();
		}
	}

	void RenderHUD() {
		Texture tex = hud;
		// Locations below Loc.hangar each have their own HUD texture. The hangar and anything
		// after it use the generic hud, so planetHud needs at least (int)Loc.hangar entries.
		if (GameStateCS.currentLocation < (int)Loc.hangar) {
			tex = planetHud[GameStateCS.currentLocation];
		}
		RenderBG(tex);
		RenderMenuButton();
	}
	void RenderHUDEncounter() {
		RenderBG(hudEncounter);
		RenderMenuButton();
	}
	void RenderHUDEvent() {
		RenderBG(hudEvent);
		
		RenderMenuButton();
	}
	void RenderHUDEscort() {
		RenderBG(hudEscort);
		
		RenderMenuButton();
	}
	
	void RenderPlanetBG (){
		// The check is strictly greater than, so the hangar index itself still reaches planetBGs.
		// That array must therefore hold an entry at (int)Loc.hangar.
		if (GameStateCS.currentLocation > (int)Loc.hangar) {return;}
		RenderAcceleratedBG(planetBGs[GameStateCS.currentLocation]);
	}
	
	void RenderMapBG() {
		RenderBG(mapBG);
	}

	/// <summary>
	/// Overload chain: the no-argument form supplies the current location name, the one-argument
	/// form adds timeString(), and the three-argument form does the drawing.
	/// </summary>
	void RenderTimeLocattion () {
		RenderTimeLocattion(GameStateCS.GetLocationName());
	}
	
	void RenderTimeLocattion (string locStr) {
		RenderTimeLocattion(locStr,timeString());
	}
	
	void RenderFuelFrame() {
		// Uses the same location rule as RenderHUD: fuelFrame[0] serves the hangar and later
		// locations.
		Texture tex = fuelFrame[0];
		
		if (GameStateCS.currentLocation < (int)Loc.hangar) {
			tex = fuelFrame[GameStateCS.currentLocation];
		}
		
		// Two layouts: HD.isHDTextures3x4() selects a taller frame placed slightly lower on
		// screen.
		GUI.DrawTexture(HD.isHDTextures3x4() ? new Rect(0,Screen.height*0.138f,Screen.width*0.5f,Screen.height*0.33333334f) : new Rect(0,Screen.height*0.125f,Screen.width*0.53333336f,Screen.height*0.1f),tex);		
	}

	void RenderFuel(float inRatio, Texture inTex) {
		// The full bar length is 20.2% of the screen width, truncated to an int. On a
		// 1000-pixel-wide screen that is 202 px, and a ratio of 0.5 draws 101 px. The ratio is not
		// clamped.
		int fullLength = (int)(Screen.width*0.202f);
		
		float barWidth = fullLength*inRatio;
		
		// At a ratio of 0.2 or below, the red bar texture replaces the passed texture, so a low
		// tank stands out.
		GUI.DrawTexture(HD.isHDTextures3x4() ? new Rect(Screen.width*0.075f,Screen.height*0.138f,barWidth,Screen.height*0.0625f) : new Rect(Screen.width*0.075f,Screen.height*0.125f,barWidth,Screen.height*0.0625f),inRatio>0.2?inTex:fuelBarRed);
	}
	
	void RenderTimeLocattion (string locStr,string Timestr) {
		Rect packsRect = new Rect(Screen.width*0.041666668f,Screen.height*0.05125f,Screen.width*0.13333334f,Screen.height*0.2f);
		Rect fuelRect = new Rect(Screen.width*0.041666668f,Screen.height*0.095125f,Screen.width*0.13333334f,Screen.height*0.2f);
		
		// The packs icon turns red on the last day. The day count beside it comes from the Timestr
		// argument.
		GUI.DrawTexture(packsRect,GameStateCS.lastDay?packsLeftRed:packsLeft);
		// Text 1/2
		GUI.Label(new Rect(Screen.width*0.2083f,Screen.height*0.06375f,Screen.width*0.03333f,Screen.height*0.0375f),Timestr,"PacksLeft");
		// The fuel icon turns red when GameStateCS.stilTime() is false.
		GUI.DrawTexture(fuelRect,GameStateCS.stilTime()?fuelLevel:fuelLevelRed);
		
		// Draw order matters because later IMGUI draws cover earlier ones. The full-length black
		// bar is the empty track, the ratio-length bar fills it, and the frame goes on top of
		// both.
		RenderFuel(1f,fuelBarBlack);
		RenderFuel(GameStateCS.timeLeftTillDayInRatio(),fuelBar);
		RenderFuelFrame();
		
		// map title
		GUI.Label(HeadTitleRect(),locStr,"OrangeBigLabel");
		
	}

	void RenderHeadboard() {
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),headBoard);
	}
	
	/// <summary>
	/// Maps a score to a rank from 0 to 14 using ascending thresholds. For example, 1200 fails
	/// "&lt; 1000" but passes "&lt; 1500", giving rank 5. Negative scores give 0, and 50000 or more
	/// gives 14.
	/// </summary>
	private int GetRank(int score){
		if (score < 50) {return 0;}
		if (score < 100) {return 1;}
		if (score < 250) {return 2;}
		if (score < 500) {return 3;}
		if (score < 1000) {return 4;}
		if (score < 1500) {return 5;}
		if (score < 2000) {return 6;}
		if (score < 3000) {return 7;}
		if (score < 5000) {return 8;}
		if (score < 7500) {return 9;}
		if (score < 10000) {return 10;}
		if (score < 15000) {return 11;}
		if (score < 20000) {return 12;}
		if (score < 50000) {return 13;}
		return 14;
	}

	/// <summary>
	/// Shows the total passed in, then a parenthesised breakdown laid out horizontally after a
	/// stretch label. The breakdown is display-only and its parts are never summed here.
	/// </summary>
	private void renderScore(int score) {
		GUI.Label(new Rect(Screen.width*0.42916667f,Screen.height*0.28875f,Screen.width*0.41666666f,Screen.height*0.046875f),L("/TOTAL_SCORE/Total Score: "),"GameOverLabel");
		GUI.Label(new Rect(Screen.width*0.42916667f,Screen.height*0.338125f,Screen.width*0.41666666f,Screen.height*0.075f),score.ToString(),"ScoreData");
		GUILayout.BeginArea(new Rect(Screen.width*0.37916666f,Screen.height*0.415f,Screen.width*0.52666664f,Screen.height*0.075f));
		GUILayout.BeginHorizontal();
		GUILayout.Label(string.Empty,"StrechSpace");
		renderScorePart("("," ","ScoreData");
		// The damage amount is 100 minus the ship's health. Any health below 100 shows the
		// repair-price deduction.
		int damagae = 100 - GameStateCS.playerShip.shipHealth;
		
		if( GameStateCS.playerShip.cash > 0 ) {
			renderScorePart(GameStateCS.playerShip.cash.ToString(),"Cash","ScoreDataGreen");
		}
		
		// The start-cash deduction is always shown. Cash, bank, inventory and damage entries
		// appear only when positive.
		renderScorePart("-1000","Start Cash","ScoreDataRed");
		
		if( GameStateCS.playerShip.cashInBank > 0) {
			renderScorePart(" + " + GameStateCS.playerShip.cashInBank,"Cash in bank","ScoreDataGreen");
		}
		
		if( GameStateCS.playerShip.debt > 0) {
			// Debt is shown as 1.2 times its value, truncated: a debt of 500 shows "- 600".
			renderScorePart(" - " + (int)(GameStateCS.playerShip.debt*1.2f),"Debt","ScoreDataRed");
		}
		int inventoryValue = GameStateCS.calculateCommoditiesValues();
		if( inventoryValue>0) {
			renderScorePart(" + " + inventoryValue,"Inventory","ScoreDataGreen");
		}
		
		if( damagae>0) {
			renderScorePart(" - " + GameStateCS.repairPrice(),"Damagae","ScoreDataRed");
		}
		
		renderScorePart(")"," ","ScoreData");
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// Each part is a vertical pair with the value in the given style above its caption.
	/// </summary>
	private void renderScorePart(string scorePart, string scorePartName, string style) {
		GUILayout.BeginVertical();
		GUILayout.Label(scorePart,style);
		GUILayout.Label(scorePartName,"ScoreDataLabel");
		GUILayout.EndVertical();
	}
	
	private string GetRankString(int score) {
		// The rank index runs 0 to 14, so the "SCORE_RANK_" array needs 15 entries for the top
		// rank to resolve.
		string[] ranks = StringManager.GetArrayOfStrings("SCORE_RANK_");
		return ranks[GetRank(score)];
	}
	
	private void RenderGameOver() {
		// This runs on every frame the screen is shown, so the save reset and the score
		// calculation repeat each pass.
		GameStateCS.ResetSaveGame();
		int score = GameStateCS.calculateScore();
		// Chips are GameLength/2 plus the truncated natural log of score/100, with score/100
		// floored at 1. For example, GameLength 20 and score 5000 give 10 + (int)ln(50) = 10 + 3 =
		// 13, and the free app divides that by 4 to get 3. Scores under 200 add nothing.
		int earnedChips = GameStateCS.GameLength/2 +(int)Mathf.Log(Mathf.Max(score/100,1));
		if( HD.isFreeApp()) {
			earnedChips/=4;
		}
		Rect titleRect = new Rect(Screen.width*0.42916667f,Screen.height*0.1f,Screen.width*0.41666666f,Screen.height*0.046875f);
		// Negative health means the player died: the defeat background is used, chips are forced
		// to 1 and no achievements are checked. Any other health takes the out-of-fuel branch.
		if (GameStateCS.playerShip.shipHealth<0){
			RenderBG(GameLost);
			GUI.Label(titleRect,L("/YOU_DIED/You died."),"GameOverLabel");
			earnedChips=1;
		} else {
			RenderScreenBG();
			GUI.Label(titleRect,L("/OUT_OF_FUEL/Out of fuel packs."),"GameOverLabel");
			GameStateCS.achivements.checkAchivementCriteria(Achivements.AchivementType.norepair);
			GameStateCS.achivements.checkAchivementCriteria(Achivements.AchivementType.notloseanybattle);
			GameStateCS.achivements.unlockAchivement(Achivements.AchivementType.Finished);
			// Rank achievements cover only ranks 0 to 12. They are addressed as rank00 plus the
			// rank, which relies on those enum values being consecutive.
			if( GetRank(score) < 13 ) {
				int achivementIndex = (int)Achivements.AchivementType.rank00 + GetRank(score);
				GameStateCS.achivements.unlockAchivement((Achivements.AchivementType)achivementIndex);
			}
		}
		renderScore(score);
		// Health of exactly 0 took the out-of-fuel branch above but still gets no rank label,
		// because this test is strictly greater than zero.
		if (GameStateCS.playerShip.shipHealth>0){
			GUI.Label(new Rect(Screen.width*0.42916667f,Screen.height*0.505f,Screen.width*0.41666666f,Screen.height*0.046875f),L("/YOUR_RANK/Your Rank: "),"GameOverLabel");
			GUI.Label(new Rect(Screen.width*0.42916667f,Screen.height*0.55125f,Screen.width*0.41666666f,Screen.height*0.0625f),GetRankString(score),"GameOverData");
		}
		// The stored high score defaults to 0 when absent. After the first write, later frames see
		// score equal to highscore and do not submit again, but highScored stays true.
		int highscore = PlayerPrefs.GetInt("High Score");
		if(score>highscore) {
			highscore = score;
			PlayerPrefs.SetInt("High Score",highscore);
			PlatformDependent.SubmitScore(score);
			highScored = true;
		}
		GUI.Label(new Rect(Screen.width*0.06458333f,Screen.height*0.1f,Screen.width*0.28125f,Screen.height*0.046875f),L("/HIGH_SCORE/High Score: ")+highscore,"GameOverHighScore");

		GUI.Label(new Rect(Screen.width*0.42916667f,Screen.height*0.6375f,Screen.width*0.41666666f,Screen.height*0.046875f),L("/SPACE_CHIPS_EARNED/Space Chips Earned: "),"GameOverLabel");
		GUI.Label(new Rect(Screen.width*0.42916667f,Screen.height*0.696875f,Screen.width*0.41666666f,Screen.height*0.0625f),"+"+earnedChips.ToString(),"GameOverData");
		// This runs once until spaceCreditsAdded is reset. Without the flag, chips, the play count
		// and all submissions would repeat every frame.
		if(!spaceCreditsAdded) {
			spaceCreditsAdded = true;
			GameStateCS.Credits.credits += earnedChips;
			GameStateCS.achivements.updateAchivementCriteria(Achivements.AchivementType.earnMoreThan1000Credits,earnedChips);
			PlatformDependent.SubmitChips(GameStateCS.Credits.credits);
			PlatformDependent.SubmitAllTimeChips(GameStateCS.achivements.criteriaStanding[(int)Achivements.AchivementType.earnMoreThan1000Credits]);
			Debug.Log("Criteria standging earned chips"+GameStateCS.achivements.criteriaStanding[(int)Achivements.AchivementType.earnMoreThan1000Credits]);			
			PlayerPrefs.SetInt("NotFirstTimePlaying",1);
			// TimePlaying counts finished games. It is incremented here and read by
			// TryToAskForReview.
			int timePlaying = PlayerPrefs.GetInt("TimePlaying",0);
			PlayerPrefs.SetInt("TimePlaying",timePlaying+1);
			PlatformDependent.SubmitGamesPlayed(timePlaying+1);
			// Session time adds Time.time to lastTime, and lifetime play time adds it to
			// totalTimePlayed, which is also saved so the next run can continue from it.
			PlatformDependent.SubmitSessionTime((int)(Time.time+lastTime));
			PlatformDependent.SubmitTime((int) (Time.time+totalTimePlayed));
			PlayerPrefs.SetInt("TotalTimePlayed",(int) (totalTimePlayed+Time.time));
			PlatformDependent.CheckChallange(score);
		}
		GUILayout.BeginArea(new Rect(Screen.width*0.31458333f,Screen.height*0.8125f,Screen.width*0.62916666f,Screen.height*0.125f));
		GUILayout.BeginHorizontal();
		// Share and Challenge are drawn only when leaderboards are available. Short-circuit
		// evaluation keeps the button from being laid out at all otherwise.
		if (PlatformDependent.isLeaderboardsAvailable() && MenuButtonLayout(L("/SHARE/Share"))) {
			PlatformDependent.ShareScore(score,GetRankString(score));
		}
		
		if (PlatformDependent.isLeaderboardsAvailable() && MenuButtonLayout(L("/CHALLANGE/Challenge"))) {
			PlatformDependent.Challange(score);
		}
		
		if (MenuButtonLayout( L("/NEW_GAME/New Game"))) {
			startNewGame();
		}
		
		if (MenuButtonLayout(L("/MAIN_MENU/Main Menu"))) {
			screenName = ScreenName.mainScreen;
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}
	
	private void TryToAskForReview() {
		int timePlaying = PlayerPrefs.GetInt ("TimePlaying", 0);
		// Asks after more than three finished games, or after three games when this session set a
		// high score. For example, a TimePlaying of 3 asks only if highScored is set.
		if (timePlaying > 3 || (timePlaying > 2 && this.highScored))
			PlatformDependent.AskForReview ();
	}
	
	void openWebsite(bool site1) {
		// Records which site was requested in state fields and switches to the website screen. The
		// loading overlay drawn here covers only this frame.
		openWebsiteState = true;
		openWebsiteWhichSite = site1;
		GUI.DrawTexture(new Rect(0,0,Screen.height*2,Screen.height),screenMenuBGs[14]);
		GUI.Label(new Rect(0,0,Screen.width,Screen.height),L("/LOADING_00/Loading..."),"VeryBigOrangeLabel");
		screenName = ScreenName.website;
	}
	
	Rect mostOfTheScreen() {
		// A centred rectangle with a 10% margin on every side.
		return new Rect(Screen.width*0.1f,Screen.height*0.1f,Screen.width*0.8f,Screen.height*0.8f);
	}
	
	void RenderStartScreen () {
		RenderScreenBG();
		
		// The full-screen transparent button makes any tap continue: it starts and lists the store
		// before moving to the main screen.
		if (GUI.Button(new Rect(0,0,Screen.width,Screen.height),string.Empty,"TransparantButton")) {
			PlatformDependent.InitStore();
			PlatformDependent.ListStore();
			screenName = ScreenName.mainScreen;
		}
	}
	
}
