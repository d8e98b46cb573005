/*
 * Draws the hangar action button, the planet market, the star map, the travel animation and the
 * drone-rental screen as immediate-mode GUI that runs every frame. Control passes between screens
 * only by assigning screenName: the map leads to escort, travel, market or hangar, and travel
 * hands off to the game-event screen. The methods share the fields destination, selectCommodity,
 * buySellValue, mymin/mymax, escortsToBuy and lowerRaise across frames. The MenuButton helpers
 * count buttons in draw order, so a button's name and its pressButton index depend on the order
 * the buttons are drawn in a frame.
 */
using UnityEngine;

public partial class GuiCS : MonoBehaviour 
{
	#region menuStateWindows
	#region
	/// <summary>
	/// Picks the action widget from hangarButton. Refuel asks for confirmation, then moves to the
	/// news screen. Repair shows a slider and a priced button, or a red label when cash can't cover
	/// any repair. At full health the repair case draws nothing.
	/// </summary>
	private void RenderHangarActionButton()
	{
		switch(hangarButton)
		{
			case HangarButton.refuel:
				if(ActionButton(GameStateCS.IsLastDay() ? L("/HQ_ENDGAME_Q/End the game ?"):L("/HQ_REFUEL_Q/Are you sure you're ready to refuel?")))
				{
					
					// The float cast prevents integer division. With 300 time units left of a
					// 1200-unit day, fueling is 0.25; without the cast it would be 0.
					fueling = GameStateCS.timeLeftUntilEndOfDay()/(float)GameStateCS.dayLength;
					Debug.Log("Initial Fueling: "+fueling+" "+GameStateCS.timeLeftUntilEndOfDay()+" "+GameStateCS.GameTime);
					
					clearHangarState();
					GameStateCS.generateNews();
					screenName = ScreenName.news;
					
						
				}
			break;
			case HangarButton.repair :
				if(GameStateCS.maxRepairAmount()>0 && GameStateCS.playerShip.shipHealth<100)
				{
						renderSliderActiveBackground();
						// The slider returns a float, and it is truncated to whole percent here,
						// so the label, price and repair all use the same integer.
						repairValue = (int)renderSlider(repairValue,GameStateCS.maxRepairAmount(),0);
						if(ActionButton(L("/REPAIR_BUTTON_PREC_00/Repair ")+repairValue+L("/REPAIR_BUTTON_PREC_01/% of the ship for ‡")+GameStateCS.repairPrice(repairValue)))
						{
							GameStateCS.repairShip(repairValue);
						}
				}
				else if(GameStateCS.playerShip.shipHealth<100)
				{
					
					GUI.Label(GetBuysellButtonArea(),L("/REPAIR_NOT_ENOUGH/Not enough bucks to repair!"),"HangarRedLabel");
					// Moves keyboard focus to a control named "null". No control in this file sets
					// that name, so focus leaves the drawn buttons.
					GUI.FocusControl("null");
				}
			break;
			default:
				ActionLabel(L("/WELCOME_TO_HQ/Welcome home, Sir.")); // welcome to HQ
			break;
		}
		
	}
	
	/// <summary>
	/// Plays one of the first three buttonClicks clips on the GUISFXObj audio source. It quietly
	/// does nothing if that object or its AudioSource is missing.
	/// </summary>
	private void playRandomButtonSound()
	{
		GameObject psfxObj = GameObject.Find("GUISFXObj");
		if(psfxObj==null)
			return;
		
	    AudioSource psfx = (AudioSource)psfxObj.GetComponent("AudioSource");
		if(psfx==null)
			return;
		// Random.Range with int arguments excludes the upper bound, so the index is 0, 1 or 2.
		int audioRandIndex = Random.Range(0,3);
		AudioClip clip = buttonClicks[audioRandIndex];
		// Draws again until the clip differs from the one assigned last time, so two clicks in a
		// row sound different.
		while(psfx.clip == clip)
		{
			audioRandIndex = Random.Range(0,3);
			clip = buttonClicks[audioRandIndex];
		}
		psfx.clip = clip;
		// The new clip is still assigned when sound is off, so the repeat check above keeps
		// working.
		if(musicOff==1)
			psfx.Stop();
		else
	    	psfx.Play();
	}
	/// <summary>
	/// Names the control "Button"+counter and then increments the counter. It fires on a mouse
	/// click or when pressButton equals this button's index. With the counter at 4, the name is
	/// Button4, the counter becomes 5, and pressButton==4 fires it. Setting pressButton to -99
	/// makes an index press fire only once.
	/// </summary>
	private bool MenuButton(Rect position,string inStr)
	{
		GUI.SetNextControlName("Button"+maxButtonsInScreen++);
		bool res = GUI.Button(position,inStr) || pressButton==maxButtonsInScreen-1;
		if(res)
		{
			pressButton=-99;
		}
		return res;
	}
	/// <summary>
	/// Follows the same naming and pressButton rule as MenuButton but draws with GUILayout, so it
	/// needs an open layout area or group.
	/// </summary>
	private bool MenuButtonLayout(string inStr,GUIStyle style,params GUILayoutOption[] options)
	{
		GUI.SetNextControlName("Button"+maxButtonsInScreen++);
		bool res = GUILayout.Button(inStr,style,options) || pressButton==maxButtonsInScreen-1;
		if(res)
		{
			Debug.Log("Pressed Button = "+pressButton+","+(maxButtonsInScreen-1));
			pressButton=-99;
		}
		return res;
	}
	
