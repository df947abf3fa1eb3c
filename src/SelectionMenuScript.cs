/*
 * Runs a two-stage menu with Unity's immediate-mode GUI: first a car picker, then a race-type
 * picker. Start reads the saved coin balance from PlayerPrefs, loads the button and bar textures
 * from Resources, activates the car named in GameControl.PlayerCar and caches its transform, which
 * Update then spins every frame. OnGUI draws one stage or the other depending on raceselection.
 * Prev and Next step through a fixed ring of four cars, rewriting GameControl.PlayerCar, the
 * cached transform, the shown name and status, and the lock flag, which compares the coin balance
 * to each car's threshold. The race-type buttons store GameControl.RaceType and load scene 2, and
 * Start must run before Update because SelectedCar is only assigned there.
 */
using UnityEngine;

[System.Serializable]
public class SelectionMenuScript : MonoBehaviour
{
    /// <summary>
    /// Screen size is read once in Start, and every GUI rect below is a fraction of these two
    /// values, so a resolution change after Start does not move the layout.
    /// </summary>
    private int w;
    private int h;

    public GameObject FerrariEnzo;
    public GameObject Murcilago;
    public GameObject RoadStream;
    public GameObject RoadRunner;

    public GUIStyle MainGUI;

    public GUIStyle PrevBtnStyle;
    public GUIStyle NextBtnStyle;
    public GUIStyle BackBtnStyle;
    public GUIStyle StartBtnStyle;

    /// <summary>
    /// Whatever is assigned to these in the Inspector is replaced by Resources loads in Start.
    /// </summary>
    public Texture2D leftbarStyle;
    public Texture2D rightbarStyle;
    
    private Texture CoinsBarTex;
    private Texture LoadingTex;
    private Texture LockedTex;

    private Texture PrevBtnTex;
    private Texture PrevSelectedBtnTex;

    private Texture NextBtnTex;
    private Texture NextSelectedBtnTex;

    private Texture BackBtnTex;
    private Texture BackSelectedBtnTex;

    private Texture StartBtnTex;
    private Texture StartSelectedBtnTex;

    private Texture CarTitleFrame;
    private Texture ButtonsBarTex;

    /// <summary>
    /// These two strings are set in Start for the stored car and change when Prev or Next is clicked.
    /// </summary>
    private string CarName = "FerrariEnzo";
    private string CarStatus = "Top Speed 260 km/h";

    /// <summary>
    /// Read once in Start and never changed here; on a first start it keeps its default of 0,
    /// matching the stored key that Start resets to 0.
    /// </summary>
    private int CoinsCollected;

    /// <summary>
    /// isLocked decides whether LockedTex is drawn over the car; once isLoading turns true, OnGUI
    /// calls ShowLoading on every pass.
    /// </summary>
    private bool isLocked;
    private bool isLoading;

    /// <summary>
    /// Unlock thresholds for three of the cars; the default car has none. Example: a balance of
    /// 3000 meets the 2500 threshold but not the 5000 or 10000 ones.
    /// </summary>
    private int MurcilagoCoins = 2500;
    private int RoadStreamCoins = 5000;
    private int RoadRunnerCoins = 10000;
    private Transform SelectedCar;

    /// <summary>
    /// False shows the car picker and true shows the race-type picker; only the start button sets
    /// it, and nothing here sets it back to false.
    /// </summary>
    private bool raceselection;

    private Texture2D bg;
    
    private Texture2D oneway;
    
    private Texture2D twoway;

    private Texture2D trialway;

    public GUIStyle onewayButtonStyle;

    public GUIStyle twowayButtonStyle;

    public GUIStyle TimeTrialButtonStyle;

    public virtual void Awake()
    {

    }

