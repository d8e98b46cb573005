/*
 * Draws three screens of the game's IMGUI front end (the in-game store, the bank and the hangar)
 * and polls for results from platform purchases. Each render method runs on every GUI pass, so it
 * both draws its controls and acts on clicks in the same call. The screens share state through
 * class fields: screenName moves between hangar, bank, store and map; selectedStoreItem,
 * buyItemInStore and puschaseStatus carry the store's selection and purchase flow across frames.
 * CheckIfAddCredits reads a result string kept in PlayerPrefs and moves puschaseStatus to
 * noPurchase or puchaseFailed, which the store screen then shows.
 */
using UnityEngine;
using System;
using System.Collections;


public partial class GuiCS : MonoBehaviour
{
	/// <summary>
	/// Lists every store item as a selectable row, then shows a detail panel and a buy button for
	/// the selection. A second click on the row that is already selected is treated as a purchase.
	/// </summary>
	void RenderInGameStore() {
		RenderAcceleratedBGFS (homeBGBBlurred);
		RenderBG (StoreBG);


		
		// Leaving by the button or by the "A" input clears the selection, so the store opens with
		// nothing selected next time.
		if (GUI.Button (StoreExitButtonRect (),L("/EXIT/Exit"),"ShopExitButton") || MyGetButtonDown("A"))
		{
			selectedStoreItem = null;
			screenName = ScreenName.hangar;
		}
		
		// Every rect here is a fraction of Screen.width and Screen.height, so the layout scales
		// with the resolution.
		GUILayout.BeginArea(new Rect(Screen.width * 0.0395833f,Screen.height * 0.175f,Screen.width * 0.90416664f, Screen.height * 0.64f));
		GUI.skin.verticalScrollbar.fixedWidth = Screen.width * 0.13333334f;
		
		
		storeScrollViewVector = GUILayout.BeginScrollView (storeScrollViewVector);
		GUILayout.BeginVertical();
		foreach (DictionaryEntry kvp in GameStateCS.storeTable) {
			GameStateCS.StoreItem storeItem = (GameStateCS.StoreItem )kvp.Value;
			// Items with storeIDX 999 are left out of the list; the hangar inventory strip skips
			// the same index.
			if(storeItem.storeIDX==999)
				continue;
			GUILayout.Label(ShopSeperator,
			                     GUILayout.Height(4), GUILayout.Width(Screen.width*0.7f));
			
			GUILayout.BeginHorizontal();
			
			// Picks one of four styles: whether the row is selected, crossed with whether the
			// player has enough credits for its cost.
			string btStyle = storeItem == selectedStoreItem ? (GameStateCS.Credits.hasCredits(storeItem.costCredits) ? "inGameStoreItemButtonSelected":"inGameStoreItemButtonUNavailableRed"):( GameStateCS.Credits.hasCredits(storeItem.costCredits) ? "inGameStoreItemButton":"inGameStoreItemButtonUNavailable");
			String v = " ";
			// Shows "V" in the first cell when the item's index is in the ship's inventory, and a
			// blank otherwise.
			if(GameStateCS.playerShip.itemsInventory.Contains(storeItem.storeIDX))
			{
				v="V";
			}

			// The marker, icon, name and cost cells are separate buttons with the same style, so a
			// click on any of them selects the row.
			if (GUILayout.Button (v,btStyle, GUILayout.Width(Screen.width*0.0625f), GUILayout.Height(Screen.height*0.0625f)) ||
			    GUILayout.Button(storeIcons[storeItem.storeIDX], btStyle, GUILayout.Width(Screen.width*0.0625f), GUILayout.Height(Screen.height*0.0625f)) ||
			    	MenuButtonLayout (storeItem.name,btStyle,GUILayout.Width(Screen.width*0.5375f),GUILayout.Height(Screen.height*0.1f)) ||
			    GUILayout.Button (""+(storeItem.costCredits)+"",btStyle, GUILayout.Width(Screen.width*0.1f),GUILayout.Height(Screen.height*0.1f)) ) {
				
				// The click hits a row that was already selected, so buyItemInStore is raised; the
				// buy branch below uses it in the same pass.
				if(storeItem == selectedStoreItem ) {
					Debug.Log("DoubleClick");

					buyItemInStore = true;
				}
				selectedStoreItem = storeItem;
				// A new selection drops any old purchase message or Ok prompt.
				puschaseStatus = PurchaseStatus.noPurchase;

				Debug.Log(selectedStoreItem.name);
			}

			
			GUILayout.EndHorizontal();
		}

		GUILayout.EndVertical();
		// Scrolls the list to follow keyboard or controller focus. The text from index 6 of the
		// focused control's name is parsed as a number.
		String focusedControl = GUI.GetNameOfFocusedControl();
		if (focusedControl.Length > 5) {
			String buttonIndex = focusedControl.Substring (6);
			// Example: if that text is "12" and maxButtonsInScreen were 6, ratio is 2, so y
			// becomes 2 × 1.5 × Screen.height, three screen heights down.
			float f = float.Parse(buttonIndex);
			// Focus on any index up to 5 keeps the list scrolled to the top.
			if(f>5){
				float ratio = f/maxButtonsInScreen;
				storeScrollViewVector.y = ratio*Screen.height*1.5f;
			}
			else{
				storeScrollViewVector.y = 0f;
				
			}
		}
		GUILayout.EndScrollView ();
		GUILayout.EndArea();

		
		
		GUI.Label (new Rect(Screen.width*0.1645833f,Screen.height*0.121875f,Screen.width*0.0875f, Screen.height*0.028125f),L("/NAME/Name"),"inGameStoreTableHeader");
		GUI.Label (new Rect(Screen.width*0.7020833f,Screen.height*0.121875f,Screen.width*0.0875f, Screen.height*0.028125f),L("/COST/Cost"),"inGameStoreTableHeader");
		
		
		// Shows the current credits padded to three digits, such as 007. When an item is selected,
		// its cost is shown next to them as a negative amount.
		GUILayout.BeginArea(StoreCreditsArea());
		GUILayout.Label(L("/SPACE_CHIPS/Space Chips: "), "inGameStoreCreditsLabel");
		GUILayout.BeginHorizontal();
		GUILayout.Label (string.Empty + GameStateCS.Credits.credits.ToString("000"),"inGameStoreCredits");
		GUILayout.Label (selectedStoreItem == null ? string.Empty : "-"+selectedStoreItem.costCredits,"inGameStoreCreditsAdd");
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		
		if (selectedStoreItem != null) {
			// An owned item gets an info line and an idle "Owned" label in place of a buy button.
			if (selectedStoreItem.HasItem()) {
				GUI.Label (inGameStoreRect(),L("/ALREADY_PURCHASED/Already Purchased Item."),"inGameStoreInfo");
				GUI.Label (BuyButtonArea(),L("/OWNED/Owned"),"inGameStoreBuyButtonIdle");
			}
			else {
				// A purchase is pending or has failed, so its status text takes the place of the
				// icon and description.
				if (puschaseStatus != PurchaseStatus.noPurchase) {
					GUI.Label (inGameStoreRect (),getPurchaseLabel (),"inGameStoreInfo");
				}
				else{
					GUILayout.BeginArea (inGameStoreRect ());
					GUILayout.BeginHorizontal ();
					// The icon is laid out as a square, with both sides equal to the info rect's
					// height.
					GUILayout.Label (storeIcons [selectedStoreItem.storeIDX], "InventorySmallabel", GUILayout.Height (inGameStoreRect ().height), GUILayout.Width (inGameStoreRect ().height));
					GUILayout.Label ("", GUILayout.Width (Screen.width * 0.01f));
					GUILayout.Label (selectedStoreItem.description,selectedStoreItem.CanBuy()?"inGameStoreInfo":"inGameStoreInfoRed", GUILayout.Height (inGameStoreRect ().height));
					GUILayout.EndHorizontal ();
					GUILayout.EndArea ();

				}
				// Names the next control "Buy" so it can be found through GUI focus.
				GUI.SetNextControlName("Buy");
				Debug.Log(GUI.GetNameOfFocusedControl());
				if(selectedStoreItem.CanBuy() ) { 

					// Runs on a click of the Buy button or on a double-click raised in the list
					// earlier in this pass. The flag is cleared first so the purchase runs only
					// once.
					if(GUI.Button(BuyButtonArea(),L("/BUY/Buy"),"inGameStoreBuyButton") || buyItemInStore) {
						buyItemInStore=false;
						if(selectedStoreItem.Buy()) {
							// Item index 0 unlocks the Cardboard achievement; any other item
							// unlocks buyShop.
							if(selectedStoreItem.storeIDX==0)
							{
								GameStateCS.achivements.unlockAchivement(Achivements.AchivementType.Cardboard);
							}
							else{
								GameStateCS.achivements.unlockAchivement(Achivements.AchivementType.buyShop);
							}
							GameStateCS.achivements.updateAchivementCriteria(Achivements.AchivementType.spend100cred,selectedStoreItem.costCredits);
							GameStateCS.achivements.setAchivementCriteria(Achivements.AchivementType.cargoo200,GameStateCS.playerShip.shipSize);
							GameStateCS.achivements.setAchivementCriteria(Achivements.AchivementType.highFirePower,GameStateCS.playerShip.shipStrength);

							GameStateCS.achivements.updateAchivementCriteria (Achivements.AchivementType.ownall, 1);

							// Only the first affected value decides the category. Its flag slot is
							// the index minus that category's start index; for example, storeIDX
							// 12 with a start index of 10 marks slot 2.
							if(selectedStoreItem.avalues[0].vType == GameStateCS.AffectedShipValueType.shipSize)
							{
								Debug.Log("selectedStoreItem.storeIDX"+selectedStoreItem.storeIDX + " GameStateCS.storeCargoStartIdx"+GameStateCS.storeCargoStartIdx);
								GameStateCS.achivements.storeCargo[selectedStoreItem.storeIDX-GameStateCS.storeCargoStartIdx]=true; 
								GameStateCS.achivements.checkAchivementCriteria(Achivements.AchivementType.cargo);
							}
							if(selectedStoreItem.avalues[0].vType == GameStateCS.AffectedShipValueType.shipSpeed)
							{
								GameStateCS.achivements.storeSpeed[selectedStoreItem.storeIDX-GameStateCS.storeSpeedStartIdx]=true; 
								GameStateCS.achivements.checkAchivementCriteria(Achivements.AchivementType.speed);
							}
							if(selectedStoreItem.avalues[0].vType == GameStateCS.AffectedShipValueType.shipStrength)
							{
								GameStateCS.achivements.storeStr[selectedStoreItem.storeIDX-GameStateCS.storeStrStartIdx]=true; 
								GameStateCS.achivements.checkAchivementCriteria(Achivements.AchivementType.firepower);
							}
							if(selectedStoreItem.avalues[0].vType == GameStateCS.AffectedShipValueType.shipArmor)
							{
								GameStateCS.achivements.storeArmor[selectedStoreItem.storeIDX-GameStateCS.storeArmorStartIdx]=true; 
								GameStateCS.achivements.checkAchivementCriteria(Achivements.AchivementType.armor);
							}


								GameStateCS.achivements.checkAchivementCriteria (Achivements.AchivementType.allitem);

						}
						// Whether Buy succeeded or not, the selection is cleared and the game is
						// saved.
						selectedStoreItem = null;
						SaveGame();
						playRandomButtonSound();
						
						
						
					}

				}
				else
				{
					// Runs when the player lacks the credits, and offers to buy credits through
					// the platform.
					EnableHint (HintType.shopNoCredits1);
					if(puschaseStatus != PurchaseStatus.noPurchase){
						if(puschaseStatus == PurchaseStatus.puchaseFailed){
							// After a failure the button turns into Ok, which brings back the
							// normal Buy Chips button.
							if(GUI.Button(BuyButtonArea(),L("/OK/Ok."),"inGameStoreBuyButton") ){
								puschaseStatus = PurchaseStatus.noPurchase;
							}
						}
						else{
							GUI.Label(BuyButtonArea(),L("/HOLD_ON/Hold on.."),"inGameStoreBuyButtonIdle");
						}

					}
					 else	if(GUI.Button(BuyButtonArea(),PlatformDependent.isInAppAvailable()?L("/BUY_CHIPS/Buy Chips"):L("/BUY/Buy")  ,"inGameStoreBuyButton")||MyGetButtonDown("O") ) {
						// Starts a platform credit purchase and marks it pending. The panel then
						// shows "Hold on.." until CheckIfAddCredits changes the status.
						buyItemInStore=false;
						PlatformDependent.BuyCredits();
						puschaseStatus = PurchaseStatus.purchasePending;
					}
				}
			}
		}
		else
		{
			GUI.Label (inGameStoreRect(),L("/PLEASE_SELECT_ITEM/Please select an item."),"inGameStoreInfo");
			GUI.Label (BuyButtonArea(),L("/BUY/Buy"),"inGameStoreBuyButtonIdle");
		}
		EnableHint (HintType.Shop1);
		EnableHint (HintType.Shop2);
		EnableHint (HintType.Shop3);
		
	}

