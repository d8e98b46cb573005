/*
 * Immediate-mode GUI for the game's menus: the main screen, ship selection, pause, game-type
 * choice and a hidden debug screen, plus saving and loading a run through PlayerPrefs and a family
 * of info-panel rectangles. Each Render method runs once per OnGUI pass and draws its controls. It
 * moves between screens by assigning screenName, so the next pass draws another screen. The fields
 * screenName and beforePauseScreen are shared across these screens. beforePauseScreen holds the
 * screen a paused game came from, or ScreenName.last when no game is paused in memory.
 * startNewGame leads to ship selection, and startGame then hands off to the news screen.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class GuiCS : MonoBehaviour {
    /// <summary>
    /// This function renders the main sreen
    /// </summary>
    void RenderMainScreen ()
    {
        // The background is looked up by the current screen's enum value, so screenMenuBGs must
        // have an entry at that index.
        RenderAcceleratedBGFS (screenMenuBGs [(int)screenName]);
        
        GUI.Label (new Rect (Screen.width*0.1f,Screen.height*0.1f, Screen.width*0.25f , Screen.height*0.2f),"Version: 15-07-13 1.015OUYA");
        
        // Invisible square in the top-left corner, 20% of the screen width on each side. While
        // debugGame is set, each tap adds to dbgCount. On the fifth tap the count exceeds 4 and
        // the Debug button further down starts to appear.
        if (GUI.Button (new Rect (0,0, Screen.width*0.2f , Screen.width*0.2f),string.Empty,"TransparantButton"))
        {
            if(debugGame){
                dbgCount ++;                
            }
        }
        
        GUI.DrawTexture (new Rect ( Screen.width*0.6f,Screen.height*0.0625f, Screen.width*0.53333336f , Screen.height*0.8f), logo);
        
        GUI.DrawTexture (new Rect ( Screen.width*0.65f,Screen.height*0.853125f, Screen.width*0.26666668f , Screen.height*0.4f), veldelinLogo);
        // The transparent button is drawn over the same rectangle as the logo texture, so tapping
        // the logo unlocks the logo achievement and then calls openWebsite(false).
        if (  GUI.Button (new Rect ( Screen.width*0.65f,Screen.height*0.853125f, Screen.width*0.26666668f , Screen.height*0.4f),string.Empty,"TransparantButton"))
        {
            GameStateCS.achivements.unlockAchivement(Achivements.AchivementType.logo);
            openWebsite(false);
        }
        
        RenderMusicOnOffButtion(new Rect (Screen.width*0.06458333f ,Screen.height * 0.865625f ,Screen.width*0.06666667f,Screen.height*0.1f));
        
        // The && chain short-circuits, so the upgrade button is only drawn, and can only be
        // clicked, when both platform checks pass.
        if ( !HD.isHD () && !PlatformDependent.kongregate && GUI.Button (new Rect (Screen.width*0.03f,Screen.height*0.7f, Screen.width*0.25f , Screen.height*0.13f), L("/UPGRADE_TO_HD/Upgrade to HD+")))
        {
            PlatformDependent.BuyHD();
        }
            
        
        if (HD.isFreeApp ())
        {
            if ( GUI.Button (new Rect (Screen.width*0.03f,Screen.height*0.5f, Screen.width*0.25f , Screen.height*0.13f), L("/BUY_FULL_GAME/Buy Full Game")))
            {
                // When noKongregateKreds is set, the buy button calls OpenWebsite instead of
                // BuyFull.
                if (PlatformDependent.noKongregateKreds)
                {
                    PlatformDependent.OpenWebsite();
                }
                else
                {
                    PlatformDependent.BuyFull();
                } 
            }
            // The ad area is recomputed every frame from the screen size and truncated to ints for
            // ShowAdmob. At 1280x720 it gives x 0, y 360, width 935 (from 935.04) and height 108,
            // in the argument order written below.
            Rect r = new Rect(Screen.width * 0f,Screen.height*0.5f,Screen.width*0.73050000f,Screen.height*0.15f);
            PlatformDependent.ShowAdmob((int)r.x,(int)r.y,(int)r.height,(int)r.width);
        }
        
        // The menu buttons are stacked in a vertical layout inside this area. Buttons that lead
        // away from the main screen call HideAdmob first, so the banner shown for free apps does
        // not stay over other screens.
        GUILayout.BeginArea( new Rect (Screen.width*0.59583336f,Screen.height*0.290625f,Screen.width*0.35416666f,Screen.height*0.6f));
        GUILayout.BeginVertical ();
        
        
        
        // A beforePauseScreen other than last means a game is paused in memory, and Resume returns
        // to it directly. Otherwise Resume is offered only when a saved game exists and the app is
        // not free; in that case it reloads the run from PlayerPrefs.
        if(beforePauseScreen != ScreenName.last){
            if (MenuButtonLayout(L("/RESUME_GAME/Resume Game")))
            {
                Debug.Log ("Press Button "+pressButton + " max but"+ maxButtonsInScreen);

                PlatformDependent.HideAdmob();
                if(beforePauseScreen != ScreenName.last)
                {
                    playRandomButtonSound();
                    // Restore the paused screen, then clear beforePauseScreen to last so this menu
                    // no longer offers an in-memory resume.
                    screenName = beforePauseScreen;
                    beforePauseScreen = ScreenName.last;
                }
            }}else if (PlayerPrefs.GetString ("SaveGame")=="Yes" && !HD.isFreeApp ())
            {
                if (MenuButtonLayout(L("/RESUME_GAME/Resume Game")))
                {
                    Debug.Log ("Press Button "+pressButton + " max but"+ maxButtonsInScreen);
                                    
                    PlatformDependent.HideAdmob();
                    playRandomButtonSound();
                    LoadGame ();  
                }
            }
        
            
        if (  MenuButtonLayout (L("/NEW_GAME/New Game")))
        {
            PlatformDependent.HideAdmob();
            playRandomButtonSound();
            startNewGame ();
        }
        if (PlatformDependent.isLeaderboardsAvailable() && MenuButtonLayout (L("/LEADERBOARDS/Leaderboards")))
        {
            PlatformDependent.HideAdmob();
            playRandomButtonSound();
            PlatformDependent.ShowLeaderBoards ();
        }

        // PlayerPrefs.GetInt returns 0 when "High Score" is missing, so the challenge button stays
        // hidden until a positive score has been stored.
        int score = PlayerPrefs.GetInt("High Score");
        if (score > 0
            && PlatformDependent.isLeaderboardsAvailable()
            && MenuButtonLayout(L("/CHALLENGE_A_FRIEND/Challenge A Friend")))
        {
            PlatformDependent.HideAdmob();
            PlatformDependent.Challange(score);
        }

        // dbgCount only grows through the hidden corner button, so this needs debugGame plus five
        // taps.
        if (dbgCount > 4 && debugGame && GUILayout.Button ("Debug"))
        {
            PlatformDependent.HideAdmob();
            playRandomButtonSound();
            screenName = ScreenName.debugScreen ;
        }
        
        
        if (MenuButtonLayout (L("/MORE_GAMES/More games")))
        {
            PlatformDependent.HideAdmob();
            openWebsite(true);
        }
        if (MenuButtonLayout (L("/TIP_DEVELOPER/Like Star Shipping? Give us a tip!")))
        {
            PlatformDependent.TipDeveloper();
        }
        if (HD.AllowQuit () && MenuButtonLayout (L("/QUIT/Quit")))
            Application.Quit ();
        
        GUILayout.EndVertical();
        GUILayout.EndArea();
        
        // The failure popup is drawn after the layout area is closed, so it appears on top of the
        // menu.
        if (puschaseStatus == PurchaseStatus.puchaseFailed){
            RenderPopUpBuyFail ();
        }
    }

    /// <summary>
    /// Resets per-run UI state before ship selection. It forces a quick game, the first ship, no
    /// pending purchase, no destination and a full tank (fueling 1). beforePauseScreen is cleared,
    /// so the main menu no longer offers to resume the abandoned game. Planet assets are randomized
    /// only when HD.isHD() is true, but planet positions are randomized for every new game.
    /// </summary>
    void startNewGame ()
    {
        GameStateCS.Credits.FirstTime ();
        GameStateCS.setGameLength(GameStateCS.GameLengthType.quickGame);

        shipSelected = GameStateCS.PlayerShipType.ship1;
        puschaseStatus = PurchaseStatus.noPurchase;
        destination = -1;
        fueling = 1f;
        beforePauseScreen = ScreenName.last;
        screenName = ScreenName.charSelect;
        shipUpgraded = false;
        GameStateCS.achivements.NewGame ();

        if (HD.isHD ()){
            RandomizePlanets (HD.getResourcesPrefix ());
        }
        RandomizePlanetPos ();
        
        
    }

    /// <summary>
    /// Called once the chosen ship has been paid for. It clears spaceCreditsAdded, starts the run
    /// in GameStateCS with that ship and moves to the news screen.
    /// </summary>
    void startGame(GameStateCS.PlayerShipType inShip)
    {
        spaceCreditsAdded = false;
        GameStateCS.InitGame(inShip);
        screenName = ScreenName.news;
    }
    
    /// <summary>
    /// The stats panel indexes availablePlayerShips by the shipSelected enum value, so the list
    /// order must match PlayerShipType.
    /// </summary>
    void RenderCharSelect ()
    {
        GameStateCS.PlayerShip ship = GameStateCS.availablePlayerShips [(int)shipSelected];
        
        RenderBG (shipSelectBG[(int)shipSelected]);
        // Back, or the "A" input, drops the choice to ship1 and returns to the main screen. The
        // early return skips the rest of the frame's drawing.
        if (GUI.Button (StoreExitButtonRect(), L("/BACK/Back"),"ShopExitButton") || MyGetButtonDown ("A"))
        {
            shipSelected = GameStateCS.PlayerShipType.ship1;
            GUI.FocusControl ("null");
            screenName = ScreenName.mainScreen;
            playRandomButtonSound();
            return;
        }
        // With HD.isHD() true and HD.isHDTextures3x4() false, the header and list move up by 5% of
        // the screen height, and the list area grows by the same amount so its bottom edge stays
        // put. At 720 px high the shift is 36 px.
        float SubTractFrom = 0;
        if (HD.isHD () && !HD.isHDTextures3x4 ())
        {
            SubTractFrom = Screen.height*0.05f;
        }
        GUI.Label (new Rect (Screen.width*0.060416665f,Screen.height*0.090625f -SubTractFrom  , Screen.width*0.25f , Screen.height*0.053125f),L("/CHOOSE_YOUR_SHIP/Choose Your Ship"),"shipSelectHeader");
        GUILayout.BeginArea ( new Rect (Screen.width*0.060416665f,Screen.height*0.153125f-SubTractFrom ,Screen.width*0.25f,Screen.height*0.625f + SubTractFrom));
        GUILayout.BeginVertical();
        foreach (GameStateCS.PlayerShip pS in GameStateCS.availablePlayerShips)
        {
            // Ships whose type value is above 2 are hidden unless HD.isHD() is true.
            if (!HD.isHD () && (int)pS.shipType >2)
            {
                continue;   
            }
            GUI.SetNextControlName ("Button" + pS.shipType);
            
            // When currentButtonInScreen equals a ship's type value, that ship becomes selected
            // while the list is drawn. This lets button navigation drive the selection without a
            // click.
            if ( (int)pS.shipType == currentButtonInScreen)
            {
                
                shipSelected = pS.shipType;
            }
            if (MenuButtonLayout (pS.shipName))
                
            {
                shipSelected = pS.shipType;
                currentButtonInScreen = (int)pS.shipType;
                playRandomButtonSound();

                GUI.FocusControl ("Button"+(maxButtonsInScreen -1));
            }
            
            // Keyboard focus follows the selected ship's named control, so the highlighted button
            // matches the stats shown.
            if (shipSelected == pS.shipType)
            {
                GUI.FocusControl ("Button" + pS.shipType);              
            }
        }
        GUILayout.EndVertical();
        GUILayout.EndArea ();
        
        GUILayout.BeginArea (new Rect (Screen.width*0.7083333f,Screen.height*0.1875f,Screen.width*0.14583333f,Screen.height*0.203125f));
        GUILayout.BeginVertical();
        GUILayout.Label (L("/SPEED/Speed"),"shipSelectStat");
        GUILayout.Label (L("/FIREPOWER/Fire Power:"),"shipSelectStat");
        GUILayout.Label (L("/ARMOR/Armor:"),"shipSelectStat");
        GUILayout.Label (L("/CARGO/Cargo:"),"shipSelectStat");
        GUILayout.EndVertical();
        
        GUILayout.EndArea ();
        
        GUILayout.BeginArea (new Rect (Screen.width*0.86041665f,Screen.height*0.1875f,Screen.width*0.054166667f,Screen.height*0.203125f));
        GUILayout.BeginVertical();
        GUILayout.Label ("" + ship.shipSpeed,"shipSelectStat");
        GUILayout.Label ("" + ship.shipStrength,"shipSelectStat");
        GUILayout.Label ("" + ship.shipArmor,"shipSelectStat");
        GUILayout.Label ("" + ship.shipSize,"shipSelectStat");
        GUILayout.EndVertical();
        
        GUILayout.EndArea ();
        
        
        GUILayout.BeginArea (new Rect (Screen.width*0.7083333f  ,Screen.height*0.434375f  ,Screen.width*0.25f,Screen.height*0.0625f));
        GUILayout.BeginHorizontal();
        GUILayout.Label (L("/COST_00/Cost: "),"shipSelectStat");
        GUILayout.Label (credsIcon,"shipSelectStat",new GUILayoutOption[]{GUILayout.Height (Screen.height*0.06f),GUILayout.Width (Screen.width*0.035f)});
        // Costs above zero are shown as a number; zero and anything lower show the Free text.
        string cost = ship.costCredits> 0 ? "" +ship.costCredits :  L("/FREE/Free");
        GUILayout.Label (cost,"shipSelectStat");

        GUILayout.EndHorizontal();
        GUILayout.EndArea ();
        
        GUILayout.BeginArea (StoreCreditsArea());
        GUILayout.Label (L("/SPACE_CHIPS/Space Chips: "),"inGameStoreCreditsLabel");
        GUILayout.BeginHorizontal ();
        // The "000" format pads credits to at least three digits: 7 becomes "007" and 1234 stays
        // "1234". The label next to it previews the deduction and stays empty for free ships.
        GUILayout.Label (""+GameStateCS.Credits.credits.ToString("000"),"inGameStoreCredits");
        GUILayout.Label (ship.costCredits == 0 ? "" : "-" + ship.costCredits,"inGameStoreCreditsAdd");
        GUILayout.EndHorizontal(); 
        GUILayout.EndArea ();
                
                
                
                
                
        {
            
            
            // There are three states. With enough credits, Play or Rent spends them and starts the
            // game. Without enough credits and with no purchase under way, the button starts a
            // credit purchase. Otherwise the current purchase status is shown: Ok after a failure,
            // or an idle label while the purchase is pending.
            if ( GameStateCS.Credits.hasCredits (ship.costCredits) )
            {
                GUI.Label (inGameStoreRect (),ship.shipDescription,"inGameStoreInfo");
                if ( GUI.Button (BuyButtonArea (),ship.costCredits == 0 ? L("/PLAY/Play") : L("/RENT/Rent") ,"inGameStoreBuyButton")  || MyGetButtonDown ("O"))
                {
                    // Credits.buy is checked again because hasCredits only gated the drawing. The
                    // game starts only when the deduction succeeds. The return then stops this
                    // frame's drawing, since startGame has already switched screens.
                    if (GameStateCS.Credits.buy (ship.costCredits))
                {
                    GUI.FocusControl ("null");
                    playRandomButtonSound();
                    startGame (ship.shipType);
                        if (ship.shipType == GameStateCS.PlayerShipType.ship2)
                            GameStateCS.achivements.unlockAchivement (Achivements.AchivementType.Moth);
                        if (ship.shipType == GameStateCS.PlayerShipType.ship3) 
                            GameStateCS.achivements.unlockAchivement (Achivements.AchivementType.Komodo);

                        // The ship's cost is fed into the spend100cred achievement criteria, so
                        // free ships add 0.
                        GameStateCS.achivements.updateAchivementCriteria (Achivements.AchivementType.spend100cred,ship.costCredits);
                        return;
                    }
                    
                }
                
            }else if (puschaseStatus == PurchaseStatus.noPurchase)
            {
                GUI.Label (inGameStoreRect (),ship.shipDescription,"inGameStoreInfoRed");
                if ( GUI.Button (BuyButtonArea (),PlatformDependent.isInAppAvailable () ? L("/BUY_CHIPS/Buy Chips") : L("/RENT/Rent") ,"inGameStoreBuyButton") || MyGetButtonDown ("O"))
                {
                    PlatformDependent.BuyCredits ();
                    // Marking the purchase pending moves this screen to the waiting branch on
                    // later frames until puschaseStatus changes.
                    puschaseStatus = PurchaseStatus.purchasePending;
                }
                
            }else {

                GUI.Label (inGameStoreRect (),getPurchaseLabel (),puschaseStatus == PurchaseStatus.puchaseFailed ? "inGameStoreInfoRed" : "inGameStoreInfo");
                if (puschaseStatus == PurchaseStatus.puchaseFailed)
                {
                    if ( GUI.Button (BuyButtonArea (), L("/OK_001/Ok.") ,"inGameStoreBuyButton") || MyGetButtonDown ("O"))
                    {
                        // Acknowledging a failure returns puschaseStatus to noPurchase, so the
                        // buy-chips button is offered again.
                        puschaseStatus = PurchaseStatus.noPurchase;
                    }
                } else {
                    GUI.Label (BuyButtonArea (),L("/HOLD_ON_001/Hold on..") ,"inGameStoreBuyButtonIdle");
                }
            }
        }
        
        // The three ship-select hints are enabled on every frame this screen is drawn.
        EnableHint (HintType.Shipselect1);
        EnableHint (HintType.Shipselect2);
        EnableHint (HintType.Shipselect5);
    }
    
    /// <summary>
    /// musicOff is stored as 0 (music on) or 1 (music off). The icon shows the current state, and a
    /// click or the "U" input flips the value.
    /// </summary>
    void RenderMusicOnOffButtion (Rect inRect)
    {
        Texture t = (musicOff == 0 ?  speakerOn : speakerOff);     
        
        
        if (GUI.Button (inRect,t ,"TransparantButton") || MyGetButtonDown ("U"))
        {
            
            musicOff =  (musicOff == 0 ) ? 1 : 0;
            // The new value is written to PlayerPrefs under "MusicOff", then applied at once to
            // the AudioSource on the object named "MusicObj".
            PlayerPrefs.SetInt ("MusicOff",musicOff);
            
            
            GameObject gO = GameObject.Find ("MusicObj");
            AudioSource source = (AudioSource)gO.GetComponent ("AudioSource");
            if (musicOff == 0) {
                source.Play ();
            } else {
                source.Stop();
            }
        }
    }
    void RenderTipsOnOffButton ()
    {
        
        // The label names the state a click will switch to: while hints is true it reads as
        // turning tips off.
        if (MenuButtonLayout (L("/TURN_TIPS/Turn Tips ") + ( hints ? L("/OFF/Off") : L("/ON/On") )))
        {
            hints = hints ? false : true;
        }
    }
    /// <summary>
    /// This functions renders debug options, such a reset encounters
    /// shows ads, (debug only)
    /// </summary>
    void RenderDebug ()
    {
        RenderScreenBG ();
        
        GUILayout.BeginArea (mostOfTheScreen());
        GUILayout.BeginVertical();
        
        // Both clocks add Time.time to stored seconds and are shown as minutes:seconds. For time =
        // 125.7, (int)(125.7/60) = 2 and (int)(125.7%60) = 5, so it prints "02:05". Minutes are
        // not capped at 59.
        float time = Time.time + lastTime;
        float tTime = Time.time + totalTimePlayed;
        GUILayout.Label ("time:" + ((int)(time/60)).ToString("00") + ":" + ((int)(time%60)).ToString("00") + " total time: " + ((int)(tTime/60)).ToString("00") + ":" + ((int)(tTime%60)).ToString("00"));
        
        if (GUILayout.Button ("Back") || MyGetButtonDown ("A"))
            screenName = ScreenName.mainScreen;
        GUILayout.BeginHorizontal ();
        if (GUILayout.Button ("show ad"))
            PlatformDependent.ShowAd ();
        if (GUILayout.Button ("hide ad"))
            PlatformDependent.HideAd ();
        
        if (GUILayout.Button ("show admob " + debugX))
            PlatformDependent.ShowAdmob ( (int) debugX, 0,0,0);
        if (GUILayout.Button ("hide admob"))
            PlatformDependent.HideAdmob ( );
        
        GUILayout.EndHorizontal ();
        
        GUILayout.BeginHorizontal ();
        if (GUILayout.Button ("Reset High Score"))
            PlayerPrefs.SetInt ("High Score",0);
        if (GUILayout.Button ("Reset Achi"))
        {
            GameStateCS.achivements.Reset ();
            GameStateCS.achivements.Save ();
        }
        // Sets GameStateCS.GameLength to 1 directly, instead of going through setGameLength.
        if (GUILayout.Button ("Gamelevn=1"))
            GameStateCS.GameLength = 1;
        GUILayout.EndHorizontal ();
        GUILayout.BeginHorizontal ();
        if (GUILayout.Button ("Reset credits"))
            GameStateCS.Credits.credits = 0;
        if (GUILayout.Button ("Add credits"))
            GameStateCS.Credits.Add (100);
        if (GUILayout.Button ("Reset HD"))
            PlayerPrefs.DeleteKey ("HD");
        if (GUILayout.Button ("add HD"))
            PlayerPrefs.SetInt ("HD",1);
        if (GUILayout.Button ("Reset Full"))
            PlayerPrefs.DeleteKey ("Full");
        GUILayout.EndHorizontal ();
        
        GUILayout.BeginHorizontal ();
        if (GUILayout.Button ("InitStore"))
            PlatformDependent.InitStore (); 
        if (GUILayout.Button ("Get Product List"))
            PlatformDependent.ListStore ();
        if (GUILayout.Button ("First Time Playing"))
        {
            PlayerPrefs.SetInt ("NotFirstTimePlaying",0);
            PlayerPrefs.SetInt ("TimePlaying",0);
        }
        if (GUILayout.Button ("Ask Review"))
            PlatformDependent.AskForReviewForced ();
        
        
        GUILayout.EndHorizontal ();
        GUILayout.BeginHorizontal ();
        if (GUILayout.Button ("Save"))
            SaveGame ();
        if (GUILayout.Button ("Load"))
            LoadGame ();
        if (GUILayout.Button ("Reset"))
            GameStateCS.ResetSaveGame ();       
        
        GUILayout.EndHorizontal ();
        if (PlatformDependent.kongregate && GUILayout.Button ("Score 100"))
            PlatformDependent.SubmitScore (100L);
        
        // Shows the raw "sb_command" and "sb_result" PlayerPrefs strings. The same local variable
        // is reused for both.
        string command = PlayerPrefs.GetString ("sb_command");
        GUILayout.Label ("command: " + command);
        command = PlayerPrefs.GetString ("sb_result");      
        GUILayout.Label ("Result: " + command);
        GUILayout.Label ("Time playing: " + PlayerPrefs.GetInt ("TimePlaying",0));
        
        if (PlatformDependent.kongregate)
            GUILayout.Label ("Kongregate: " + Kongregate.isKongregate + Kongregate.isConnected + Kongregate.username + " , " + Kongregate.username1 + " purchsase" + Kongregate.purchaseOK);
        
        
        // Expands one plain string and two slash-tagged strings and prints them with the system
        // language, to show how StringManager.ExpandString handles each form.
        string value =( StringManager.ExpandString ("hello"));
        string value2 =( StringManager.ExpandString ("/LOCHELLO/hello"));
        string value3 =( StringManager.ExpandString ("/LOCHELLO2/hello"));
        GUILayout.Label (UnityEngine.Application.systemLanguage.ToString () + " str1 = '" + value + "' str2 = '" + value2 + "' str3 = '" + value3 + "'");
        
        
        GUILayout.EndVertical();
        
        GUILayout.EndArea ();
        
    }

    /// <summary>
    /// This method saves the game to playpref var's
    /// </summary>
    void SaveGame ()
    {
        // No save is written while on the news, encounter, game-event or main screen. On any other
        // screen, the destination, screen, encounter stage and elapsed time are stored before
        // GameStateCS writes its own state.
        if (screenName != ScreenName.news
            && screenName != ScreenName.encounter
            && screenName != ScreenName.gameEvent
            && screenName != ScreenName.mainScreen)
        {
            PlayerPrefs.SetInt ("SaveGame_destination", destination);
            // From the pause menu, the screen underneath is stored instead, so loading returns to
            // gameplay rather than to the pause menu.
            if (screenName == ScreenName.pauseMenu){
                PlayerPrefs.SetInt ("SaveGame_screenName", (int)beforePauseScreen);
            } else {
                PlayerPrefs.SetInt ("SaveGame_screenName", (int)screenName);
            }
            PlayerPrefs.SetInt ("SaveGame_encounterStage", (int)encounterStage);
            // Time.time counts from app start, so adding the lastTime loaded earlier carries play
            // time across sessions.
            PlayerPrefs.SetFloat ("SaveGame_lastTime", lastTime + Time.time);
            
            GameStateCS.SaveGame ();
        }
        
    }
    /// <summary>
    /// This methods laods the game from playerprefs variable's
    /// </summary>
    public void LoadGame ()
    {
        string gameSaved = PlayerPrefs.GetString ("SaveGame");
        // Loading needs both the "Yes" flag and a "SaveGameVersion" of "1.0". If either is missing
        // or different, nothing changes and the current screen stays as it is.
        if (gameSaved == "Yes" && PlayerPrefs.GetString ("SaveGameVersion") == "1.0")
        {
            GameStateCS.LoadGame ();
            lastTime = PlayerPrefs.GetFloat ("SaveGame_lastTime");
            destination = PlayerPrefs.GetInt ("SaveGame_destination");
            encounterStage = (EncounterStage)PlayerPrefs.GetInt ("SaveGame_encounterStage");
            // The stored ints are cast straight back to the ScreenName and EncounterStage enums,
            // so they depend on those enums keeping the same numeric values between saving and
            // loading.
            screenName = (ScreenName)PlayerPrefs.GetInt ("SaveGame_screenName");
        }
        
    }
    /// <summary>
    /// This methods renders the pause menu
    /// it allows to resume game, open main menu, toggle hints,
    /// turn music on/off and show leaderboards
    /// </summary>
    void RenderPause ()
    {
        RenderAcceleratedBGFS (screenMenuBGs[(int)screenName]);
        // Here the music toggle rectangle spans the full screen width in a strip near the bottom.
        RenderMusicOnOffButtion ( new Rect (Screen.width * 0f,Screen.height * 0.85625f , Screen.width*(1f)  ,Screen.height * 0.1f ));
        GUI.Label ( new Rect (Screen.width * 0f,Screen.height * 0.109375f  , Screen.width*(1f)  ,Screen.height * 0.075f ),"Pause" , "VeryBigOrangeLabel");

        GUILayout.BeginArea ( new Rect (Screen.width*0.30833334f ,Screen.height*0.25f,Screen.width*0.38541666f,Screen.height*  0.546875f ));
        GUILayout.BeginVertical();
        
        
        // Back to Game, or the "A" input, restores the saved screen and clears beforePauseScreen
        // to last.
        if (MenuButtonLayout (L("/BACK_TO_GAME/Back to Game"))  || MyGetButtonDown ("A"))
        {
            screenName = beforePauseScreen;
            beforePauseScreen = ScreenName.last;
            
        }
        // beforePauseScreen is left set here, so the main screen will offer Resume Game for this
        // in-memory run.
        if (MenuButtonLayout (L("/MAIN_MENU/Main menu")))
            screenName = ScreenName.mainScreen;
        
        RenderTipsOnOffButton();

        if (PlatformDependent.isLeaderboardsAvailable()
            && MenuButtonLayout(L("/LEADERBOARDS/Leaderboards")))
            PlatformDependent.ShowLeaderBoards();
        
        GUILayout.EndVertical();
        GUILayout.EndArea();
    }

    void RenderGameTypeChoose(){
        RenderScreenBG ();
                
        GUILayout.BeginArea (mostOfTheScreen());
        GUILayout.BeginVertical();
        GUILayout.Label ("Game Type");
        // Each game type sets the game length, resets puschaseStatus to noPurchase and opens ship
        // selection. Only Tutorial turns hints on; the other two turn them off.
        if (GUILayout.Button ("Tutorial"))
        {
            GameStateCS.setGameLength(GameStateCS.GameLengthType.tutorial);
            hints = true;
            puschaseStatus = PurchaseStatus.noPurchase;
            screenName = ScreenName.charSelect;
        }
        
        if (GUILayout.Button ("Quick Game"))
        {
            GameStateCS.setGameLength(GameStateCS.GameLengthType.quickGame);
            hints = false;
            puschaseStatus = PurchaseStatus.noPurchase;
            screenName = ScreenName.charSelect;
        }
        if (GUILayout.Button ("Long Game"))
        {
            GameStateCS.setGameLength(GameStateCS.GameLengthType.longGame);
            hints = false;
            puschaseStatus = PurchaseStatus.noPurchase;
            screenName = ScreenName.charSelect;
        }
        GUILayout.EndVertical();
        GUILayout.EndArea ();
        
    }

    /// <summary>
    /// All the info panels share this y of 75.1% of the height and a height of 15%. The variants
    /// below only change x or width.
    /// </summary>
    private Rect InfoPanelRight()
    {
        return new Rect (Screen.width*0.52f  , Screen.height*0.751f   , Screen.width*0.21458334f, Screen.height*0.15f);
    }

    /// <summary>
    /// Same position as the right panel, widened from about 21.5% to 31% of the screen width.
    /// </summary>
    private Rect InfoPanelRightBig()
    {
        Rect r = InfoPanelRight();
        r.width = Screen.width*0.31f;
        return r;
    }

    /// <summary>
    /// Shifts the right panel left so it starts at 28% of the screen width.
    /// </summary>
    private Rect InfoPanelMiddle()
    {
        Rect r = InfoPanelRight();
        r.x = Screen.width * 0.28f;
        return r;
    }

    /// <summary>
    /// Starts at 10% of the width and keeps the right panel's width.
    /// </summary>
    private Rect InfoPanelLeft()
    {
        Rect r = InfoPanelRight();
        r.x = Screen.width * 0.1f; 
        return r;
    }

    /// <summary>
    /// Starts at 10% of the width and spans 40%, so it reaches 50% of the width, just before the
    /// right panel starts at 52%.
    /// </summary>
    private Rect InfoPanelLeftAndMiddle()
    {
        Rect r = InfoPanelRight();
        r.x = Screen.width*0.1f;
        r.width = Screen.width * 0.4f;
        return r;
    }
    /// <summary>
    /// Starts at 10% of the width and spans 59%, ending at 69%. At 1280 px wide that covers x 128
    /// to 883.2.
    /// </summary>
    private Rect InfoPanelFull()
    {
        Rect r = InfoPanelRight();
        r.x = Screen.width * 0.1f;
        r.width =  Screen.width * 0.59f;
        return r;
    }
    
}