	private bool MenuButtonLayout(string inStr,params GUILayoutOption[] options)
	{
		GUI.SetNextControlName("Button"+maxButtonsInScreen++);
		bool res = GUILayout.Button(inStr,options) || pressButton==maxButtonsInScreen-1;
		if(res)
		{
			Debug.Log("Pressed Button = "+pressButton+","+(maxButtonsInScreen-1));
			pressButton=-99;
		}
		return res;
	}
	
	private bool MenuButtonLayout(string inStr)
	{
		GUI.SetNextControlName("Button"+maxButtonsInScreen++);
		bool res = GUILayout.Button(inStr) || pressButton==maxButtonsInScreen-1;
		if(res)
		{
			Debug.Log("Pressed Button = "+pressButton+","+(maxButtonsInScreen-1));
			pressButton=-99;
		}
		return res;
	}
	
	private bool ActionButton(string inStr)
	{
		return ActionButton(inStr,L("/TAP_TO_CONFIRM/Tap Above To Confirm"));
	}
	
	private void ActionLabel(string smallLabel)
	{
		// The rect is centred horizontally: 0.40625 + 0.1875/2 = 0.5 of the screen width.
		GUI.Label(new Rect(Screen.width*0.40625f,Screen.height*0.634375f,Screen.width*0.1875f,Screen.height*0.0375f),smallLabel,"ActionButtonInfoLabel");
	}
	
	
	/// <summary>
	/// Fires on a click in the buy/sell area or on the "O" key. SaveGame runs here, before the
	/// caller's if-block applies the action's effect, such as repairShip or startTravel.
	/// </summary>
	private bool ActionButton(string inStr,string smallLabel)
	{
		ActionLabel(smallLabel);
		bool res = GUI.Button(GetBuysellButtonArea(),inStr) || MyGetButtonDown("O",false); // using 'O' as trydev emulator is too sensitive to tap, and 'O' is closer to origianl emulator
		if(res)
		{
			Debug.Log("Action Button Pressed");
			playRandomButtonSound();
			ResetVibrate();
			GUI.FocusControl("null");
			SaveGame();
		}
		return res;
	}
	
	private Rect GetBuysellButtonArea()
	{
		// Spans 25% to 76% of the width and 53% to 65% of the height. The confirm panel in
		// RenderLocation reuses the same area.
		return new Rect(Screen.width*0.25f,Screen.height*0.53f,Screen.width*0.51f,Screen.height*0.12f);
	}
	
