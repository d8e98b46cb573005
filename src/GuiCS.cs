/*
 * Draws the game's whole immediate-mode interface from OnGUI, which Unity calls several times per
 * frame, once for each GUI event. Each call makes sure a game exists and picks the skin. It then
 * dispatches on screenName to one render method and draws the hint and chips pop-ups over it.
 * Last, it moves the focused button index from Tab or controller input. The screens share the
 * cursor fields (currentButtonInScreen, maxButtonsInScreen, columnsInScreen, pressButton) and the
 * one-press latch OuyaButtonPressed. Pop-ups are requested through SetUpPopUp or SetupPopUpChips
 * and stay open across calls until their own buttons clear them.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
//excessive line length in code file
#pragma warning disable 639

public partial class GuiCS : MonoBehaviour
{
    const float labelDistanceFromPlanet = 0.33f;
    bool debugGame; //used for debugging only. set to false in release
    public GUISkin spaceSkin;
    public GUISkin spaceSkinHD;
    public GUISkin officeSkin;
    public GUISkin officeSkinHD;
    public GUISkin pizzaSkin;
    public GUISkin pizzaSkinHD;
    public GUISkin doodleSkin;
    public GUISkin doodleSkinHD;

    public Vector2[] planetPos = new Vector2[3];
    public Vector2[] shipPositions = new Vector2[4]; //these are the actual positions on the screen, but in a 0,1 scale -> 0.5f means in center. only x axis variable
    public Vector2[] planetLabelPos = new Vector2[4]; // positions of the planet text. currently near/to left of planet. 

    public float planetSizeRatio; //ratio of planet width to screen width
    public float shipSizeRatio; //ratio of ship width to screen width
	
	
    public Texture sliderActiveTexure;
    public Texture shieldOK, shieldRed;

    /// <summary>
    /// Both sizes truncate toward zero, so a 1280-pixel-wide screen with a ratio of 0.1 gives 128.
    /// </summary>
    int shipSize() { return (int)(Screen.width * shipSizeRatio); }
    int planetSize() { return (int)(Screen.width * planetSizeRatio); }

    public Texture logo = new Texture();
    public Texture veldelinLogo = new Texture();
    public Texture speakerOn = new Texture();
    public Texture speakerOff = new Texture();
    public Texture credsIcon = new Texture();
    public Texture GameLost = new Texture();
    public Texture shipSprite = new Texture();
    public Texture homeSprite = new Texture();
    public Texture homeSpriteFocus = new Texture();
    public Vector2 homePos = new Vector2(0.5f, 0.2f); // center btm of the screen. 
    public Texture hud, hudEncounter, hudEvent, hudEscort;

    public Texture homeBG = new Texture(), homeBGBBlurred = new Texture(), bankBG = new Texture(), newsBG = new Texture(), monsterSacrificeBG;
    public Texture[] planetSprites = new Texture[3];
    public Texture[] planetFocus = new Texture[3];
    public Texture[] planetGO = new Texture[3];
    public Texture[] planetBGs = new Texture[4];
    public Texture[] planetHud = new Texture[3];
    public Texture HudSeperatorCommodities = new Texture();
    public Texture HudSeperatorEventNoLoot = new Texture();
    public Texture HudSeperatorEncounter = new Texture();
    public Texture[] eventBGs = new Texture[10];
    public Texture[] encounterBGs = new Texture[4];
    public Texture[] encounterSuccessBGs = new Texture[4];
    public Texture[] encounterFleeBGs = new Texture[4];
    public Texture[] planetoidBGs = new Texture[3];
    /// <summary>
    /// RenderWebsite indexes this array with (int)screenName, so it needs an entry at the position
    /// of each screen that uses it.
    /// </summary>
    public Texture[] screenMenuBGs = new Texture[23];
    public Texture StoreBG;
    public Texture mapBG = new Texture();

    /// <summary>
    /// Starts at -1, meaning nothing is chosen; the horizontal stick steps it within 0 to
    /// (int)Loc.hangar.
    /// </summary>
    private int destination = -1;
    private int selectCommodity = -1;
    private float buySellValue = 50.0f;
    private ScreenName screenName;
    /// <summary>
    /// Starting at ScreenName.last makes the first OnGUI see a screen change and run the cursor
    /// reset. The exception is the new-game branch, which sets both fields to mainScreen.
    /// </summary>
    private ScreenName lastScreenName = ScreenName.last;
    private HangarButton hangarButton;
    private EncounterStage encounterStage;
    public Texture headBoard, mapButton, backButton, mapUnavailable, packsLeft, packsLeftRed;
    public Texture fuelLevel, fuelLevelRed, fuelBar, fuelBarRed, fuelBarBlue, fuelBarBlack, emptySpace, AsteriodsLayover;
    public Texture[] fuelFrame = new Texture[3];
    public Texture[] EncounterTitles = new Texture[8];
    public Texture[] storeIcons = new Texture[19];
    private Rect PopUpwindowRect;
    private bool renderBuyChips;
    public Texture buySellHeadboard;
    private HintType currentHint;
    private bool hints; // do we show hints or not
    private bool spaceCreditsAdded;
    GameStateCS.PlayerShipType shipSelected;
    float debugX;
    float FuelAfterTravel;
    float startTravelTime;
    bool shipUpgraded;
    public Texture[] shipSelectBG = new Texture[6];
    GameStateCS.StoreItem selectedStoreItem;
    Vector3 currentBGPos = new Vector3(0, 0, 0);
    bool buyItemInStore;
	bool openWebsiteState;
	bool openWebsiteWhichSite;
    bool buySell;

    BankState bankState;
    int bankValue;
    int repairValue;
    int escortsToBuy;

    public AudioClip[] buttonClicks = new AudioClip[4];

    //Music variables
    public AudioClip MusicTravel;
    public AudioClip MusicBattle;
    public AudioClip MusicMenu;
    int musicOff;

    public int maxButtonsInScreen; // used to count number of buttons in the GUI section of the screen.
    public int columnsInScreen = 1; // define number of columns in screen if it is more than one.
    public int rowsInScreen;
    public int currentButtonInScreen;
    /// <summary>
    /// -99 means no controller press is pending. OnGUI sets it to the focused index when O is
    /// pressed and puts it back to -99 on every screen change.
    /// </summary>
    public int pressButton = -99;
    /// <summary>
    /// Empty while no controller button has been accepted. It holds the first accepted button's
    /// name until O, A, U and Y are all released.
    /// </summary>
    public string OuyaButtonPressed = string.Empty;
    public Texture ShopSeperator = new Texture();
    float fueling = 1;
    private string popUpMsg = string.Empty;
    bool enablehint = true;
    int mymin, price, mymax;

    /// <summary>
    /// The only keys added here are HintType values (currentHint), entered when a hint is closed.
    /// </summary>
    Hashtable displayedHT = new Hashtable();    // { <hint_string>, bool } has displayed had already displayed

    public bool isStickMoving;
    float lastTime;
    float totalTimePlayed;
    bool highScored;

    ScreenName beforePauseScreen = ScreenName.last;

    ScreenName vibrateOnce = ScreenName.startScreen;
    
    int dbgCount;
    Vector3 shipPos = new Vector3(0, 0, 0);
    Vector3 startPos = new Vector3(0, 0, 0);
    Vector3 DestPos = new Vector3(0, 0, 0);

    float eventOccrance = 0.5f;
    
    Vector2 storeScrollViewVector = Vector2.zero;
    /// <summary>
    /// A field initializer can only call static members, so dronesButtonRectHighest is evaluated
    /// once when the object is built.
    /// </summary>
    float dronesButtonRecty = dronesButtonRectHighest();
    bool lowerRaise = true;
    
    /// <summary>
    /// Static, so every GuiCS instance shares it. getPurchaseLabel reads it, the chips pop-up sets
    /// it to pending, and the buy-fail pop-up resets it.
    /// </summary>
    public static PurchaseStatus puschaseStatus = PurchaseStatus.noPurchase;

    /// <summary>
    /// Strings passed here use the form "/KEY/default text".
    /// </summary>
    public static string L(string inStr)
    {
        return StringManager.ExpandString(inStr);
    }

    /// <summary>
    /// Returns an empty string for noPurchase and any other status not listed. A pending purchase
    /// with no in-app store available reports the not-enough-chips text instead of the store-access
    /// text.
    /// </summary>
    string getPurchaseLabel()
    {
        switch (puschaseStatus)
        {
            case PurchaseStatus.purchasePending:

                if (!PlatformDependent.isInAppAvailable())
                {
                    return L("/ACCESSING_APP_STORE_NO_INAPP/Not enough Space Chips. Finish more games to earn chips.");
                }
                else
                {
                    return L("/ACCESSING_APP_STORE/Accessing App Store. Please Wait.");
                }
            case PurchaseStatus.puchaseFailed:

                if (PlatformDependent.ouya)
                {
                    return L("/UNABLE_TO_CONNECT_TO_APPSTORE_OUYA_/Purchase Failed. Please try again later.");
                }
                else
                {
                    return L("/UNABLE_TO_CONNECT_TO_APPSTORE/Unable to connect to App Store. Please try again later. Note - You must be online to purchase chips.");
                }
            default:
                return string.Empty;
        }
    }

    //parses string and renders label with multicolors
    //buttons in html style <red>button text</red>
    void multiColoredLabelLayout(string instring, GUIStyle normStyle, GUIStyle redStyle, GUIStyle greenStyle)
    {

        // Each line gets its own horizontal row. A string with no newline still yields one row.
        string[] breakLine = instring.Split('\n');

        foreach (string singleLine in breakLine)
        {
            GUILayout.BeginHorizontal();
            multiColoredLabelLayoutOneLine(singleLine, normStyle, redStyle, greenStyle);
            GUILayout.EndHorizontal();
        }
    }

    /// <summary>
    /// Unlike the layout above, this does not split on newlines, so the whole string is placed in
    /// one row between the two "StrechSpace" labels.
    /// </summary>
    void multiColoredLabelLayoutCentered(string instring, GUIStyle normStyle, GUIStyle redStyle, GUIStyle greenStyle)
    {
        GUILayout.BeginHorizontal();

        GUILayout.Label(string.Empty, "StrechSpace");
        multiColoredLabelLayoutOneLine(instring, normStyle, redStyle, greenStyle);
        GUILayout.Label(string.Empty, "StrechSpace");

        GUILayout.EndHorizontal();
    }

    void multiColoredLabelLayoutOneLine(string instring, GUIStyle normStyle, GUIStyle redStyle, GUIStyle greenStyle)
    {
        // Tags are told apart by position, not by name: odd pieces after a '<' are openings and
        // even ones are closings. Example: "Fuel <red>low</red> now" splits into "Fuel ",
        // "red>low" and "/red> now". These draw "Fuel " normally, "low" in redStyle, then " now"
        // normally.
        string[] originalSplit = instring.Split('<');

        //no tags? simple, put the label and return
        if (originalSplit.Length <= 1)
        {
            GUILayout.Label(instring, normStyle);
            return;
        }

        string lastTag = string.Empty;

        for (int i = 0; i < originalSplit.Length; i++)
        {
            // A piece before the first '<' has no '>', so it takes the plain branch. When the
            // string starts with a tag, that piece is empty and an empty normal label is drawn.
            var tagSplit = originalSplit[i].Split('>');

            //if length is 1, means there is no '>' in the string, put normal label
            if (tagSplit.Length == 1)
            {
                GUILayout.Label(tagSplit[0], normStyle);
            }
            //if i%2 == 0, means that it is a closing tag. so return to working with normal label
            else if (i % 2 == 0)
            {
                if (tagSplit.Length != 2)
                    Debug.Log("Split error in multiColoredLabelLayout 1:" + originalSplit[i] + " 2(" + tagSplit.Length + ") " + tagSplit[0]);

                //closing tag isn't corresponding with the last opening tag.
                if (i > 0 && string.Compare(("/" + lastTag), tagSplit[0]) != 0)
                    Debug.Log("error in closing tag " + lastTag + " , " + tagSplit[0] + " instring :'" + instring + "'");

                if (tagSplit[1] != string.Empty)
                    GUILayout.Label(tagSplit[1], normStyle);
            }
            //otherwise it is an opening tag, render the text with the tag's colored style
            else
            {
                if (tagSplit.Length != 2)
                    Debug.Log("Split error in multiColoredLabelLayout 2");
                // A tag other than red or green draws nothing for its text, but it still becomes
                // lastTag.
                switch (tagSplit[0])
                {
                    case "red": //red is eqauivalent to caution.
                        if (tagSplit[1] != string.Empty)
                            GUILayout.Label(tagSplit[1], redStyle);
                        break;
                    case "green": //green is equavalent to resource
                        if (tagSplit[1] != string.Empty)
                            GUILayout.Label(tagSplit[1], greenStyle);
                        break;
                }
                lastTag = tagSplit[0];
            }
        }
    }

    //
    // return true if the button is clicked and a button has not been already ...
    // pressed in this frame, only works on ouya, used for buttons and hint buttons
    //	
    bool MyGetButtonDown(string inButton, bool isHint = false)
    {
        // While a hint is open, only calls with isHint set can succeed, so screen buttons do not
        // react under the pop-up.
        bool ret = false;

        if (currentHint != HintType.noHint && !isHint)
        {
            return false;
        }

        // The latch is cleared at the end of OnGUI only once O, A, U and Y are all up. Holding a
        // button therefore fires once, and a second button pressed before release is ignored.
        if (OuyaInputManager.GetButtonDown(inButton) && OuyaButtonPressed == string.Empty)
        {
            Debug.Log("BUTTON PRESSED! (" + inButton + "," + OuyaButtonPressed + ")");
            OuyaButtonPressed = inButton;
            ret = true;
        }
        return ret;
    }

    void OnGUI()
    {
        // With no player ship yet, this starts a game with ship1 and shows the main screen.
        // Setting lastScreenName too skips the screen-change reset below for this call.
        if (GameStateCS.playerShip == null)
        {
            GameStateCS.InitGame(GameStateCS.PlayerShipType.ship1);
            screenName = ScreenName.mainScreen; //because yet we have no game beign played
            lastScreenName = ScreenName.mainScreen;
            pressButton = -99;
        }


        PlatformDependent.fixFlippedOrientation();

        // The checks run in this order and each one assigns GUI.skin, so if several match, the
        // last one wins.
        if (HD.isStarShipping())
        {
            GUI.skin = HD.isHDFonts() ? spaceSkinHD : spaceSkin;
        }
        if (HD.isOffice())
        {
            GUI.skin = HD.isHDFonts() ? officeSkinHD : officeSkin;
        }
        if (HD.isDoodle())
        {
            GUI.skin = HD.isHDFonts() ? doodleSkinHD : doodleSkin;
        }

        if (HD.isPizza())
        {
            GUI.skin = HD.isHDFonts() ? pizzaSkinHD : pizzaSkin;
        }

        CheckIfAddCredits();

        //disable autofocus in android
        GUI.SetNextControlName("null");
        GUI.Button(new Rect(0, 0, 0, 0), string.Empty);

        // Columns and rows also go back to their defaults, so a screen with no grid gets plain
        // one-column up/down navigation.
        if (screenName != lastScreenName)   // reset cursor to 0 when a new screen comes. for OUYA
        {
            pressButton = -99;
            lastScreenName = screenName;
            currentButtonInScreen = 0;
            columnsInScreen = 1;
            rowsInScreen = 0;
            GoogleAnalyticsHelper.Instance.LogPage(screenName.ToString());
        }

        // Zeroed before the screen is drawn, so the limit used below belongs to the current screen
        // only.
        maxButtonsInScreen = 0;

        switch (screenName)
        {
            case ScreenName.map:
                RenderMap();
                RenderInfo(RenderInfoType.MarketInfo);
                break;
            case ScreenName.escort:
                RenderEscort();
                RenderInfo(RenderInfoType.shipInfo);
                break;
            case ScreenName.buySell:
                {
                    RenderLocation();
                    RenderInfo(RenderInfoType.MarketInfo);
                    break;
                }
            case ScreenName.hangar:
                RenderHangar();
                RenderInfo(RenderInfoType.shipInfo);
                RenderCash();
                break;
            case ScreenName.inGameStore:
                RenderInGameStore();
                break;
            case ScreenName.mainScreen:
                RenderMainScreen();
                break;
            case ScreenName.charSelect:
                RenderCharSelect();
                break;
            case ScreenName.encounter:
                RenderEncounter();
                RenderInfo(RenderInfoType.shipInfo);
                break;
            case ScreenName.arrived:
                RenderArrived(L("/ARRIVED_AT_DEST/Arrived at destination.") + "\n" + ArrivedStr());
                RenderInfo(RenderInfoType.shipInfo);
                break;
            case ScreenName.gameEvent:
                RenderGameEvent();
                RenderInfo(RenderInfoType.shipInfo, RenderInfoChanges.encounterChange);
                EnableHint(HintType.Event1);
                break;
            case ScreenName.travel:
                // When RenderTravel returns true, this OnGUI event ends here, skipping the
                // pop-ups, navigation and focus for it.
                if (RenderTravel())
                {
                    Debug.Log("returning true");
                    return;
                }
                RenderInfo(RenderInfoType.MarketInfo);
                break;
            case ScreenName.news:
                RenderNews();
                RenderInfo(RenderInfoType.MarketInfo, RenderInfoChanges.newsChange);
                break;
            case ScreenName.dayStart:
                break;
            case ScreenName.bank:
                RenderBank();
                RenderInfo(RenderInfoType.shipInfo);
                RenderCash();
                break;
            case ScreenName.gameOver:
                RenderGameOver();
                break;
            case ScreenName.gameTypeChoose:
                RenderGameTypeChoose();
                break;
            case ScreenName.debugScreen:
                RenderDebug();
                break;
            case ScreenName.pauseMenu:
                RenderPause();
                break;
            case ScreenName.startScreen:
                RenderStartScreen();
                break;
            case ScreenName.website:
                RenderWebsite();
                break;
        }
        RenderPopUp();
        RenderPopUpChips();

        // Keeps the cursor inside the current screen's buttons. With 0 buttons it becomes -1, and
        // no "Button" control gets focus.
        if (currentButtonInScreen >= maxButtonsInScreen)
            currentButtonInScreen = maxButtonsInScreen - 1;

        // Tab and shift tab move the focus between the buttons of the screen, once per press: only
        // in the key's own event, not in every event of its frame
        if (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Tab && (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)))
        {
            if (currentButtonInScreen > 0)
                currentButtonInScreen--;
            Debug.Log("Tab Button" + currentButtonInScreen);
        }
        else if (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Tab)
        {
            if (currentButtonInScreen < maxButtonsInScreen - 1)
                currentButtonInScreen++;
            Debug.Log("Tab Button" + currentButtonInScreen);
        }

        // Vertical moves jump a whole row of columnsInScreen. With 6 buttons in 2 columns, index 3
        // goes down to 5, but index 4 stays because 4 < 6 - 2 fails.
        if (OuyaInputManager.GetButtonDown("DPAD_DOWN") || OuyaInputManager.GetAxis("LY") < -0.5f)
        {
            if (!isStickMoving && currentButtonInScreen < maxButtonsInScreen - columnsInScreen)
                currentButtonInScreen += columnsInScreen;
            // Once set, further stick input is ignored until the stick returns inside ±0.5 with no
            // d-pad press and the else branch clears it. One push therefore moves the cursor one
            // step.
            isStickMoving = true;
            Debug.Log("Tab Button" + currentButtonInScreen);
        }
        else if (OuyaInputManager.GetButtonDown("DPAD_UP") || OuyaInputManager.GetAxis("LY") > 0.5f)
        {
            if (!isStickMoving && currentButtonInScreen >= columnsInScreen)
                currentButtonInScreen -= columnsInScreen;
            isStickMoving = true;
            Debug.Log("Tab Button" + currentButtonInScreen);
        }
        else if (OuyaInputManager.GetAxis("LX") > 0.5f)
        {
            // In a multi-column screen the cursor moves first and sets isStickMoving, so
            // destination only changes when the cursor could not move.
            if (columnsInScreen > 1 && !isStickMoving && currentButtonInScreen < maxButtonsInScreen - 1)
            {
                currentButtonInScreen++;
                isStickMoving = true;
            }
            if (!isStickMoving && destination < (int)Loc.hangar)
            {
                destination++;
                UnityEngine.Debug.Log("dest = " + destination);
                // lowerRaise is true only when the new destination is the current location or the
                // hangar. Example: from -1, one push right makes destination 0, and lowerRaise is
                // false unless 0 is the current location.
                if (destination != GameStateCS.currentLocation && destination != (int)Loc.hangar)
                    lowerRaise = false;
                else
                    lowerRaise = true;
                isStickMoving = true;
            }
        }
        else if (OuyaInputManager.GetAxis("LX") < -0.5f)
        {
            if (columnsInScreen > 1 && !isStickMoving && currentButtonInScreen > 0)
            {
                currentButtonInScreen--;
                isStickMoving = true;
            }
            if (!isStickMoving && destination > 0)
            {
                destination--;
                UnityEngine.Debug.Log("dest = " + destination);
                if (destination != GameStateCS.currentLocation && destination != (int)Loc.hangar)
                    lowerRaise = false;
                else
                    lowerRaise = true;
                isStickMoving = true;
            }
        }
        else
        {
            isStickMoving = false;
        }

        // O turns the focused index into a press that the screen code can compare against its
        // buttons.
        if (MyGetButtonDown("O"))
        {
            pressButton = currentButtonInScreen;
        }

        if (!OuyaInputManager.GetButton("O") &&
                !OuyaInputManager.GetButton("A") &&
                !OuyaInputManager.GetButton("U") &&
                !OuyaInputManager.GetButton("Y"))
        {
            OuyaButtonPressed = string.Empty;
        }

        // Focus follows the cursor by control name, so a button only gets it if it was named
        // "Button" plus its index.
        GUI.FocusControl("Button" + currentButtonInScreen.ToString());
    }

    void RenderWebsite()
    {
        RenderAcceleratedBGFS(screenMenuBGs[(int)screenName]);

        // The label covers the whole screen and shows a loading or opening message, depending on
        // PlatformDependent.WaitForWebsite.
        GUI.Label(new Rect(0, 0, Screen.width, Screen.height), PlatformDependent.WaitForWebsite() ? L("/WEBSITE_LOADGING/Loading...") : L("/WEBSITE_OPENING/Opening Website...\nPress Back when done."), "VeryBigOrangeLabel");

        string result = PlayerPrefs.GetString("sb_result");
        // openWebsiteState acts as a one-shot: it is cleared right after the site is opened, so
        // later OnGUI events do not open it again. openWebsiteWhichSite chooses the more-games
        // site when true.
        GUILayout.Label(string.Empty + result);if (openWebsiteState) {
			if(openWebsiteWhichSite)
			{
				PlatformDependent.OpenWebsiteMoreGames();
			}
			else
			{
				PlatformDependent.OpenWebsite ();
			}
			openWebsiteState = false;
		}
		if (GUI.Button(new Rect(Screen.width * .4f, Screen.height * .75f, Screen.width * .25f, Screen.height * 0.15f), L("/BACK/Back")) 
		    || MyGetButtonDown("O") || MyGetButtonDown("A")) // if the open or back button is pressed.
        {
            result = "webViewDone";
        }

        // Either the stored "sb_result" value or a Back, O or A press returns to the main screen.
        if (result == "webViewDone")
        {
            screenName = ScreenName.mainScreen;
        }
    }

    private void SetUpPopUp(string inStr)
    {
        // The first message wins: while one is showing, new requests are dropped rather than
        // queued.
        if (popUpMsg != string.Empty)
        {
            return;
        }

        this.PopUpwindowRect = PopUpwindowInitialRect();
        popUpMsg = inStr;
    }

    /// <summary>
    /// Example: on 1280x720 this gives x 256, y 108, width 768, height 432, centred horizontally.
    /// </summary>
    Rect PopUpwindowInitialRect()
    {
        //this value is used to restore the pop-up's position. because it is "dragable", its position can be moved at run-time.
        return new Rect(Screen.width * 0.2f, Screen.height * 0.15f, Screen.width * 0.6f, Screen.height * 0.6f);

    }

    void RenderPopUp()
    {
        if (popUpMsg == string.Empty)
        {
            return;
        }

        // The returned rect is stored back so a dragged window keeps its place in later events.
        // Window id 0 keeps it apart from the chips window.
        this.PopUpwindowRect = GUILayout.Window(0, PopUpwindowRect, PopUpWindowFunction, string.Empty);
    }

    void PopUpWindowFunction(int windowID)
    {
        #region donthint
        // Y toggles tips as well. The choice only reaches hints when the pop-up is closed with OK.
        if (GUILayout.Button(enablehint ? L("/DISABLE_TIPS/Disable Tips") : L("/ENABLE_TIPS/Enable Tips"), (enablehint ? "HintDisableLabel" : "HintEnableLabel")) || MyGetButtonDown("Y"))
        {
            enablehint = !enablehint;
        }
        #endregion
        GUILayout.Label(popUpMsg, "HintContent");
        GUILayout.BeginHorizontal();
        GUILayout.Label(string.Empty);
        // A key also closes the hint, only in the key's own event so the next hint stays, and so
        // does Fire1, but not the mouse button, which is left to the hint's buttons; O is read with
        // isHint set so it passes the hint block in MyGetButtonDown.
        if (GUILayout.Button("OK", "HintButton", GUILayout.Width(PopUpwindowInitialRect().width / 2)) ||
                ((Event.current.type == EventType.KeyDown || Input.GetButtonDown("Fire1")) && !Input.GetMouseButtonDown(0)) || MyGetButtonDown("O", true))
        {
            // Closing records the hint as shown, empties the message so RenderPopUp stops drawing,
            // and clears currentHint so MyGetButtonDown accepts screen buttons again.
            displayedHT.Add(currentHint, true);
            popUpMsg = string.Empty;
            currentHint = HintType.noHint;
            hints = enablehint;
        }
        GUILayout.Label(string.Empty);
        GUILayout.EndHorizontal();
    }


    /// <summary>
    /// Shares PopUpwindowRect with the hint pop-up, so opening it puts the window back at its
    /// starting place.
    /// </summary>
    void SetupPopUpChips()
    {

        renderBuyChips = true;
        this.PopUpwindowRect = PopUpwindowInitialRect();
    }

    void RenderPopUpChips()
    {
        if (!renderBuyChips)
        {
            return;
        }

        // Window id 1 is also used by RenderPopUpBuyFail.
        this.PopUpwindowRect = GUILayout.Window(1, PopUpwindowRect, PopUpWindowChipsFunction, string.Empty);
    }

    void PopUpWindowChipsFunction(int windowID)
    {
        if (PlatformDependent.isInAppAvailable())
        {
            GUILayout.Label(L("/NOT_ENOUGH_SPACECHIPS_00/Not enough Space Chips.\nYou can earn more Space Chips by completing a game of starshipping. The higher your score, the more chips you get.\nYou can also click \"Buy Chips\" to buy 100 Space Chips."), "HintContent");
        }
        else
        {
            GUILayout.Label(L("/NOT_ENOUGH_SPACECHIPS_01/Not enough Space Chips.\nYou can earn more Space Chips by completing a game of starshipping. The higher your score, the more chips you get.\n"), "HintContent");
        }
        GUILayout.BeginHorizontal();
        GUILayout.Label(string.Empty);

        // The Buy option, by button or O, exists only when in-app purchase is available. It starts
        // the purchase, marks it pending so getPurchaseLabel reports it, and closes this pop-up.
        if (PlatformDependent.isInAppAvailable() && (GUILayout.Button("Buy Chips", "HintButton", GUILayout.Width(PopUpwindowInitialRect().width / 3)) || MyGetButtonDown("O")))
        {
            PlatformDependent.BuyCredits();
            puschaseStatus = PurchaseStatus.purchasePending;
            renderBuyChips = false;

        }
        if (GUILayout.Button(L("/CLOSE/Close"), "HintButton", GUILayout.Width(PopUpwindowInitialRect().width / 3)))
        {
            renderBuyChips = false;
        }
        GUILayout.Label(string.Empty);
        GUILayout.EndHorizontal();
    }


    void RenderPopUpBuyFail()
    {
        this.PopUpwindowRect = GUILayout.Window(1, PopUpwindowRect, RenderPopUpBuyFailFunction, string.Empty);
    }

    void RenderPopUpBuyFailFunction(int windowID)
    {
        if (PlatformDependent.isInAppAvailable())
        {
            if (PlatformDependent.ouya)
            {
                GUILayout.Label(L("/UNABLE_TO_CONNECT_TO_APPSTORE_OUYA_00/Purchase Failed. Please try again later."), "HintContent");
            }
            else
            {
                GUILayout.Label(L("/UNABLE_TO_CONNECT_TO_APPSTORE_00/Unable to connect to App Store. Please try again later. Note - You must be online to upgrade"), "HintContent");
            }
        }
        else
        {
            GUILayout.Label(L("/ERROR/Error"), "HintContent");
        }
        GUILayout.BeginHorizontal();
        GUILayout.Label(string.Empty);

        // O and A are read with isHint set, so they close this pop-up even while a hint is open.
        // Resetting the status to noPurchase makes getPurchaseLabel return an empty string again.
        if (GUILayout.Button(L("/CLOSE/Close (A)"), "HintButton", GUILayout.Width(PopUpwindowInitialRect().width / 3)) || MyGetButtonDown("O", true) || MyGetButtonDown("A", true))
        {
            Debug.Log("Popup Closed");
            puschaseStatus = PurchaseStatus.noPurchase;
        }
        GUILayout.Label(string.Empty);
        GUILayout.EndHorizontal();
    }
}//class end