	/// <summary>
	/// Called to poll the outcome of platform store actions, which are written to PlayerPrefs under
	/// "sb_result". Returns true only when 100 or 1000 credits were added; every other outcome
	/// returns false. It also lists the store until a product response arrives, and on Kongregate
	/// it starts the store when not yet running on Kongregate.
	/// </summary>
	bool CheckIfAddCredits () {
		if (!PlatformDependent.storeListed) {
			PlatformDependent.ListStore ();
		}
		
		if (PlatformDependent.kongregate && !Kongregate.isKongregate) {
			PlatformDependent.InitStore ();
		}
		
		
		
		String sb_result = PlayerPrefs.GetString ("sb_result");
		if (sb_result == string.Empty) {
			return false;		
		}
		// The stored value is fields split by '|': a status first, then a product id or other
		// data.
		String[] vsplit = sb_result.Split ('|');
		if (vsplit.Length > 0) {
			if ( vsplit [0] == "purchaseComplete" || vsplit [0] == "purchaseRestored") {
				// The plain, HD and Free product ids each grant the same amount.
				if ( vsplit [1] == "100creds" || vsplit [1] ==  "100credsHD" || vsplit [1] ==  "100credsFree") {							
					
					GameStateCS.Credits.Add (100);
					GameStateCS.achivements.updateAchivementCriteria (Achivements.AchivementType.earnMoreThan1000Credits, 100);
					
					// Clearing the stored result makes each purchase count once; the next poll
					// finds an empty string and returns at once.
					PlayerPrefs.SetString ("sb_result", string.Empty);
					return true;
				} else if (vsplit [1] == "1000creds" || vsplit [1] == "1000credsHD" || vsplit [1] == "1000credsFree") {
					
					GameStateCS.Credits.Add (1000);
					GameStateCS.achivements.updateAchivementCriteria (Achivements.AchivementType.earnMoreThan1000Credits, 100);
					
					PlayerPrefs.SetString ("sb_result", string.Empty);
					return true;
				}
				else if( vsplit [1] == "HD")
				{
					// These unlock purchases set PlayerPrefs flags and reinitialise HD and
					// resources. They do not return here, so they fall through to the final false.
					PlayerPrefs.SetInt("HD",1);
					HD.Init();
					LoadResources();
					PlayerPrefs.SetString ("sb_result", string.Empty);
				}
				else if( vsplit [1] == "HDFree")
				{
					PlayerPrefs.SetInt("HD",1);
					PlayerPrefs.SetInt("Full",1);
					HD.Init();
					LoadResources();
					PlayerPrefs.SetString ("sb_result", string.Empty);
				}
				else if( vsplit [1] == "FreeToFull")
				{
					PlayerPrefs.SetInt("Full",1);
					HD.Init();
					PlayerPrefs.SetString ("sb_result", string.Empty);
				}
				
				// A completed or restored purchase always ends the pending state, even for a
				// product id not matched above. In that case the stored string is not cleared.
				puschaseStatus = PurchaseStatus.noPurchase;
			}

		}
		// A failure clears the stored result and sets the status that shows the Ok button in the
		// store.
		if (vsplit.Length > 0 && vsplit [0] == "purchaseFailed") {
			puschaseStatus = PurchaseStatus.puchaseFailed;
			
			PlayerPrefs.SetString ("sb_result", string.Empty);
			return false;
		}
		if (vsplit.Length > 0 && vsplit [0] == "didFailToReceiveAd") {
			PlatformDependent.HideAdmob ();
			PlayerPrefs.SetString ("sb_result", string.Empty);
			return false;
		}
		// A product listing response: field 2 is logged as the product and field 1 as the price.
		// Setting storeListed stops the ListStore call at the top of later polls.
		if (vsplit.Length > 0 && vsplit [0] == "productsRequest" ) {
			PlayerPrefs.SetString ("sb_result", string.Empty);
			
			Debug.Log ("Got Product Response for : " + vsplit [2] + " price " + vsplit [1]);
			PlatformDependent.storeListed = true;
			
			return false;
		}
		
		// Any other status is left stored and changes nothing.
		return false;
	}