	/// <summary>
	/// Market screen for the current planet. A location index at or above Loc.hangar is not a
	/// planet, so the map is drawn instead. Each of the three commodity rows offers Buy and Sell.
	/// Pressing either opens a confirm panel with a slider, and the trade is applied when that
	/// panel's button is pressed.
	/// </summary>
	private void RenderLocation()
	{
		if(GameStateCS.currentLocation>=(int)Loc.hangar)
		{
			Debug.Log("location isn't a planet");
			screenName = ScreenName.map;
			RenderMap();
			return;
		}
		RenderPlanetBG();
		GUI.DrawTexture( new Rect(Screen.width*0.27708334f,Screen.height*0.13125f,Screen.width*0.53333336f,Screen.height*0.8f) , buySellHeadboard);
		RenderHUD();
		RenderTimeLocattion(GameStateCS.locationNames[GameStateCS.currentLocation]);
		renderMapButton();
		
		bool isSoldOut = false;
		GUILayout.BeginArea(mainAreaRect());
		GUILayout.BeginVertical();
		
		for(int i =0;i<3;i++)
		{
			GUILayout.BeginHorizontal();
			GUILayout.Label(GameStateCS.commoditiesNames[i],GUI.skin.customStyles[6]);
			// In the free build, row 2 is replaced by an upsell button, and that row has no buy or
			// sell.
			if(HD.isFreeApp() && i==2) // Weapons
			{
				if(GUILayout.Button(L("/AVAILABLE_IN_FULL_GAME/Available in Full Game"),GUI.skin.customStyles[21],GUILayout.ExpandWidth(true)))
				{
					PlatformDependent.BuyFull();
				}
				GUILayout.EndHorizontal();
				continue;
			}
			int cost = GameStateCS.commoditiesPriceLocatoinMatrix[GameStateCS.currentLocation,i];
			int qty = GameStateCS.commoditiesQuantitiesLocatoinMatrix[GameStateCS.currentLocation,i];
			// The largest affordable amount is capped by free cargo space and by stock. With cash
			// 1000 and cost 30, it is 33; with 20 free slots it becomes 20; with stock 50 it stays
			// 20.
			int buy = (int)Mathf.Floor(GameStateCS.playerShip.cash/cost);
			
			int space = (GameStateCS.playerShip.totalSize- GameStateCS.getTotalInv());
			
			buy = Mathf.Min(space,buy);
			buy = Mathf.Min(qty,buy);
			string str = L("/BUY/Buy");
			if(buy>0)
			{
				if(MenuButtonLayout(str,GUI.skin.customStyles[7],GUILayout.ExpandWidth(false),GUILayout.ExpandHeight(false),GUILayout.Width(Screen.width*0.146f),GUILayout.Height(Screen.height*0.125f)))
				{
					mymin=0;
					price = cost;
					// buy is already capped by qty, so mymax equals buy. The slider starts at the
					// maximum amount.
					mymax = Mathf.Min(qty,buy); 
					buySellValue =mymax;
					if(buySellValue<0)
						buySellValue=0;
					
					
					selectCommodity = i;
					buySell=true;
					playRandomButtonSound();
					EnableHint(HintType.Colony3);
					
				}
			}
			else
			{
				// The label reads Sold Out only for a negative quantity. Zero stock, no cash or no
				// space shows an inert Buy label instead.
				if(qty<0)
				{
					str = L("/SOLD_OUT/Sold Out");
					isSoldOut = true;
				}
				GUILayout.Label(str,GUI.skin.customStyles[21],GUILayout.ExpandWidth(false),GUILayout.ExpandHeight(false),GUILayout.Width(Screen.width*0.146f),GUILayout.Height(Screen.height*0.125f));
			}
			string strSell = L("/SELL/Sell");
			if(GameStateCS.inventoryCommodities[i]>0)
			{
				if(MenuButtonLayout(strSell,GUI.skin.customStyles[7],GUILayout.ExpandWidth(false),GUILayout.ExpandHeight(false),GUILayout.Width(Screen.width*0.146f),GUILayout.Height(Screen.height*0.125f)))
				{
					mymin = 0; 
					price = cost;
					// You can sell at most what you hold, at the same local price used for buying.
					mymax = GameStateCS.inventoryCommodities[i]; 
					buySellValue=mymax;
					selectCommodity = i;
					buySell=false;
					playRandomButtonSound();
					EnableHint(HintType.Colony3);
				}
			}
			else
			{
				GUILayout.Label(strSell,GUI.skin.customStyles[21],GUILayout.ExpandWidth(false),GUILayout.ExpandHeight(false),GUILayout.Width(Screen.width*0.146f),GUILayout.Height(Screen.height*0.125f));
			}
			GUILayout.EndHorizontal();
		}

		GUILayout.EndVertical();
		GUILayout.EndArea();
		Rect buysellButtonArea = GetBuysellButtonArea();
		
		// selectCommodity of -1 means no trade is pending. The confirm button has empty text; its
		// area is then closed and reopened on the same rect so the description label draws over
		// the button.
		if(selectCommodity>=0)
		{
			ActionLabel(L("/TAP_TO_CONFIRM/Tap Above To Confirm or click (O)"));
			GUILayout.BeginArea(buysellButtonArea);
			if(buySell)
			{
				if(MenuButtonLayout(string.Empty,GUI.skin.customStyles[10]))
				{
					// buySellValue is a float from the slider, truncated here. The label shows the
					// same truncated amount and price, so what is shown matches what is committed.
					GameStateCS.buyCommodity(selectCommodity,(int)buySellValue);
					selectCommodity=-1;
					SaveGame();
					playRandomButtonSound();
					// Returning here closes the open layout area and skips the slider for this
					// frame.
					GUILayout.EndArea();
					return;
				}
				GUILayout.EndArea();
				GUILayout.BeginArea(buysellButtonArea);
				GUILayout.Label(L("/BUY/Buy")+" "+(int)buySellValue+" "+GameStateCS.commoditiesNames[selectCommodity] +" "+L("/FOR/for")+" "+L("/CASH_SIGN/‡")+price*(int)buySellValue+string.Empty,GUI.skin.customStyles[11]);
				
			}
			else
			{
				if(MenuButtonLayout(string.Empty,GUI.skin.customStyles[10]))
				{
					GameStateCS.sellCommodity(selectCommodity,(int)buySellValue);
					selectCommodity=-1;
					SaveGame();
					playRandomButtonSound();
					GUILayout.EndArea();
					return;
				}
				GUILayout.EndArea();
				GUILayout.BeginArea(buysellButtonArea);
				GUILayout.Label(L("/SELL/Sell")+" "+(int)buySellValue+" "+GameStateCS.commoditiesNames[selectCommodity] +" "+L("/FOR/for")+" "+L("/CASH_SIGN/‡")+price*(int)buySellValue+string.Empty,GUI.skin.customStyles[11]);
				
			}
			GUILayout.EndArea();
			renderSliderActiveBackground();
			// Drawn after the panel, and the value persists between frames until the next confirm
			// or a new Buy/Sell press.
			buySellValue = renderSlider(buySellValue,mymax,mymin);
		}
		// Set when any row has a negative quantity this frame.
		if(isSoldOut)
		{
			EnableHint(HintType.SoldOut1);
			EnableHint(HintType.SoldOut2);
			GameStateCS.achivements.unlockAchivement(Achivements.AchivementType.sellot);
		}
		EnableHint(HintType.Colony1);
		
	}
	
