/*
 * Draws a main menu with Unity's immediate-mode GUI. Start loads textures from Resources into the
 * inspector-assigned styles and lays out rectangles as fractions of the screen size cached at that
 * moment. OnGUI then redraws the menu on every GUI event through MapMenu, which handles the sound
 * toggle, three buttons grouped in a bottom strip, and the exit button. Pressing play sets
 * isLoading, so OnGUI also draws the loading overlay on later passes. Start must run before OnGUI,
 * because the rectangles and textures it sets are read there.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuScript : MonoBehaviour {

	/// <summary>
	/// Screen size is cached once in Start, and every layout rectangle is scaled from it; only the
	/// background inset in OnGUI reads Screen directly.
	/// </summary>
	private int w;
	private int h;
	
	public GUITexture BackgroundTexture;
	
	Texture ShareTex;
	Texture TitleTex;
	Texture LoadingTex;
	bool showShare = false;
	
	public GUIStyle MainGUI;
	public GUIStyle AboutMoreAppsStyle;
	public GUIStyle BackButtonStyle;
	public GUIStyle PlayBtnStyle;
	public GUIStyle ShareBtnStyle;
	public GUIStyle MoreAppsStyle;
	public GUIStyle ExitBtnStyle;
	public GUIStyle SoundBtnStyle;
	
	bool firstStart=true;
	bool isLoading=false;
	
	LTRect AboutWindowRect;
	LTRect LevelButton;
	LTRect SoundBtnRect;
	LTRect TileRect;
	LTRect PlayBtnRect;
	LTRect ShareBtnRect;
	LTRect MoreAppsBtnRect;
	LTRect ExitBtnRect;
	
	Texture SoundOn;
	Texture SoundOff;
	
	
	Texture2D logo;
	public bool sound;

	
	
	public virtual void Start ()
	{
		
		AdsManager.ShowBanner();
		w = Screen.width;
		h = Screen.height;
		sound = true;
		ShareTex = Resources.Load("Share") as Texture;
		TitleTex= Resources.Load("Title") as Texture;
		LoadingTex= Resources.Load("LoadingBg") as Texture;
		
		SoundOn=Resources.Load("btnSound") as Texture;
		SoundOff=Resources.Load("btnSoundPressed") as Texture;
		
		AboutMoreAppsStyle.normal.background= Resources.Load("moreApps") as Texture2D;
		AboutMoreAppsStyle.hover.background= Resources.Load("moreAppsPressed") as Texture2D;
		AboutMoreAppsStyle.active.background= Resources.Load("moreAppsPressed") as Texture2D;
		
		BackButtonStyle.normal.background= Resources.Load("BackOff") as Texture2D;
		BackButtonStyle.hover.background= Resources.Load("BackOn") as Texture2D;
		BackButtonStyle.active.background= Resources.Load("BackOn") as Texture2D;
		
		PlayBtnStyle.normal.background= Resources.Load("btnPlay") as Texture2D;	
		PlayBtnStyle.hover.background= Resources.Load("btnPlayPressed") as Texture2D;
		PlayBtnStyle.active.background= Resources.Load("btnPlayPressed") as Texture2D;	
		
		ShareBtnStyle.normal.background= Resources.Load("btnShare") as Texture2D;	
		ShareBtnStyle.hover.background= Resources.Load("btnSharePressed") as Texture2D;
		ShareBtnStyle.active.background= Resources.Load("btnSharePressed") as Texture2D;
		
		MoreAppsStyle.normal.background= Resources.Load("btnMoreApps") as Texture2D;	
		MoreAppsStyle.hover.background= Resources.Load("btnMoreAppsPressed") as Texture2D;
		MoreAppsStyle.active.background= Resources.Load("btnMoreAppsPressed") as Texture2D;
		
		SoundBtnStyle.normal.background= Resources.Load("btnSound") as Texture2D;
		
		ExitBtnStyle.normal.background= Resources.Load("btnExit") as Texture2D;
		ExitBtnStyle.active.background= Resources.Load("btnExit") as Texture2D;

		logo = Resources.Load("logoTitle") as Texture2D;
		
		AboutWindowRect = new LTRect(0,0,w,h);
		
		// The height is a fraction of the width so the button keeps its shape; on 1280x720 this is
		// x=1152, y=21.6, 76.8 wide and 64 high.
		SoundBtnRect = new LTRect(.9f*w,.03f*h,.06f*w,.05f*w);

		
		TileRect = new LTRect(0*w,.075f*h,.55f*w,.206f*h);
		// A full-width strip pinned to the bottom with height a quarter of the width; on 1280x720
		// it spans y=400 to 720.
		LevelButton= new LTRect(0,h-.25f*w,w,.25f*w);

		ExitBtnRect=new LTRect(.05f*w,.5f*h,.09f*w,.09f*w);
		
		ShareBtnRect=new LTRect(.01f*w,h-.07f*w,.06f*w,.06f*w);
	}
	
	public virtual void OnGUI ()
	{
		
		BackgroundTexture.pixelInset=new Rect(0,0,Screen.width,Screen.height);
		MapMenu();
		GUI.DrawTexture(new Rect(.08f*w, .07f*h, .9f*h , .15f*w), logo);
		
		if (isLoading)
			ShowLoading();
	}
	
	public virtual void MapMenu ()
	{
		// GUI.Toggle returns the flipped value on click. The button image and GameControl's volume
		// flag are then set to match on every GUI call, not only when the value changes.
		sound=GUI.Toggle(SoundBtnRect.rect,sound, string.Empty,SoundBtnStyle);
		
		if (sound)
		{
			SoundBtnStyle.normal.background=(Texture2D)SoundOn;
			GameControl.GetInstance().VolumeOn=true;
		}
		
		else {
			SoundBtnStyle.normal.background=(Texture2D)SoundOff;
			GameControl.GetInstance().VolumeOn=false;
		}
		
		// Forces full opacity so any alpha left in GUI.color does not fade the buttons drawn next.
		Color guiColor = GUI.color;
		guiColor.a = 1.0f;
		GUI.color = guiColor;
		
		// Inside the group, coordinates are relative to the strip's top-left corner, so the button
		// rectangles below are fractions of the strip's own size.
		GUI.BeginGroup(LevelButton.rect);
		
		float width = LevelButton.rect.width;
		float height = LevelButton.rect.height;
		
		// With a 1280x320 strip, play sits at x=921.6, y=176 and is 320 by 102.4.
		PlayBtnRect=new LTRect(.72f*width,.55f*height,.25f*width,.08f*width);
		MoreAppsBtnRect=new LTRect(.05f*width,.51f*height,.15f*width,.05f*width);
		ShareBtnRect=new LTRect(.05f*width,.72f*height,.15f*width,.05f*width);
		
		if (GUI.Button(PlayBtnRect.rect,string.Empty,PlayBtnStyle))
		{
			// Set before the scene load starts so OnGUI can draw the loading overlay meanwhile.
			isLoading=true;
			Application.LoadLevel(1);
		}
		
		if (GUI.Button(MoreAppsBtnRect.rect,string.Empty,MoreAppsStyle))
		{
			AdsManager.ShowAdmobInterstitial();
			Application.OpenURL("https://play.google.com/store/search?q=zalrano&hl=en");
		}
		
		
		if(GUI.Button(ShareBtnRect.rect,string.Empty,ShareBtnStyle))
			SocialNetworks.ShareURL("Real Traffic Racer", "https://play.google.com/store/apps/details?id=com.zalrano.Real.Traffic.Racer&hl=en");
		
		
		GUI.EndGroup();
	
		// Drawn after EndGroup, so its rectangle is in screen coordinates.
		if (GUI.Button(ExitBtnRect.rect,string.Empty,ExitBtnStyle))
			Application.Quit();
		
	}
	
	public virtual void ShowLoading ()
	{
		GUI.DrawTexture(new Rect(0,0,w,h), LoadingTex);
	
        MainGUI.fontSize = GameControl.GetFontSize(10);
	    
        MainGUI.normal.textColor= new Color(0.196f,0.803f,0.196f);
		MainGUI.fontStyle = FontStyle.Bold;
		MainGUI.alignment = TextAnchor.MiddleCenter;
		
		// A centred label half the screen wide and a tenth of the width high; on 1280x720 it is at
		// x=320, y=296 and is 640 by 128.
		GUI.Label(new Rect(.5f*w-.5f*w*.5f,.5f*h-.1f*w*.5f,.5f*w,.1f*w), "Loading...", MainGUI);
	}
	
}