	/// <summary>
	/// Draws the bank: the balance, four mode buttons and a slider with an action button for the
	/// current bankState, followed by a text panel on fees and interest.
	/// </summary>
	void RenderBank() {
		
		columnsInScreen = 2;
		rowsInScreen = 2;
		RenderHangarBG(true);
		RenderBG(bankBG);
		RenderHUD();
		RenderHudSeperator(HudSeperatorEventNoLoot);
		RenderTimeLocattion(string.Empty);
		
		
		renderHangarButton();
		
		GUILayout.BeginArea(new Rect(Screen.width*0.5f,Screen.height*0.0625f
		                             ,Screen.width*0.31458f,Screen.height*0.096f));
		GUILayout.Label(L("/BALANCE/Balance"),"BankBalanceTitle");
		GUILayout.Label("‡"+GameStateCS.playerShip.cashInBank,"BankBalance");
		GUILayout.EndArea();
		
		GUILayout.BeginArea(lowerMainButtonArea());
		GUILayout.BeginVertical();
		// With less than 60 left until the end of the day, the mode buttons are hidden. The
		// bankState slider below still draws.
		if(GameStateCS.timeLeftUntilEndOfDay()<60)
		{ 
			GUILayout.Label(L("/BANK_CLOSED/Bank is closed. Come back after refueling."),"HangarRedLabel");
			
		}
		else{
			if(GameStateCS.playerShip.debt>0)
			{
				GUILayout.Label(L("/DEBT/Debt: ")+ GameStateCS.playerShip.debt,"HangarRedLabel");
			}
			else
				GUILayout.Label(string.Empty,"HangarRedLabel");
			
			
			GUILayout.BeginHorizontal();
			
			if (MenuButtonLayout (L("/DEPOSIT/Deposit"), GUI.skin.customStyles [7], 
			                      baseButtonWidth(),baseButtonHeight()) ) {
				// Each mode button sets bankValue to 0 so the slider starts empty when the mode
				// changes.
				bankValue = 0;
				bankState=BankState.Deposit;
				
				playRandomButtonSound();
			}
			if (MenuButtonLayout (L("/WITHDRAW/Withdraw"), GUI.skin.customStyles [7], 
			                      baseButtonWidth(),baseButtonHeight()) ) {
				bankValue = 0;
				bankState=BankState.Withdraw;
				
				playRandomButtonSound();
			}
			
			
			
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			if (MenuButtonLayout (L("/LOAN/Loan"), GUI.skin.customStyles [7], 
			                      baseButtonWidth(),baseButtonHeight()) ) {
				bankValue = 0;
				bankState=BankState.Borrow;
				
				playRandomButtonSound();
			}
			
			if (MenuButtonLayout (L("/REPAY/Repay"), GUI.skin.customStyles [7], 
			                      baseButtonWidth(),baseButtonHeight())
			    ) {
				bankValue = 0;
				bankState= BankState.Repay;
				
				playRandomButtonSound();
			}
			GUILayout.EndHorizontal();
		}
		GUILayout.EndVertical();
		GUILayout.EndArea();
		

		
		switch( bankState ) {
			
		case BankState.Withdraw:
			if(GameStateCS.playerShip.cashInBank >0)
			{
				renderSliderActiveBackground();
				// The slider is bounded by the cash held in the bank; the deposit case bounds it
				// by the cash on hand.
				bankValue =(int)  renderSlider (bankValue, GameStateCS.playerShip.cashInBank, 0);
				if (ActionButton(L("/WITHDRAW/Withdraw")+" " + L ("/CASH_SIGN/‡")+bankValue) ) {
					GameStateCS.Withdraw(bankValue);
					bankValue=0;
				}
				EnableHint (HintType.Bank5);
			}
			break;
		case BankState.Deposit:
			if(GameStateCS.playerShip.cash >0)
			{
				renderSliderActiveBackground();
				bankValue =(int)  renderSlider (bankValue, GameStateCS.playerShip.cash, 0);
				if (ActionButton(L("/DEPOSIT/Deposit")+" " + L ("/CASH_SIGN/‡")+bankValue) ) {
					GameStateCS.Deposit(	 bankValue);
					bankValue=0;
				}
				EnableHint (HintType.Bank5);
			}
			break;
			
		case BankState.Borrow:
			// The loan cap is the smallest of 10000, five times total cash, and 30000 minus
			// current debt. Example: total cash 1500 and debt 25000 give min(10000, 7500, 5000) =
			// 5000.
			int maxBorrow = Mathf.Min(10000,Mathf.Min ( GameStateCS.TotalCash.totalcash*5,( 30000-GameStateCS.playerShip.debt)));
			if(maxBorrow >0)
			{
				renderSliderActiveBackground();
				bankValue =(int)  renderSlider (bankValue, maxBorrow, 0);
				if (ActionButton(L("/BORROW/Borrow")+" " + L ("/CASH_SIGN/‡")+bankValue) ) {
					GameStateCS.Borrow(	 bankValue);
					bankValue=0;
				}
			}
			else{
				// At a cap of zero or less, the button only shows the limit text, and its click
				// does nothing.
				ActionButton(L("/MAX_BORROWED/Maximum amount borrowed"));
			}
			EnableHint (HintType.Bank4);
			EnableHint (HintType.Bank5);
			break;
			
		case BankState.Repay:
			renderSliderActiveBackground();
			// Repayment is capped by both cash and debt; for example, cash 300 and debt 1200 allow
			// at most 300.
			int maxRepay = Mathf.Min (GameStateCS.playerShip.cash, GameStateCS.playerShip.debt);
			if(maxRepay >0)
			{
				bankValue =(int)  renderSlider (bankValue, maxRepay , 0);
				
				
				if (ActionButton(L("/REPAY/Repay")+" " + L ("/CASH_SIGN/‡")+bankValue) ) {
					GameStateCS.Repay(	 bankValue);
					bankValue=0;
				}
			}
			break;
		};
		
		// These values only feed the info text below.
		float dailyInterest = 5f;
		// Turns the multiplier into a percent; for example, DebtMultiplier() of 1.15 shows as
		// 15.00.
		float debtMultiplier=(GameStateCS.DebtMultiplier()-1)*100f;
		float Withdrawcommision = 0.5f;
		float Depositcommission = 2f;
		
		GUI.Label (InfoPanelFull(), 
		           L("/BANK_LABEL_00/The bank will take [good care of] your money.\n")+
		           L("/BANK_LABEL_01/Commisions: Deposit ")+Depositcommission.ToString("0.00")+
		           L("/BANK_LABEL_02/% Widthdraw ")+Withdrawcommision.ToString("0.00")+"%\n"+L("/BANK_LABEL_03/The current standing loan interest is:")+
		           (debtMultiplier).ToString("0.00")+L("/BANK_LABEL_04/% with an additional ")+(dailyInterest).ToString("0.00")+L("/BANK_LABEL_05/% after every refuel"  ));
		
		EnableHint (HintType.Bank1);
		EnableHint (HintType.Bank2);
		EnableHint (HintType.Bank3);
	}