	private void renderSliderActiveBackground()
	{
		GUI.DrawTexture(new Rect(Screen.width*0.875f,Screen.height*0.23125f,Screen.width*0.03333f, Screen.height*0.425f),sliderActiveTexure);
	}
	
	private Rect sliderArea()
	{
		return new Rect(Screen.width*0.80625f,Screen.height*0.203125f,Screen.width*0.133f,Screen.height*0.48125f);
	}
	
	/// <summary>
	/// Draws a vertical slider with max at the top and min at the bottom, labelled at both ends.
	/// Ouya right-stick Y changes the value by y*|y|*mymax*0.7 per frame, which keeps the sign and
	/// gives finer control near the centre. At y=0.5 and mymax=20, the value drops by 3.5 this
	/// frame. It is clamped to [mymin, mymax] before the slider draws.
	/// </summary>
	private float renderSlider(float Value,int mymax,int mymin)
	{
		// These change the shared GUI.skin styles, so the thumb size and label offset stay in
		// effect for later controls that use them.
		GUI.skin.verticalSliderThumb.fixedWidth = Screen.width*0.13333334f;
		GUI.skin.verticalSliderThumb.fixedHeight = Screen.height*0.2f;
		Vector2 offset = GUI.skin.customStyles[9].contentOffset;
		offset.x=Screen.width*0.02f;
		
		GUI.skin.customStyles[9].contentOffset = offset;
		GUILayout.BeginArea(sliderArea());
		GUILayout.Label(string.Empty+mymax+string.Empty, GUI.skin.customStyles[9]);
		float stickYPos = OuyaInputManager.GetAxis("RY", OuyaSDK.OuyaPlayer.player1);
		Value-=stickYPos*mymax*Mathf.Abs(stickYPos)*0.7f;
		Debug.Log("RY  "+stickYPos+" Value"+ Value+" mymax = "+mymax);
		if(Value<mymin)
			Value=mymin;
		if(Value>mymax)
			Value=mymax;
		float sliderVal =GUILayout.VerticalSlider( Value, mymax,mymin);
		GUILayout.Label(string.Empty+mymin+string.Empty, GUI.skin.customStyles[9]);
		GUILayout.EndArea();
		return sliderVal;
		
	}
	