    public virtual void Start()
    {
        
        AdsManager.ShowBanner();
        w = Screen.width;
        h = Screen.height;
        // A missing key returns an empty string, which is not "false", so it counts as a first
        // start; the flag is then written and the coin key is reset to 0, otherwise the stored
        // balance is read with 0 as its fallback.
        if(PlayerPrefs.GetString(GameControl.FIRST_START_KEY) != "false")
        {
            PlayerPrefs.SetString(GameControl.FIRST_START_KEY, "false");
            PlayerPrefs.SetInt(GameControl.COINS_KEY, 0);
            PlayerPrefs.Save();
        }
        else
            CoinsCollected = PlayerPrefs.GetInt(GameControl.COINS_KEY, 0);

        //---------------------------Start new GFX design-------------------------

        CarTitleFrame = Resources.Load("BikeBanner") as Texture;
        // These assignments overwrite the Inspector-set bar textures.
        rightbarStyle = Resources.Load("right") as Texture2D;
        leftbarStyle = Resources.Load("left") as Texture2D;
        LockedTex = Resources.Load("Locked") as Texture;
        LoadingTex = Resources.Load("Loading") as Texture;
        
        CoinsBarTex = Resources.Load("CoinsBar") as Texture;

        // Hover and active share the same "On" image, so a button looks the same whether hovered
        // or pressed.
        PrevBtnStyle.normal.background = Resources.Load("PrevOff") as Texture2D;
        PrevBtnStyle.hover.background = Resources.Load("PrevOn") as Texture2D;
        PrevBtnStyle.active.background = Resources.Load("PrevOn") as Texture2D;

        NextBtnStyle.normal.background = Resources.Load("NextOff") as Texture2D;
        NextBtnStyle.hover.background = Resources.Load("NextOn") as Texture2D;
        NextBtnStyle.active.background = Resources.Load("NextOn") as Texture2D;

        BackBtnStyle.normal.background = Resources.Load("BackOff") as Texture2D;
        BackBtnStyle.hover.background = Resources.Load("BackOn") as Texture2D;
        BackBtnStyle.active.background = Resources.Load("BackOn") as Texture2D;

        StartBtnStyle.normal.background = Resources.Load("PlayOff") as Texture2D;
        StartBtnStyle.hover.background = Resources.Load("PlayOn") as Texture2D;
        StartBtnStyle.active.background = Resources.Load("PlayOn") as Texture2D;

        //----------------------------End new GFX design--------------------------
        // GameObject.Find returns only active objects, so the car named by PlayerCar is activated
        // before the lookup below runs. If PlayerCar matches none of these four names, every car
        // keeps its scene state.
        if (GameControl.PlayerCar == "FerrariEnzo")
        {
            FerrariEnzo.SetActive(true);
            Murcilago.SetActive(false);
            RoadStream.SetActive(false);
            RoadRunner.SetActive(false);
        }
        if (GameControl.PlayerCar == "Murcilago")
        {
            FerrariEnzo.SetActive(false);
            Murcilago.SetActive(true);
            RoadStream.SetActive(false);
            RoadRunner.SetActive(false);
            CarName = "Murcilago";
            CarStatus = CoinsCollected >= MurcilagoCoins ? "Top Speed 280 km/h" : "Get " + MurcilagoCoins + " Coins to unlock this Car";
        }
        if (GameControl.PlayerCar == "RoadStream")
        {
            FerrariEnzo.SetActive(false);
            Murcilago.SetActive(false);
            RoadStream.SetActive(true);
            RoadRunner.SetActive(false);
            CarName = "Pagani Zonda";
            CarStatus = CoinsCollected >= RoadStreamCoins ? "Top Speed 300 km/h" : "Get " + RoadStreamCoins + " Coins to unlock this Car";
        }
        if (GameControl.PlayerCar == "RoadRunner")
        {
            FerrariEnzo.SetActive(false);
            Murcilago.SetActive(false);
            RoadStream.SetActive(false);
            RoadRunner.SetActive(true);
            CarName = "Jaguar F-Type";
            CarStatus = CoinsCollected >= RoadRunnerCoins ? "Top Speed 320 km/h" : "Get " + RoadRunnerCoins + " Coins to unlock this Car";
        }
        // The lookup uses the PlayerCar key, not the display text in CarName, so the scene object
        // must be named exactly like the key.
        SelectedCar = GameObject.Find(GameControl.PlayerCar).transform;
        onewayButtonStyle.normal.background = Resources.Load("oneway") as Texture2D;
        onewayButtonStyle.hover.background = Resources.Load("onewayh") as Texture2D;

        twowayButtonStyle.normal.background = Resources.Load("twoway") as Texture2D;
        twowayButtonStyle.hover.background = Resources.Load("twowayh") as Texture2D;

        TimeTrialButtonStyle.normal.background = Resources.Load("timetrial") as Texture2D;
        TimeTrialButtonStyle.hover.background = Resources.Load("timetrialh") as Texture2D;

        // Label images for the race-type stage; the matching buttons use the style textures loaded
        // just above.
        bg = Resources.Load("bg") as Texture2D;
        oneway = Resources.Load("one") as Texture2D;
        twoway = Resources.Load("two") as Texture2D;
        trialway = Resources.Load("trial") as Texture2D;
    }

    public virtual void Update()
    {
        // A fixed 0.5 degrees per frame around the local up axis, so the spin speed depends on
        // frame rate: 60 fps gives 30 degrees per second.
        SelectedCar.Rotate(Vector3.up * 0.5f, Space.Self);
    }