	/// <summary>
	/// Layout rects and button sizes below are fractions of the screen size, so they scale with the
	/// resolution.
	/// </summary>
	Rect mainAreaRect () {
		return new Rect(Screen.width * .31f, Screen.height * .17f, Screen.width * .43f, Screen.height* .35f);
	}
	
	Rect mainNewsBankRect () {
		return new Rect(Screen.width * 0.22f, Screen.height * .23f, Screen.width * .64f, Screen.height * .28f);
	}
	
	/// <summary>
	/// Moves focus to the hidden zero-size label that RenderHangar names "null", taking focus off
	/// every visible button, and clears the hangar's chosen action.
	/// </summary>
	void clearHangarState() {
		GUI.FocusControl("null");
		
		hangarButton = HangarButton.none;
	}
	Rect lowerMainButtonArea() {
		return new Rect(Screen.width * .304f, Screen.height * .2656f, Screen.width * .3958f, Screen.height * .2656f);
	}
	
	
	
	GUILayoutOption baseButtonWidth() {
		return GUILayout.Width(Screen.width * .208f);
	}
	
	GUILayoutOption baseButtonHeight() {
		return GUILayout.Height(Screen.height * .109375f);
	}
	
	
	
	/// <summary>
	/// Draws the hangar home screen: Repair, Bank, Travel or Refuel, and Shop buttons, a panel for
	/// the chosen action, and a strip of up to five owned items.
	/// </summary>
	void RenderHangar() {
		RenderHangarBG (false);
		RenderHeadboard ();
		RenderHUD ();	
		RenderHudSeperator (HudSeperatorEventNoLoot);
		RenderTimeLocattion (GameStateCS.homeName);
		columnsInScreen = 2;
		rowsInScreen = 2;
		
		renderMapButton ();
		// An invisible control that clearHangarState can focus to clear button focus.
		GUI.SetNextControlName("null");
		GUI.Label(new Rect(0,0,0,0),string.Empty);
		
		PlayMusic (MusicMenu);
		if (GameStateCS.playerShip.shipHealth < 100 && hangarButton == HangarButton.none) {
			GUI.Label (GetBuysellButtonArea (), L("/YOU_SHIP_IS_DAMAGED/Your ship is damaged!"), "HangarRedLabel");
		}
		
		GUILayout.BeginArea (lowerMainButtonArea());
		GUILayout.BeginVertical();
		
		GUILayout.Label(string.Empty,"HangarRedLabel");
		// TOP ROW: REPAIR / BANK
		GUILayout.BeginHorizontal ();
		GUI.SetNextControlName("RepairButton");
		if (MenuButtonLayout (L("/REPAIR_BUTTON/Repair"), GUI.skin.customStyles [7], 
		                      baseButtonWidth(),baseButtonHeight()) ) {
			// Repair mode is entered only when the ship is damaged; at full health the click only
			// clears the hangar state.
			if(GameStateCS.playerShip.shipHealth < 100) {

				GUI.FocusControl("RepairButton");
				// The repair amount starts at the largest repair GameStateCS allows.
				repairValue = GameStateCS.maxRepairAmount();
				hangarButton = HangarButton.repair;
				playRandomButtonSound();
			}
			else{
				clearHangarState();
			}
			
		}
		if (MenuButtonLayout (L("/BANK_BUTTON/Bank"), GUI.skin.customStyles [7], 
		                      baseButtonWidth(),baseButtonHeight()) ) {
			clearHangarState();
			
			screenName = ScreenName.bank;
			playRandomButtonSound();
			
		}
		GUILayout.EndHorizontal();
		
		// BOTTOM ROW: REFUEL / STORE
		GUILayout.BeginHorizontal ();
		// At the start of a day the slot offers Travel to the map; later in the day it offers
		// Refuel, or End game on the last day.
		if (GameStateCS.isStartOfDay()) {
			if (MenuButtonLayout (L("/TRAVEL_BUTTON/Travel"), GUI.skin.customStyles [7], 
			                      baseButtonWidth(),baseButtonHeight())) {
				screenName = ScreenName.map;
				playRandomButtonSound();
			}
		}
		else{
			
			GUI.SetNextControlName("RefuelButton");
			String txt =  GameStateCS.IsLastDay()? L("/ENDGAME_BUTTON/End game"):L("/REFUEL_BUTTON/Refuel");
			if (MenuButtonLayout (txt, GUI.skin.customStyles [7],
			                      baseButtonWidth(),baseButtonHeight())){
				{
					GUI.FocusControl("RefuelButton");
					hangarButton = HangarButton.refuel;
					playRandomButtonSound();
				}
				
			}
		}
		if (MenuButtonLayout (L("/SHOP_BUTTON/Shop"), GUI.skin.customStyles [7], 
		                      baseButtonWidth(),baseButtonHeight())) {
			clearHangarState();
			// Opening the shop clears any earlier selection.
			selectedStoreItem = null;
			screenName = ScreenName.inGameStore;
			playRandomButtonSound();
			
		}
		GUILayout.EndHorizontal();
		
		
		
		
		
		
		GUILayout.EndVertical();
		GUILayout.EndArea ();
		
		RenderHangarActionButton();
		RenderShipInfoNoArmor (true);
		
		GUILayout.BeginArea (InfoPanelLeftAndMiddle ());
		
		GUILayout.BeginHorizontal ();
		int n = 0;
		// Items whose lookup is null and index 999 are skipped, and only counted items move n
		// toward the limit of five.
		foreach (int storeItemIdx in GameStateCS.playerShip.itemsInventory.myArray) {
			GameStateCS.StoreItem storeItem = (GameStateCS.StoreItem )GameStateCS.storeTable[storeItemIdx];
			if(storeItem == null)
				continue;
			if(storeItemIdx==999)
				continue;
			if(n>=5)
				break;
			GUILayout.BeginVertical();
			
			GUILayout.Label(storeIcons[storeItem.storeIDX],"InventorySmallabel", GUILayout.Height(Screen.height * .13f),
			                GUILayout.Width(Screen.height * .13f));
			GUILayout.Label(storeItem.name,"InventorySmallabel", GUILayout.Width(Screen.height * .13f));
			GUILayout.EndVertical();
			n++;
		}
		// With no items shown, a welcome message takes their place, with a damage note when health
		// is below 100.
		if (n == 0) {
			String damaged=string.Empty;
			if(GameStateCS.playerShip.shipHealth < 100)
			{
				damaged = L("/HQ_LABEL_AND_DAMAGED/ and damaged");
			}
			GUILayout.Label (L("/HQ_LABEL_00/Welcome home, Sir.\nOur ship is weak")+damaged+L("/HQ_LABEL_01/.\nHave you considered buying upgrades in the shop?"), GUI.skin.customStyles [48]);
		}
		
		GUILayout.EndHorizontal();
		
		GUILayout.EndArea ();
		// Refuel hint shows once less than half of the day's time is left.
		if (GameStateCS.timeLeftTillDayInRatio() < 0.5f) {
			EnableHint(HintType.HangarFuel);
		}
		if (GameStateCS.playerShip.shipHealth < 100) {
			EnableHint(HintType.HangarRepair1);
		}
		if (GameStateCS.playerShip.shipHealth < 100 && hangarButton == HangarButton.repair) {
			EnableHint(HintType.HangarRepair2);
		}
		// Cargo hints show when inventory is within 10 of total size; for example, totalSize 100
		// triggers them at 91 or more.
		if (GameStateCS.getTotalInv() > (GameStateCS.playerShip.totalSize-10)) {
			EnableHint(HintType.FullCargo);
			EnableHint(HintType.FullCargo2);
		}
		
	}
}