	/// <summary>
	/// Draws three stacked bars. Black is the current fuel. Blue is the fuel still to burn, scaled
	/// by the fraction of distance left. The plain bar is the level after arrival. For example,
	/// with current 0.6, after 0.4 and the ship halfway, blue is 0.4 + 0.2*0.5 = 0.5.
	/// </summary>
	private void RenderTravelFuel()
	{
		float ratioLeft = Vector3.Distance(DestPos,shipPos)/Vector3.Distance(DestPos,startPos);
		float ratioFuelloss = (GameStateCS.timeLeftTillDayInRatio() -FuelAfterTravel) ;
		float lostfuel = ratioFuelloss * ratioLeft;
		RenderFuel( GameStateCS.timeLeftTillDayInRatio(),fuelBarBlack);
		RenderFuel( FuelAfterTravel + lostfuel,fuelBarBlue);
		RenderFuel( FuelAfterTravel,fuelBar);
		RenderFuelFrame();
	}
	
	/// <summary>
	/// Animates the flight across the map. Returns true on the frame it switches screenName to the
	/// game-event screen, otherwise false. The planets are drawn here but can't be clicked.
	/// </summary>
	private bool RenderTravel()
	{
		RenderMapBG();
		
		RenderHUD();
		lowerRaiseDronesButton();
		GUI.Label(dronesButtonRect(),string.Empty,"DronesButton");
		renderMapUnavailableButton();
		GUI.DrawTexture( new Rect(Screen.width*homePos.x,Screen.height*homePos.y,planetSize(),planetSize()) , (destination==(int)Loc.hangar)?homeSpriteFocus:homeSprite );
		
		GUI.Label( new Rect(Screen.width*homePos.x,Screen.height*homePos.y+planetSize()*labelDistanceFromPlanet,planetSize(),planetSize()) , GameStateCS.homeName,GUI.skin.customStyles[5]);
		
		for(int i =0;i<3;i++)
		{
			GUI.DrawTexture( new Rect(Screen.width*planetPos[i].x,Screen.height*planetPos[i].y,planetSize(),planetSize()) , planetGO[i]); //our planets do not move
			GUI.Label( new Rect(Screen.width*planetPos[i].x,Screen.height*planetPos[i].y+planetSize()*labelDistanceFromPlanet,planetSize(),planetSize()) , GameStateCS.locationNames[i],"PlanetNameMapLabel");
		}
		
		
		// Each frame covers deltaTime/5 of the remaining gap, so the ship slows as it nears the
		// target and never lands exactly; the arrival check below uses a distance threshold for
		// that reason.
		shipPos = Vector3.Slerp(shipPos, DestPos,Time.deltaTime/5f);
		GUI.DrawTexture( new Rect(shipPos.x,shipPos.y,shipSize(),shipSize()),shipSprite);
		float distance = Vector3.Distance(DestPos,shipPos);
		GameObject gobj = GameObject.Find("ParticleSrc");
		if(gobj)
		{
			ParticleAnimator pa = (ParticleAnimator)gobj.GetComponent("ParticleAnimator");
			if(pa)
			{
				Vector3 t = pa.force;
				// distance is in pixels. At 300 px the force z is about -29.97; it shrinks toward
				// zero as the ship arrives.
				t.z=(distance-0.035f)/-10f;
				
				pa.force=t;
			}
		}
		
		GameObject spinner = GameObject.Find("Sphere");
		if(spinner)
		{
			Vector3 spinnerpos = spinner.transform.position;
			float z= distance/Screen.width;
			// z runs from -8 at arrival up to 22 when the ship is half a screen width away.
			spinnerpos.z = -8f+z*60;
			spinner.transform.position =spinnerpos;
			
		}
		RenderTimeLocattion(L("/TRAVELLING/Traveling..."));
		RenderTravelFuel();
		
		
		bool showButton = true;
		if(HD.isFreeApp())
		{
			// Free build only: Continue appears after 5 seconds. The three automatic transitions
			// below are skipped in the free build, except the first, so the player must press
			// Continue.
			showButton = startTravelTime < Time.time - 5f; //has 5 seconds passed
			PlatformDependent.ShowAdmob();
		}
		
		// These events take over at once, in every build, before any travel progress is checked.
		if(((GameStateCS.travelEvent.eventType ==GameStateCS.GameEventType.takeOffProblems)||(GameStateCS.travelEvent.eventType ==GameStateCS.GameEventType.noTravelTime) ))//change for free
		{
			Debug.Log("changing scree");
			PlatformDependent.HideAdmob();
			screenName = ScreenName.gameEvent;
			return true;
		}
		// Any other event except turbulence fires once the fraction of the path travelled passes
		// eventOccrance.
		if((GameStateCS.travelEvent.eventType!=GameStateCS.GameEventType.none && GameStateCS.travelEvent.eventType!= GameStateCS.GameEventType.turbulance) 
			&& (!HD.isFreeApp()) && Vector3.Distance(startPos,shipPos)/Vector3.Distance(DestPos,startPos)>eventOccrance ) //change for free
		{
			PlatformDependent.HideAdmob();
			screenName = ScreenName.gameEvent;
			return true;
		}
		// Arrival is when the ship is within 3% of the screen width of its target.
		if(Vector3.Distance(DestPos,shipPos)<Screen.width*0.03f && (!HD.isFreeApp())) //change for free
		{
			PlatformDependent.HideAdmob();
			screenName = ScreenName.gameEvent;
			return true;
		}
		if(showButton && ActionButton(L("/CONTINUE/Continue")))
		{
			PlatformDependent.HideAdmob();
			screenName = ScreenName.gameEvent;
			return true;
		}
		return false;
		
	}
	
