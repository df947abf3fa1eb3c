/*
 * Draws the in-race immediate-mode interface and turns touches into boost and brake flags,
 * choosing what to draw from the static GameState. Start loads textures and button skins from
 * Resources and sizes the rects from the screen width and height it captures, so the layout does
 * not follow later resolution changes. Each frame, Update reads touches and the shield flag and
 * writes shared statics on GameControl and PlayerCar_Script. OnGUI then draws the HUD, pause,
 * game-over or loading screen. The coroutines at the end post forms to a leaderboard service and
 * keep what comes back in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Xml;

[Serializable]

public class GameGUI : MonoBehaviour
{
	/// <summary>
	/// Start replaces the background textures on every style here except MainGUI. The draw methods
	/// rewrite MainGUI's font size, style and alignment each time they run.
	/// </summary>
	public GUIStyle MainGUI, ResumeBtnStyle,MenuBtnStyle, RestartBtnStyle,GOMenuBtnStyle, GORestartBtnStyle, SubmitBtnStyle, NameTfStyle, LeaderBoardsStyle, PauseBtnStyle, CameraBtnStyle;
	public Texture2D BoostBtnTex,BrakeBtn;
	/// <summary>
	/// Start overwrites all four rects from the screen size. BoostBtnRect and BrakeBtnRect serve
	/// both as draw areas and as touch hit areas in GUI coordinates, where y grows downward.
	/// </summary>
	public Rect BoostBtnRect, BrakeBtnRect, BarFrameRect, BarInnerRect;
	public Texture2D BoostBtnSelectedTex, BoostBarFrameTex, BoostBarRedTex, BoostBarBrownTex, BoostBarGreenTex, progressBarFull;
	
	private Texture2D HudBg1,HudBg2, Life, Timeleft;
	
	/// <summary>
	/// Start multiplies this by 100, giving 500 bar units, and Update drains 100 units a second, so
	/// a full bar lasts five seconds.
	/// </summary>
	private float BarLife = 5;
	private float TempSize;
	public float UnitSize;
	
	private float ProgressDeltaTime;
	
	/// <summary>
	/// Position and size of the shield bar, read from Screen when the component is created. Update
	/// changes size.x while the shield is up, and TempSize keeps the full width.
	/// </summary>
	private Vector2 pos = new Vector2(Screen.width * 0.1f, Screen.height * 0.9f);
	private Vector2 size = new Vector2(Screen.width * 0.4f, Screen.height * 0.03f);
	
	public GameObject mainCamera;
	public CameraSmoothFollow cameraScript;
	
	[NonSerialized]
	public static GameStates GameState = GameStates.RUNNING; 
	private float StartTime;
	private bool CrashTimeNoted;
	private int w,h;
	
	private GameObject target;
	private string PlayerName = "Player 1";
	private bool ShowDialog, MainDialog, PauseDialog, isLoading;
	private string lblString = "Enter Name";
	private int currentSpeed;
	private Texture2D LoadingTex, DialogBgTex, PauseDlgTex, GameOverBgTex, CoinsCollectedTex, OverallTopScoreTex, PlayerTopScoreTex, PlayerScoreTex, NameDlgTex;
	
	private LTRect DialogsBgRect;
	private LTRect PauseDlgRect;
	
	private LTRect GOBigFrameRect;
	
	private LTRect GOSmallFrameRect;
	private bool ShowAds;
	
	public int BoostBarCount;
	public float t,ww;
	
	
	public virtual void Start ()
	{
		// timeScale is global and survives scene loads, and the pause and game-over screens set it
		// to 0, so normal time is restored here.
		Time.timeScale = 1;
		w = Screen.width;
		h = Screen.height;
		
		GameState = GameStates.RUNNING;
		// The car is found by the name held in GameControl.PlayerCar, and Update reads its
		// rigidbody every frame.
		target = GameObject.Find(GameControl.PlayerCar);
		
		HudBg1 = Resources.Load("HUD1") as Texture2D;
		HudBg2 = Resources.Load("HUD2") as Texture2D;
		Life = Resources.Load("life") as Texture2D;
		BrakeBtn = Resources.Load("brakeson") as Texture2D;
		Timeleft = Resources.Load("time left") as Texture2D;
		progressBarFull = Resources.Load("Health-bar") as Texture2D;
		PauseBtnStyle.normal.background = Resources.Load("Pause") as Texture2D;
		PauseBtnStyle.hover.background = Resources.Load("Pause") as Texture2D;
		PauseBtnStyle.active.background = Resources.Load("Pause") as Texture2D;
		
		CameraBtnStyle.normal.background = Resources.Load("Camera") as Texture2D;
		CameraBtnStyle.hover.background = Resources.Load("Camera") as Texture2D;
		CameraBtnStyle.active.background = Resources.Load("Camera") as Texture2D;
		
		LoadingTex = Resources.Load("LoadingBg") as Texture2D;
		DialogBgTex = Resources.Load("DialogBackground") as Texture2D;
		PauseDlgTex = Resources.Load("PauseDlgBg") as Texture2D;
		GameOverBgTex = Resources.Load("GameOverBg") as Texture2D;
		CoinsCollectedTex = Resources.Load("CoinsCollected") as Texture2D;
		OverallTopScoreTex = Resources.Load("OverallTopScore") as Texture2D;
		PlayerTopScoreTex = Resources.Load("PlayerTopScore") as Texture2D;
		PlayerScoreTex = Resources.Load("PlayerScore") as Texture2D;
		NameDlgTex = Resources.Load("PopupNameBg") as Texture2D;
		
		ResumeBtnStyle.normal.background = Resources.Load("ResumeOff") as Texture2D;
		ResumeBtnStyle.hover.background = Resources.Load("ResumeOn") as Texture2D;
		ResumeBtnStyle.active.background = Resources.Load("ResumeOn") as Texture2D;
		
		MenuBtnStyle.normal.background = Resources.Load("MenuOff") as Texture2D;
		MenuBtnStyle.hover.background = Resources.Load("MenuOn") as Texture2D;
		MenuBtnStyle.active.background = Resources.Load("MenuOn") as Texture2D;
		
		RestartBtnStyle.normal.background = Resources.Load("RestartOff") as Texture2D;
		RestartBtnStyle.hover.background = Resources.Load("RestartOn") as Texture2D;
		RestartBtnStyle.active.background = Resources.Load("RestartOn") as Texture2D;
		
		SubmitBtnStyle.normal.background = Resources.Load("SubmitOff") as Texture2D;
		SubmitBtnStyle.hover.background = Resources.Load("SubmitOn") as Texture2D;
		SubmitBtnStyle.active.background = Resources.Load("SubmitOn") as Texture2D;
		
		NameTfStyle.normal.background = Resources.Load("TextBg") as Texture2D;
		
		GOMenuBtnStyle.normal.background = Resources.Load("GOMenuOff") as Texture2D;
		GOMenuBtnStyle.hover.background = Resources.Load("GOMenuOn") as Texture2D;
		GOMenuBtnStyle.active.background = Resources.Load("GOMenuOn") as Texture2D;
		
		GORestartBtnStyle.normal.background = Resources.Load("GORestartOff") as Texture2D;
		GORestartBtnStyle.hover.background = Resources.Load("GORestartOn") as Texture2D;
		GORestartBtnStyle.active.background = Resources.Load("GORestartOn") as Texture2D;
		
		LeaderBoardsStyle.normal.background = Resources.Load("LeaderOff") as Texture2D;
		LeaderBoardsStyle.hover.background = Resources.Load("LeaderOn") as Texture2D;
		LeaderBoardsStyle.active.background = Resources.Load("LeaderOn") as Texture2D;
		
		// Widths and heights both scale with screen width, which keeps each button's aspect ratio.
		// On 1280x720, BoostBtnRect is (1088, 432, 102.4, 204.8).
		BoostBtnRect = new Rect(0.85f * w, 0.6f * h, 0.08f * w, 0.16f * w);
		BrakeBtnRect = new Rect(0.08f * w,0.7f * h,0.1f * w,0.07f * w);
		BarFrameRect = new Rect(0.8f * w, 0.65f * h, 0.1f * w, 0.4f * w);
		BarInnerRect = new Rect(0.8f * w, 0.65f * h, 0.2f * w, 0.2f * w);
		BoostBtnTex = Resources.Load("Boost") as Texture2D;
		BoostBtnSelectedTex = Resources.Load("BoostSelected") as Texture2D;
		BoostBarFrameTex = Resources.Load("BarFrame") as Texture2D;
		BoostBarRedTex = Resources.Load("BarRed") as Texture2D;
		BoostBarBrownTex = Resources.Load("BarBrown") as Texture2D;
		BoostBarGreenTex = Resources.Load("BarGreen") as Texture2D;
		
		mainCamera = GameObject.Find("Camera");
		cameraScript = (CameraSmoothFollow)mainCamera.transform.GetComponent("CameraSmoothFollow");
		
		DialogsBgRect = new LTRect(0,0,w,h);
		
		// This rect starts at x = w, just past the right edge of the screen.
		PauseDlgRect = new LTRect(w,0,0.98f * h, h);
		
		GOBigFrameRect = new LTRect(0.1f * h, 0.54f * h, 0.99f * h, h);
		GOSmallFrameRect = new LTRect(w,0.2f * h, 0.67f * h, 0.6f * h);
		
		ShowAds = false;
		// On a 1280 px wide screen the full bar is 512 px over 500 units, so UnitSize is 1.024 px
		// per unit.
		TempSize = size.x;
		BarLife *= 100; 
		UnitSize = size.x/BarLife;
		
	}
	
	public virtual void Update ()
	{
		// While the shield is up, the bar shrinks by 100 units a second from BarLife, and each unit
		// is UnitSize px. For example, 2 s in gives (500 - 200) units, 3/5 of the full width. It is
		// not clamped, so it goes negative once the shield lasts longer than BarLife / 100 seconds.
		if (PlayerCar_Script.Guard)
		{
			ProgressDeltaTime += Time.deltaTime;

			size.x = (BarLife - (ProgressDeltaTime * 100)) * UnitSize;
		}
		else
		{
			size.x = TempSize;
			ProgressDeltaTime = 0;
		}
		
		// The game ends only inside BikeCrashed, and only once lives have reached zero.
		if (GameControl.GetInstance().isCrashed)
			StartCoroutine(BikeCrashed());
		
		// Whole units per second, truncated, compared against NormalSpeed below.
		currentSpeed = (int)target.rigidbody.velocity.magnitude;
		
		
		// A touch that begins or moves inside a button sets that button's flag. A touch that ends
		// or is cancelled anywhere clears both flags, so lifting any finger releases both boost
		// and brake.
		foreach (Touch t in Input.touches)
		{
			if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
			{
				Debug.Log("Touch **********************************");
				// Touch y counts from the bottom and GUI y from the top, so it is flipped: on a
				// 720 px screen a touch at y 100 becomes 620.
				Vector2 position = new Vector2(t.position.x, Screen.height - t.position.y);
				
				if (BoostBtnRect.Contains(position))
					GameControl.isBoosted = true;
				
				if (BrakeBtnRect.Contains(position))
				{	
					Debug.Log("Brake Touch **********************************");
					PlayerCar_Script.BrakeReverse = true;
				}
			}
			else if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
			{
					GameControl.isBoosted = false;
					PlayerCar_Script.BrakeReverse = false;
			}
		}
		
		// Boost raises Speed to TopSpeed. Without boost, a car faster than NormalSpeed is snapped
		// to NormalSpeed along z, and its x and y velocity are dropped.
		if (GameControl.isBoosted)
		{
			GameControl.GetInstance().Speed = GameControl.GetInstance().TopSpeed;
		}
		else if (currentSpeed > GameControl.GetInstance().NormalSpeed )
		{
			GameControl.GetInstance().Speed = GameControl.GetInstance().NormalSpeed;
			target.rigidbody.velocity = new Vector3(0,0, GameControl.GetInstance().NormalSpeed);
		}
		
		
		
	}
	
/// <summary>
/// Only when lives are at zero does it show an interstitial ad, switch to the game-over screen and
/// refill lives to 3 for the next run. The audio pause after one second happens on every call.
/// </summary>
public virtual IEnumerator BikeCrashed()
	{
		if (!CrashTimeNoted && GameControl.life==0)
		{
			AdsManager.ShowHeyzapInterstitial();
			GameState = GameStates.OVER;
			GameControl.life = 3;
		}
		yield return new WaitForSeconds(1f);
		AudioListener.pause = true;
	}
	
	public virtual void OnGUI ()
	{
		// Forces full opacity so each screen draws opaque, whatever alpha GUI.color held before.
		Color tempColor = GUI.color;
		tempColor.a = 1.0f;
		GUI.color = tempColor;
		
		// The button handlers set LOADING before loading a scene, so the frames until the new
		// scene appears show the loading screen.
		switch(GameState)
		{
			case GameStates.RUNNING: {
				ShowHUD();
				break;
			}
			
			case GameStates.PAUSED: {
				
				ShowPauseDialog();
				break;
			}
		
			case GameStates.OVER: {
				ShowGameOverDialog();	
				break;					
			}
			
			case GameStates.LOADING: {
				
				ShowLoading();
				break;					
			}
		}
	}
	
	public virtual void ShowGameOverDialog ()
	{
		// Runs on every GUI pass while the game-over screen is shown, so time stays frozen until a
		// button sets it back to 1.
		Time.timeScale = 0;
		
		int storedBest = 0;
		int score = GameControl.score;
		
		// The local best only ever rises; PlayerPrefs keeps it between sessions.
		if (PlayerPrefs.HasKey(GameControl.BEST_SCORE_KEY))
			storedBest = PlayerPrefs.GetInt(GameControl.BEST_SCORE_KEY);
		
		if (storedBest < score)
		{
			PlayerPrefs.SetInt(GameControl.BEST_SCORE_KEY, score);
			PlayerPrefs.Save();
		}
		
		
		string coins = string.Empty + GameControl.coins;
		string scores = string.Empty + score;
		// Shows the higher of the stored best and this run's score, because storedBest was read
		// before the save above.
		string YourBest = string.Empty + (storedBest <= score? score : storedBest);
		// Read from the value GetBestScore stores, and 0 when that key was never set.
		string BestScore = string.Empty + PlayerPrefs.GetInt(GameControl.GAME_BESTSCORE_KEY);
		
		GUI.DrawTexture(DialogsBgRect.rect, GameOverBgTex);
		GUI.DrawTexture(new Rect(0.48f * w, 0.7f * h ,0.45f * w, 0.13f * h), CoinsCollectedTex);
		GUI.DrawTexture(new Rect(0.45f * w, 0.3f * h, 0.45f * w, 0.13f * h), PlayerScoreTex);
		GUI.DrawTexture(new Rect(0.47f * w, 0.5f * h, 0.45f * w, 0.13f * h), PlayerTopScoreTex);
		
		GUI.Label(new Rect(0.45f * w, 0.4f * h , 0.35f * w, 0.1f * h), scores, MainGUI);
		GUI.Label(new Rect(0.45f * w, 0.6f * h , 0.35f * w, 0.1f * h), YourBest, MainGUI);
		GUI.Label(new Rect(0.45f * w, 0.8f * h , 0.35f * w, 0.1f * h), coins , MainGUI);
		
		// Set after the labels above, so it first affects them on the next GUI pass.
		MainGUI.fontSize = GameControl.GetFontSize(25);
		if (GUI.Button(new Rect(0.14f * w,0.4f * h,0.25f * w, 0.13f * h), string.Empty, GORestartBtnStyle))
		{
			Time.timeScale = 1;
			GameState = GameStates.LOADING;
			// The run's coins are added to the stored total before the game data is reset.
			SaveCoins();

			GameControl.GetInstance().ResetGameData();
			Application.LoadLevel(2);
		}
		
		if (GUI.Button(new Rect(0.14f * w,0.6f * h,0.25f * w, 0.13f * h), string.Empty, GOMenuBtnStyle))
		{
			Time.timeScale = 1;
			GameState = GameStates.LOADING;
			SaveCoins();
			GameControl.GetInstance().ResetGameData();
			Application.LoadLevel(1);
			
		}
		
	}
	
	public virtual void ShowPauseDialog ()
	{
		GUI.DrawTexture(new Rect(0,0,w,h), PauseDlgTex);
		if (GUI.Button(new Rect(0.37f * w, 0.35f * h, 0.25f * w, 0.13f * h), string.Empty, ResumeBtnStyle))
		{
			GameState = GameStates.RUNNING;
			Time.timeScale = 1;
			// Audio resumes only when VolumeOn, so a muted game stays muted after resuming.
			if (GameControl.GetInstance().VolumeOn)
				AudioListener.pause = false;
		}
		
		if (GUI.Button(new Rect(0.37f * w, 0.55f * h, 0.25f * w, 0.13f * h), string.Empty, MenuBtnStyle))
		{
			Application.LoadLevel(1);
			GameState = GameStates.LOADING;
			GameControl.GetInstance().ResetGameData();
			
		}
		
		if (GUI.Button(new Rect(0.37f * w, 0.75f * h, 0.25f * w, 0.13f * h), string.Empty, RestartBtnStyle))
		{
			Time.timeScale = 1;
			GameState = GameStates.LOADING;
			GameControl.GetInstance().ResetGameData();
			Application.LoadLevel(2);
		}
	}

	/// <summary>
	/// Finishing into RUNNING switches the state; finishing into PAUSED only freezes time and
	/// leaves GameState as it is.
	/// </summary>
	public virtual void OnAnimEnd(GameStates state) {
		switch(state)
		{
			case GameStates.RUNNING: {
				GameState = state;
				break;
			}
			
			case GameStates.PAUSED: {
				Time.timeScale = 0;
				break;
			}
		}
	}

	public virtual void ShowLoading ()
	{
		
		GUI.DrawTexture(new Rect(0, 0 , w, h), LoadingTex);
		MainGUI.fontSize = GameControl.GetFontSize(10);
		MainGUI.normal.textColor = Color.green;
		MainGUI.fontStyle = FontStyle.Bold;
		MainGUI.alignment = TextAnchor.MiddleCenter;
		// Centers a box half the screen wide and 0.1w tall: on 1280x720 it is (320, 296, 640,
		// 128).
		GUI.Label(new Rect(0.5f * w - ((0.5f * w) * 0.5f) , 0.5f * h - ((0.1f * w) * 0.5f), 0.5f * w, 0.1f * w), "Loading...", MainGUI);
	}

	/// <summary>
	/// Adds this run's coins to the saved total, which counts as 0 when the key is missing. Each
	/// call adds again, so it should run once per run.
	/// </summary>
	public virtual void SaveCoins ()
	{
		int coins = GameControl.coins + PlayerPrefs.GetInt(GameControl.COINS_KEY);
		PlayerPrefs.SetInt(GameControl.COINS_KEY, coins);
		PlayerPrefs.Save();
	}

	public virtual void ShowHUD ()
	{
		
		bool IsBoosted = GameControl.isBoosted;
		MainGUI.fontSize = GameControl.GetFontSize(25);
		MainGUI.fontStyle = FontStyle.BoldAndItalic;
		
		MainGUI.alignment = TextAnchor.MiddleCenter;
		GUI.DrawTexture(new Rect(0, 0, 0.24f * w ,0.08f * w),HudBg1);
		GUI.DrawTexture(new Rect(w - 0.24f * w, 0, 0.24f * w ,0.08f * w),HudBg2);		 
		GUI.DrawTexture(new Rect(0.01f * w, 0.32f * h, 0.1f * w, 0.06f * w), Life);
		GUI.DrawTexture(BrakeBtnRect, BrakeBtn);
		
		GUI.Label(new Rect((0.01f * w),0.015f * h,0.19f * w, 0.1f * h), string.Empty + GameControl.score, MainGUI);
		GUI.Label(new Rect((0.81f * w),(0.015f * h),0.16f * w, 0.1f * h), string.Empty + GameControl.coins , MainGUI);
		GUI.Label(new Rect((0.01f * w),(0.35f * h), 0.1f * w, 0.01f * h), string.Empty + GameControl.life, MainGUI);
		
		// The time-left panel appears only when RaceType is exactly "TimeTrial".
		if (GameControl.RaceType == "TimeTrial")
		{
			GUI.DrawTexture(new Rect(0.86f * w, 0.32f * h, 0.13f * w, 0.07f * w), Timeleft);
			GUI.Label(new Rect((0.87f * w),(0.345f * h), 0.1f * w, 0.01f * h), string.Empty + PlayerCar_Script.time, MainGUI);
		}
		// Its width comes from Update, which shrinks size.x as the shield runs down.
		if (PlayerCar_Script.Guard)
			GUI.DrawTexture(new Rect(pos.x, pos.y, size.x, size.y), progressBarFull);
		
		// Pausing freezes time and audio before switching state, then shows an interstitial ad.
		if (GUI.Button(new Rect(w - 0.06f * w,0.15f * h,0.06f * w, 0.049f * w), string.Empty, PauseBtnStyle))
		{
			Time.timeScale = 0;
			AudioListener.pause = true;
			GameState = GameStates.PAUSED;
			AdsManager.ShowLeadboltInterstial();
		}
		
		if (GUI.Button(new Rect(0.02f * w,0.15f * h,0.08f * w, 0.07f * w), string.Empty, CameraBtnStyle))
		{
			// Toggles between a near view (height 8, distance 20) and a far view (18, 30). During
			// a crash the button always picks the near view.
			if (cameraScript.height == 8 && !GameControl.GetInstance().isCrashed)
			{
				cameraScript.height = 18;
				cameraScript.distance = 30;
			}
			else
			{
				cameraScript.height = 8;
				cameraScript.distance = 20;
			}
		}
		
		if (IsBoosted)
			GUI.DrawTexture(BoostBtnRect, BoostBtnSelectedTex); 
		else
			GUI.DrawTexture(BoostBtnRect, BoostBtnTex);
		
	}

	/// <summary>
	/// Registers a player name and the current score, then waits for the reply. A network error is
	/// only logged. Otherwise the XML reply is searched for an error element; with none, the name
	/// and an exists flag are saved to PlayerPrefs and MainDialog is set.
	/// </summary>
	public virtual IEnumerator CreatePlayer (string PName)
	{
		string postURL = "https://api.scoreoid.com/v1/createPlayer"; 
		WWWForm form = new WWWForm();
		form.AddField("api_key","YOUR_API_KEY");
		form.AddField("game_id","YOUR_GAME_ID");
		form.AddField("response","xml");
		form.AddField("username",PName);
		form.AddField("score",GameControl.score);
		form.AddField("unique_id","2");
		WWW www = new WWW (postURL, form);
		yield return www;
		if (www.error == null)
		{				
			XmlDocument xml = new XmlDocument();
			// With no resolver, XmlDocument does not fetch external DTDs or entities named in the
			// reply.
			xml.XmlResolver = null;
			xml.LoadXml (www.text);
			XmlNodeList NodesLst = xml.GetElementsByTagName("error");
			if (NodesLst.Count > 0)
			{
				string Error = NodesLst[0].InnerText;
				// Only the duplicate-username error reopens the name prompt; other error texts are
				// logged.
				if (Error.Equals("A player with that username already exists"))
				{
					ShowDialog = true;
					lblString = PName + " already exists enter another name."; 			
				}
				else
					Debug.Log("WWW Error: " + Error);
			}
			else
			{
				Debug.Log("Request Completed!: " + www.text);
				PlayerPrefs.SetString(GameControl.PLAYER_NAME_KEY, PName);
				PlayerPrefs.SetInt(GameControl.PLAYER_EXISTS_KEY,1);
				PlayerPrefs.Save();
				MainDialog = true; 						
			}
		}
		
		else
			Debug.Log("WWW Error: " + www.error);
	}

	/// <summary>
	/// Posts the current score under the given name and only logs the reply or the error.
	/// </summary>
	public virtual IEnumerator SendScore (string PName)
	{
		Debug.Log("Sending Score");
		
		string postURL = "https://api.scoreoid.com/v1/createScore"; 
		WWWForm form = new WWWForm();
		form.AddField("api_key","YOUR_API_KEY");
		form.AddField("game_id","YOUR_GAME_ID");
		form.AddField("response","xml");
		form.AddField("username",PName);
		form.AddField("score",GameControl.score);
		
		WWW www = new WWW (postURL, form);
		yield return www;
		if (www.error == null)
			Debug.Log("request completed!: " + www.text);
		
		else
			Debug.Log("WWW Error: " + www.error);
		
	}

	/// <summary>
	/// Asks for the fixed username "DefaultPlayer" and only logs the reply.
	/// </summary>
	public virtual IEnumerator GetPlayer ()
	{
		string postURL = "https://api.scoreoid.com/v1/getPlayer"; 
		WWWForm form = new WWWForm();
		form.AddField("api_key","YOUR_API_KEY");
		form.AddField("game_id","YOUR_GAME_ID");
		form.AddField("response","xml");
		form.AddField("username","DefaultPlayer");
		
		WWW www = new WWW (postURL, form);
		yield return www;
		if (www.error == null)
			Debug.Log("request completed!: " + www.text);
		
		else
			Debug.Log("WWW Error: " + www.error);
	}

	/// <summary>
	/// Requests the single top score ordered by score. It takes the username from the first player
	/// element and the value from the first score element, then saves both to PlayerPrefs, where
	/// ShowGameOverDialog reads the best score.
	/// </summary>
	public virtual IEnumerator GetBestScore ()
	{
		string postURL = "https://api.scoreoid.com/v1/getBestScores"; 
		WWWForm form = new WWWForm();
		form.AddField("api_key","YOUR_API_KEY");
		form.AddField("game_id","YOUR_GAME_ID");
		form.AddField("response","xml");
		form.AddField("order_by","score");
		form.AddField("limit",1);
		
		WWW www = new WWW (postURL, form);
		yield return www;
		if (www.error == null)
		{				
			Debug.Log("request completed!: " + www.text);
			XmlDocument xml = new XmlDocument();
			xml.XmlResolver = null;
			xml.LoadXml (www.text);
			string game_player = xml.GetElementsByTagName("player")[0].Attributes.GetNamedItem("username").Value;
			int game_bestscore = int.Parse(xml.GetElementsByTagName("score")[0].Attributes.GetNamedItem("score").Value);
			PlayerPrefs.SetString(GameControl.GAME_BESTSCORED_PLAYER_KEY, game_player);
			PlayerPrefs.SetInt(GameControl.GAME_BESTSCORE_KEY, game_bestscore);
			PlayerPrefs.Save();
		}
		
		else
			Debug.Log("WWW Error: " + www.error);
	}

	/// <summary>
	/// Counts the device as online whenever the local address is anything but 0.0.0.0.
	/// </summary>
	public virtual bool CheckInternet ()
	{
		if (Network.player.ipAddress.ToString() != "0.0.0.0")
			return true;
		else
			return false;
	}

    public  void Main() {}
}