    /// <summary>
    /// OnGUI can run several times per frame for layout and repaint events; GUI.Button returns true
    /// only during the event that handles the click, so each selection change runs once.
    /// </summary>
    public virtual void OnGUI()
    {
        if (!raceselection)
        {
            //CAR BAR LEFT
            Rect barLeft = new Rect(0 * w, 0.06f * h, 0.59f * h, 0.17f * h);
            // The left bar is sized from height alone, 0.59h by 0.17h; h = 1080 gives roughly 637
            // by 184, and rects inside the group are relative to its top-left corner.
            GUI.BeginGroup(barLeft);

            int barLeftWidth = (int)barLeft.width;
            int barLeftHeight = (int)barLeft.height;

            GUI.DrawTexture(new Rect(0, 0, barLeftWidth, barLeftHeight), leftbarStyle);

            //CarNameTitle
            MainGUI.fontSize = GameControl.GetFontSize(18);
            // MainGUI is one shared style that each label reconfigures before drawing, because
            // size, colour and alignment from the previous label, or the previous frame, stay on
            // it.
            MainGUI.normal.textColor = Color.white;
            MainGUI.alignment = TextAnchor.MiddleCenter;

            // The label height is a fraction of the bar width (0.2 × width), not of its height.
            GUI.Label(new Rect(0.1f * barLeftWidth, 0.03f * barLeftHeight, 0.7f * barLeftWidth, 0.2f * barLeftWidth), CarName, MainGUI);

            //CarNameStatus
            MainGUI.fontSize = GameControl.GetFontSize(40);
            MainGUI.normal.textColor = Color.yellow;

            GUI.Label(new Rect(0.05f * barLeftWidth, 0.32f * barLeftHeight, 0.9f * barLeftWidth, 0.2f * barLeftWidth), CarStatus, MainGUI);

            GUI.EndGroup();

            //COINS BAR

            Rect barRight = new Rect(w - 0.3f * w, 0.06f * h, 0.3f * w, 0.099f * w);
            // The coin bar takes the right 30% of the screen and is 0.099w tall; with w = 1920 it
            // starts at x = 1344 and is 576 by about 190.
            GUI.BeginGroup(barRight);
            int barRightWidth = (int)barRight.width;
            int barRightHeight = (int)barRight.height;

            GUI.DrawTexture(new Rect(0, 0, barRightWidth, barRightHeight), rightbarStyle);

            // The coin icon is sized only from the bar height, 0.5 × height wide and 0.6 × height
            // tall.
            GUI.DrawTexture(new Rect(0.25f * barRightWidth, 0.2f * barRightHeight, 0.5f * barRightHeight, 0.6f * barRightHeight), CoinsBarTex);


            MainGUI.fontSize = GameControl.GetFontSize(20);
            MainGUI.normal.textColor = Color.white;
            MainGUI.alignment = TextAnchor.MiddleLeft;

            // Concatenating with string.Empty turns the integer balance into the label text.
            GUI.Label(new Rect(0.5f * barRightWidth, 0.1f * barRightHeight, 0.7f * barRightWidth, 0.26f * barRightWidth), string.Empty + CoinsCollected, MainGUI);

            GUI.EndGroup();

            // PREVBUTTON

            if (GUI.Button(new Rect(0.005f * w, 0.4f * h, 0.1f * w, 0.11f * w), string.Empty, PrevBtnStyle))
                if (GameControl.PlayerCar == "FerrariEnzo")
                {
                    // Prev walks the ring backward: default car, then the 10000 car, then the 5000
                    // car, then the 2500 car, then back to the default. Only one branch runs per
                    // click because of the else-if chain, and the new car is activated before
                    // GameObject.Find so that the lookup can see it.
                    FerrariEnzo.SetActive(false);
                    RoadRunner.SetActive(true);
                    GameControl.PlayerCar = "RoadRunner";
                    SelectedCar = GameObject.Find(GameControl.PlayerCar).transform;
                    CarName = "Jaguar F-Type";
                    // Example: a balance of 9999 against the 10000 threshold sets isLocked and
                    // shows the "Get … Coins" prompt instead of the top speed.
                    if (CoinsCollected >= RoadRunnerCoins)
                    {
                        isLocked = false;
                        CarStatus = "Top Speed 320 km/h";
                    }
                    else
                    {
                        isLocked = true;
                        CarStatus = "Get " + RoadRunnerCoins + " Coins to unlock this Car";
                    }
                }
                else if (GameControl.PlayerCar == "RoadRunner")
                {
                    RoadRunner.SetActive(false);
                    RoadStream.SetActive(true);
                    GameControl.PlayerCar = "RoadStream";
                    SelectedCar = GameObject.Find(GameControl.PlayerCar).transform;
                    CarName = "Pagani Zonda";
                    if (CoinsCollected >= RoadStreamCoins)
                    {
                        isLocked = false;
                        CarStatus = "Top Speed 300 km/h";
                    }
                    else
                    {
                        isLocked = true;
                        CarStatus = "Get " + RoadStreamCoins + " Coins to unlock this Car";
                    }
                }
                else if (GameControl.PlayerCar == "RoadStream")
                {
                    RoadStream.SetActive(false);
                    Murcilago.SetActive(true);
                    GameControl.PlayerCar = "Murcilago";
                    SelectedCar = GameObject.Find(GameControl.PlayerCar).transform;
                    CarName = "Murcilago";
                    if (CoinsCollected >= MurcilagoCoins)
                    {
                        isLocked = false;
                        CarStatus = "Top Speed 280 km/h";
                    }
                    else
                    {
                        isLocked = true;
                        CarStatus = "Get " + MurcilagoCoins + " Coins to unlock this Car";
                    }
                }
                else if (GameControl.PlayerCar == "Murcilago")
                {
                    // The default car has no threshold, so landing on it always clears the lock.
                    isLocked = false;
                    Murcilago.SetActive(false);
                    FerrariEnzo.SetActive(true);
                    GameControl.PlayerCar = "FerrariEnzo";
                    SelectedCar = GameObject.Find(GameControl.PlayerCar).transform;
                    CarName = "FerrariEnzo";
                    CarStatus = "Top Speed 260 km/h";
                }

            //NEXTBTN

            if (GUI.Button(new Rect(w - 0.1f * w - 0.01f * w, 0.4f * h, 0.1f * w, 0.11f * w), string.Empty, NextBtnStyle))
                if (GameControl.PlayerCar == "FerrariEnzo")
                {
                    // Next walks the same ring forward: default car, then the 2500 car, then the
                    // 5000 car, then the 10000 car, then back to the default.
                    FerrariEnzo.SetActive(false);
                    Murcilago.SetActive(true);
                    GameControl.PlayerCar = "Murcilago";
                    SelectedCar = GameObject.Find(GameControl.PlayerCar).transform;
                    CarName = "Murcilago";
                    if (CoinsCollected >= MurcilagoCoins)
                    {
                        isLocked = false;
                        CarStatus = "Top Speed 280 km/h";
                    }
                    else
                    {
                        isLocked = true;
                        CarStatus = "Get " + MurcilagoCoins + " Coins to unlock this Car";
                    }
                }
                else if (GameControl.PlayerCar == "Murcilago")
                {
                    Murcilago.SetActive(false);
                    RoadStream.SetActive(true);
                    GameControl.PlayerCar = "RoadStream";
                    SelectedCar = GameObject.Find(GameControl.PlayerCar).transform;
                    CarName = "Pagani Zonda";
                    if (CoinsCollected >= RoadStreamCoins)
                    {
                        isLocked = false;
                        CarStatus = "Top Speed 300 km/h";
                    }
                    else
                    {
                        isLocked = true;
                        CarStatus = "Get " + RoadStreamCoins + " Coins to unlock this Car";
                    }
                }
                else if (GameControl.PlayerCar == "RoadStream")
                {
                    RoadStream.SetActive(false);
                    RoadRunner.SetActive(true);
                    GameControl.PlayerCar = "RoadRunner";
                    SelectedCar = GameObject.Find(GameControl.PlayerCar).transform;
                    CarName = "Jaguar F-Type";
                    CarStatus = "Top Speed 320 km/h";
                    if (CoinsCollected >= RoadRunnerCoins)
                    {
                        isLocked = false;
                        CarStatus = "Top Speed 320 km/h";
                    }
                    else
                    {
                        isLocked = true;
                        CarStatus = "Get " + RoadRunnerCoins + " Coins to unlock this Car";
                    }
                }
                else if (GameControl.PlayerCar == "RoadRunner")
                {
                    isLocked = false;
                    RoadRunner.SetActive(false);
                    FerrariEnzo.SetActive(true);
                    GameControl.PlayerCar = "FerrariEnzo";
                    SelectedCar = GameObject.Find(GameControl.PlayerCar).transform;
                    CarName = "FerrariEnzo";
                    CarStatus = "Top Speed 260 km/h";
                }


            // BUTTONS BAR

            Rect buttonsBar = new Rect(0, h - 0.15f * h, w, 0.24f * h);
            // The bar starts at 0.85h but is 0.24h tall, so its lower part lies below the screen
            // edge, and the group clips whatever falls outside its rect.
            GUI.BeginGroup(buttonsBar);

            int buttonsBarWidth = (int)buttonsBar.width;
            int buttonsBarHeight = (int)buttonsBar.height;

            // back button
            if (GUI.Button(new Rect(0.02f * buttonsBarWidth, 0.1f * buttonsBarHeight, 0.15f * buttonsBarWidth, 0.06f * buttonsBarWidth), string.Empty, BackBtnStyle))
            { Application.LoadLevel(0); }

            // start button
            if (GameControl.PlayerCar == "Murcilago" && CoinsCollected < MurcilagoCoins)
                isLocked = true;
            else if (GameControl.PlayerCar == "RoadStream" && CoinsCollected < RoadStreamCoins)
                isLocked = true;
            else if (GameControl.PlayerCar == "RoadRunner" && CoinsCollected < RoadRunnerCoins)
                isLocked = true;
            else
                if (GUI.Button(new Rect(buttonsBarWidth - 0.27f * buttonsBarWidth, 0 * buttonsBarWidth, 0.25f * buttonsBarWidth, 0.07f * buttonsBarWidth), string.Empty, StartBtnStyle))
                {
                    // This button is drawn only when the current car's threshold is met; otherwise
                    // the chain above sets isLocked on every pass and no start button appears. A
                    // click clears the lock and switches the next OnGUI pass to the race-type
                    // stage.
                    isLocked = false;
                    raceselection = true;
                }

            GUI.EndGroup();

            // The lock image is 0.3w square and centred horizontally on 0.5w; w = 1000 gives x =
            // 355 and a 300 by 300 image.
            if (isLocked)
                GUI.DrawTexture(new Rect(w * 0.5f - 0.29f * w * 0.5f, h * 0.6f - 0.4f * w * 0.5f, 0.3f * w, 0.3f * w), LockedTex);

        }
        else if (raceselection == true)//raceselection
        {
            // Fills the whole screen so the car picker's bars are not visible behind this stage.
            GUI.DrawTexture(new Rect (0,0,w,h),bg);
            GUI.DrawTexture(new Rect (0.2f * w, 0.7f * h, w * 0.16f, h * 0.1f), oneway);
            GUI.DrawTexture(new Rect (0.4f * w, 0.7f * h, w * 0.16f, h * 0.1f), twoway);
            GUI.DrawTexture(new Rect (0.6f * w, 0.7f * h, w * 0.16f, h * 0.1f), trialway);
            // This back button loads scene index 1, while the car picker's back button loads index
            // 0.
            if (GUI.Button (new Rect(0.1f * w, 0.85f * h, w * 0.15f, h * 0.1f),string.Empty, BackBtnStyle))
	            {
		            isLoading = true;
		            Application.LoadLevel(1);
	            }
            // The else-if chain picks at most one race type per event, and the string in the
            // static GameControl.RaceType carries that choice into scene 2.
            if (GUI.Button(new Rect(0.23f * w, 0.45f * h, h * 0.2f, h * 0.2f), string.Empty, onewayButtonStyle))
            {
                isLoading = true;
                GameControl.RaceType = "OneWay";
                Application.LoadLevel(2);
            }
            else if (GUI.Button(new Rect(0.43f * w, 0.45f * h, h * 0.2f, h * 0.2f), string.Empty, twowayButtonStyle))
            {
                isLoading = true;
                GameControl.RaceType = "TwoWay";
                Application.LoadLevel(2);
            }
            else if (GUI.Button(new Rect(0.63f * w, 0.45f * h, h * 0.2f, h * 0.2f), string.Empty, TimeTrialButtonStyle))
            {
                isLoading = true;
                GameControl.RaceType = "TimeTrial";
                Application.LoadLevel(2);
            }
        }

        // isLoading is set in the same pass that calls LoadLevel, so the loading image keeps being
        // drawn until the scene switch completes.
        if (isLoading)
            ShowLoading();

    }


    /// <summary>
    /// Draws the loading image at the bottom centre of the screen, then leaves MainGUI set to a
    /// small, bold, green, centred font; these settings stay on the shared style for any later use.
    /// </summary>
    public virtual void ShowLoading()
    {
        GUI.DrawTexture(new Rect(0.35f * w, 0.83f * h, 0.3f * w, 0.12f * h), LoadingTex);
        MainGUI.fontSize = GameControl.GetFontSize(10);
        MainGUI.normal.textColor = new Color(0.196f, 0.803f, 0.196f);
        MainGUI.fontStyle = FontStyle.Bold;
        MainGUI.alignment = TextAnchor.MiddleCenter;
         
    }

    
}