	private void RenderEmptySpaceBG()
	{
		RenderAcceleratedBG(emptySpace);
	}
	
	/// <summary>
	/// Returns the smallest y the drones button reaches; a smaller y is higher on screen.
	/// </summary>
	private static float dronesButtonRectHighest()
	{
		if(HD.isHDTextures3x4())
			return Screen.height*0.14f;
		
		return Screen.height*0.13f;
	}
	
	
	private static Rect dronesButtonRectLowest()
	{
		if(HD.isHDTextures3x4())
			return new Rect(Screen.width*0.0703125f,Screen.height*0.23f,Screen.width*0.25f,Screen.height*0.083333336f);
		
		return new Rect(Screen.width*0.075f,Screen.height*0.21875f,Screen.width*0.26666668f,Screen.height*0.1f);
	}
	
	/// <summary>
	/// Takes the size and x from the lowest rect, and y from the animated dronesButtonRecty.
	/// </summary>
	private Rect dronesButtonRect()
	{
		Rect r = dronesButtonRectLowest();
		r.y = dronesButtonRecty;
		return r;
	}
	
	/// <summary>
	/// Moves the button one pixel per call: up toward the highest y while lowerRaise is true,
	/// otherwise down to the lowest rect's y. The speed therefore follows the frame rate.
	/// </summary>
	private void lowerRaiseDronesButton()
	{
		if(lowerRaise)
		{
			if(dronesButtonRecty > dronesButtonRectHighest())
				dronesButtonRecty --;
		}
		else
		{
			if(dronesButtonRecty < dronesButtonRectLowest().y)
				dronesButtonRecty ++;
		}
	}

	/// <summary>
	/// The map screen, where the player picks a destination. Home can always be selected. A planet
	/// is selectable only if its default travel time still fits in the day. Choosing another planet
	/// lowers the drones button, and choosing the current one or home raises it. The drones button
	/// opens the escort screen only for a planet other than the current one.
	/// </summary>
	private void RenderMap()
	{
		PlayMusic(MusicTravel);
		RenderPlanetBG();
		RenderMapBG();
		
		
		
		
		RenderHUD();
		lowerRaiseDronesButton();
		if(GUI.Button(dronesButtonRect(),string.Empty,"DronesButton") ||  MyGetButtonDown("U",false)) // has to be as a emulator is too sensitive to OnMouseUp
		{
			if(destination>=0 && destination<(int)Loc.hangar && destination!= GameStateCS.currentLocation)
			{
				playRandomButtonSound();
				screenName=ScreenName.escort;
			}
		}
		RenderTimeLocattion(string.Empty);
		GUI.DrawTexture( new Rect(Screen.width*homePos.x,Screen.height*homePos.y,planetSize(),planetSize()) , (destination==(int)Loc.hangar)?homeSpriteFocus:homeSprite );
		
		if( GUI.Button(new Rect(Screen.width*homePos.x,Screen.height*homePos.y,planetSize(),planetSize()),string.Empty,"TransparantButtonStrech")
			|| GUI.Button( new Rect(Screen.width*homePos.x,Screen.height*homePos.y+planetSize()*labelDistanceFromPlanet,planetSize(),planetSize()) ,GameStateCS.homeName,GUI.skin.customStyles[5] ))
		{
			destination=(int)Loc.hangar;
			lowerRaise=true;
		}
		for(int i =0;i<3;i++)
		{
			// Unreachable planets are drawn without focus art or buttons.
			if(!GameStateCS.canAddTime(GameStateCS.defaultTravelTime(i)))
			{
				GUI.DrawTexture( new Rect(Screen.width*planetPos[i].x,Screen.height*planetPos[i].y,planetSize(),planetSize()) , planetGO[i]);
				GUI.Label( new Rect(Screen.width*planetPos[i].x,Screen.height*planetPos[i].y+planetSize()*labelDistanceFromPlanet,planetSize(),planetSize()) , GameStateCS.locationNames[i],"PlanetNameMapLabel");
				continue;
			}
			GUI.DrawTexture( new Rect(Screen.width*planetPos[i].x,Screen.height*planetPos[i].y,planetSize(),planetSize()) , (destination==i)?planetFocus[i]:planetSprites[i]);
			if( (GUI.Button(new Rect(Screen.width*planetPos[i].x,Screen.height*planetPos[i].y,planetSize(),planetSize()),string.Empty,"TransparantButtonStrech") ||
				GUI.Button( new Rect(Screen.width*planetPos[i].x,Screen.height*planetPos[i].y+planetSize()*labelDistanceFromPlanet,planetSize(),planetSize()) ,GameStateCS.locationNames[i]	,"TransparantButton" )))
			{
				destination=i;
				if(destination != GameStateCS.currentLocation)
				{
					lowerRaise=false;
				}
				else
				{
					lowerRaise=true;
				}
				
			}
		}
		
		// The ship sprite sits at the current location's preset map position.
		GUI.DrawTexture( new Rect(Screen.width*shipPositions[GameStateCS.currentLocation].x,Screen.height*shipPositions[GameStateCS.currentLocation].y,shipSize(),shipSize()),shipSprite);
		
		renderMapBackButton();
		
		if(destination==-1)
		{
			ActionLabel(L("/WHERE_TO_CAPTAIN/Where to, Captain?"));
		}
		RenderTravelToButton();
		EnableHint(HintType.Map1);
		EnableHint(HintType.Map5);
		if(destination>=0)
			EnableHint(HintType.BeforeTravel1);
		if(GameStateCS.timeLeftTillDayInRatio()<0.2f)
			EnableHint(HintType.LowFuel);
		if(GameStateCS.playerShip.shipHealth<100)
			EnableHint(HintType.Damage);
		if(GameStateCS.TotalCash.totalcash<100 && GameStateCS.getTotalInv()<2)
			EnableHint(HintType.Broke);
	}
	
	/// <summary>
	/// Sets the escort price and the escort slider range. For example, with net worth 6000 the
	/// price is max(100, 200) = 200; with cash 1000 and 2 escorts held, min(5, 3) = 3 can be
	/// rented. The price is written into GameStateCS here, and RenderEscort reads it afterward in
	/// the same frame.
	/// </summary>
	private void rednderMapSlider()
	{
		if(destination<0 || destination==(int)Loc.hangar) // only for planets
			return;
		renderSliderActiveBackground();
		GameStateCS.escortPrice = Mathf.Max(100,GameStateCS.NetWorth()/30);
		int escortsAvilable = Mathf.Min(GameStateCS.playerShip.cash/GameStateCS.escortPrice,5-GameStateCS.escorts );
		escortsToBuy = (int)renderSlider(escortsToBuy,escortsAvilable,0);
		
	}
	
	
	private void RenderDestinationFuel()
	{
		// Returning home when the trip would take more time than is left shows an empty fuel bar.
		if(destination==(int)Loc.hangar && GameStateCS.timeLeftAfterTravel(destination) < 0f)
		{
			RenderFuel(0f,fuelBarBlue);
			RenderFuelFrame();
			
		}
		else if(destination>=0)
		{
			RenderFuel( GameStateCS.timeLeftTillDayInRatio(),fuelBarBlue);
			RenderFuel(GameStateCS.timeLeftAfterTravel(destination),fuelBar);
			RenderFuelFrame();
		}
	}
	/// <summary>
	/// Turns the selection into an action. Staying at the current planet opens the market. Staying
	/// home opens the hangar. Any other choice starts travel. Home keeps destination selected,
	/// while planet choices reset it to -1.
	/// </summary>
	private void RenderTravelToButton()
	{
		
		
		if(destination>=0)
		{
			RenderDestinationFuel();
			string travelto = L("/TRAVEL_TO/Travel to ");
			if(destination == GameStateCS.currentLocation)
			{
				 travelto = L("/STAY_AT/Stay at ");
			}
			if(destination == (int)Loc.hangar)
			{
				if(ActionButton(travelto+GameStateCS.homeName))
				{
					if(destination==GameStateCS.currentLocation)
					{
						screenName=ScreenName.hangar;
					}
					else
					{
						startTravel();
					}
				}
			}
			else
			{
				if(ActionButton(travelto+GameStateCS.locationNames[destination] ))
				{
					Debug.Log("destination = "+destination+" currentLocation= "+GameStateCS.currentLocation);
					if(destination == GameStateCS.currentLocation)
					{
						screenName=ScreenName.buySell;
						destination=-1;
						lowerRaise=true;
						return;
					}
					else
					{
						lowerRaise=true;
						startTravel();
					}
					destination=-1;
				}
			}
		}
	}
	
	/// <summary>
	/// Pre-flight drone rental for a selected planet. Any other destination sends the player back
	/// to the map. Confirming always calls HireEscorts, even with 0 when the button reads No
	/// thanks, then returns to the map without starting travel.
	/// </summary>
	private void RenderEscort()
	{
		if(destination>=(int)Loc.hangar || destination<0)
		{
			screenName = ScreenName.map;
			return;
		}
		RenderAcceleratedBG(screenMenuBGs[(int)screenName]);
		RenderHeadboard();
		
		RenderHUDEscort();
		GUI.SetNextControlName("droneBurron");
		// Drawn for display only: its result is ignored, and forcing focus onto it keeps it
		// highlighted.
		GUI.Button(dronesButtonRect(),string.Empty,"DronesButton");
		GUI.FocusControl("droneBurron");
		
		RenderTimeLocattion(string.Empty);
		renderMapUnavailableButton();
		RenderDestinationFuel();
		RenderHudSeperator(HudSeperatorEventNoLoot);
		GUILayout.BeginArea(HeadTitleRect());
		GUILayout.Label(L("/SETTING_COUSE_TO/Setting Course To"),"BigLabel");
		GUILayout.Label(GameStateCS.locationNames[destination],"OrangeBigLabel");
		GUILayout.EndArea();
		RenderShipInfoNoArmor(false);
		RenderCash(RenderInfoChanges.noInfoChange);
		GUILayout.BeginArea(InfoPanelLeftAndMiddle());
		GUILayout.Label(L("/DRONE_LABEL_1/Sir, space is risky, and is filled with pirates and monsters. We should ready ourselves"),"Escorttext");
		GUILayout.Label(L("/DRONE_LABEL_2/Use slider to rent some defense drones."),"OrangeLabelLeft");
		GUILayout.EndArea();
		renderMapButton();
		rednderMapSlider();
		string rentString = L("/NO_THANKS/No thanks...");
		// Uses the escortPrice that rednderMapSlider set earlier this frame.
		if(escortsToBuy>0)
			rentString = L("/RENT_DRONE_BUTTON_00/Rent ")+escortsToBuy+L("/RENT_DRONE_BUTTON_01/ drones for")+L("/CASH_SIGN/‡")+(GameStateCS.escortPrice*escortsToBuy);
		if(ActionButton(rentString))
		{
			GameStateCS.HireEscorts(escortsToBuy);
			escortsToBuy=0;
			screenName=ScreenName.map;
			return;
		}
		EnableHint(HintType.Drones);
	}
	#endregion
	#endregion
	
	private Rect HeadTitleRect()
	{
		return new Rect(Screen.width*0.3f,Screen.height*0.025f,Screen.width*0.458f,Screen.height*0.13f);
	}
	
	private Rect mapButtonRect()
	{
		// Pinned to the top edge and 75% across, with the same width and height as the slider
		// thumb.
		return new Rect(Screen.width*0.75f,0,Screen.width*0.13333334f,Screen.height*0.2f);
	}
}
