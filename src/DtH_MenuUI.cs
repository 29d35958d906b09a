/*
 * Runs the main menu screen. Start sizes the layout from the screen and sends the player to the
 * create-player scene when no "Player" key is stored. It also sets the audio volume from the
 * stored sound setting. Update rebuilds every button rect each frame, reads the stored "GameOver"
 * flag, quits on Escape, and eases a vertical offset toward the last pointer height. OnGUI fades
 * everything in and plays a hover sound once per entry into a button. It then draws a background
 * that follows that offset, the splash header, the buttons that load scenes or open links, and a
 * bottom bar showing the hovered button's tooltip.
 */
using UnityEngine;

public class DtH_MenuUI : MonoBehaviour {
	private float fButtonWidth;
	private float fButtonheight = 40;
	private bool toggle;
	/// <summary>
	/// Vertical spacing factor between menu rows: row n sits at 0.25*height + n*40*1.15, so on an
	/// 800 px screen Start Game is at y 246 and Options at 292.
	/// </summary>
	private float fOffset = 1.15f;
	private float fSplasHeaderScaler;
	private float fInitAlpha;
	
	private float fFadeSpeed = 0.5f;
	private float fSoundVolume;
	public AudioClip AcMouseOver;
	public AudioClip AcMouseClick;
	
	// ## Define OLD GUI Buttons
	// --------------------------------------------
	Rect rStartGame;
	Rect rOptions;
	Rect rAchievements;
	Rect rProgress;
	Rect rCredits;
	Rect rTwitter;
	Rect rBlog;
	Rect rLableBar;
	Rect rLableText;
	// --------------------------------------------
	public GUI selected;
	public bool bAchivements;
	public bool bProgress;
	public bool bCredits;
	private string sScore;
	// --------------------------------------------	
	// ## GUI Textures
	public Texture2D T2dLableBar;	
	public Texture2D T2padlockIcon;
	public Texture2D T2Splash;
	public Texture2D T2HenryBack;
	public Texture2D T2TwitterIcon;
	// ## GUI Skin
	// --------------------------------------------
	public GUISkin DTH_MenuUISkin;
	// ## Define Input Tracking varibales
	// --------------------------------------------
	private float fMouseY;
	private float fLastMouseY;


	void Start () {
		fButtonWidth = Screen.width *0.35f;
		// Scales the 705x447 splash header with screen height; at 1000 px the factor is 0.8 and
		// the header draws at 564x357.6.
		fSplasHeaderScaler = 0.0008f * Screen.height;
		// Starting at mid-screen makes the background ease in from the centre rather than from the
		// top.
		fLastMouseY = Screen.height*0.5f;
		Input.multiTouchEnabled = false;		
		if(!PlayerPrefs.HasKey("Player"))
		{
			Application.LoadLevel("DtH_CreatePlayer");
		}
		// The stored volume uses the 0-100 slider range from the options screen, and 0.01 maps it
		// to the 0-1 AudioSource range; a missing key reads as 0 and leaves the menu silent.
		fSoundVolume		= 0.01f * (PlayerPrefs.GetFloat("Sound Volume"));
		audio.volume 		= fSoundVolume;
	}
	
	// ## Input Tracking
	void Update () 
	{	
		// ## Update Rects
		rLableBar 			= new Rect(0, Screen.height*0.99f-fButtonheight, Screen.width, fButtonheight);
		rLableText 			= new Rect(rLableBar.center.x-Screen.width*0.5f, 	Screen.height*0.99f-fButtonheight, Screen.width, fButtonheight);	
		
		rStartGame 			= new Rect(Screen.width*0.5f-fButtonWidth*0.5f, 	Screen.height*0.25f + fButtonheight*1*fOffset, fButtonWidth, fButtonheight);
		rOptions			= new Rect(Screen.width*0.5f-fButtonWidth*0.5f, 	Screen.height*0.25f + fButtonheight*2*fOffset, fButtonWidth, fButtonheight);
		rAchievements		= new Rect(Screen.width*0.5f-fButtonWidth*0.5f, 	Screen.height*0.25f + fButtonheight*3*fOffset, fButtonWidth, fButtonheight);
		rProgress			= new Rect(Screen.width*0.5f-fButtonWidth*0.5f, 	Screen.height*0.25f + fButtonheight*4*fOffset, fButtonWidth, fButtonheight);	
		rCredits			= new Rect(Screen.width*0.5f-fButtonWidth*0.5f, 	Screen.height*0.25f + fButtonheight*5*fOffset, fButtonWidth, fButtonheight);
		// Twitter and Blog share the fifth row, each 49% of the button width; Twitter ends at
		// centre minus 1% and Blog starts at centre plus 1%, leaving a centred 2% gap.
		rTwitter			= new Rect(Screen.width*0.5f-fButtonWidth*0.5f, 	Screen.height*0.25f + fButtonheight*5*fOffset, fButtonWidth*0.49f, fButtonheight);
		rBlog				= new Rect(Screen.width*0.5f+fButtonWidth*0.01f, 	Screen.height*0.25f + fButtonheight*5*fOffset, fButtonWidth*0.49f, fButtonheight);
				
		// ## Enable Button for Default version
		sScore = PlayerPrefs.GetString("GameOver");
		// Only the exact string "true" sets bProgress, and nothing in this class clears it again.
		if(sScore == "true")
			{bProgress = true;}
		
		if (Input.GetKeyDown (KeyCode.Escape))
		{
	        Application.Quit();
	    }
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer)
		{	
		    if (Input.GetMouseButtonDown(0))
			{
				// Mouse y counts up from the screen bottom, so a higher pointer gives a smaller
				// offset: with a 512 px texture, a click at y 300 targets 212.
				fMouseY = -Input.mousePosition.y + T2HenryBack.height;
			}
		}
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved) ||(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
			{	
		    	fMouseY = -Input.GetTouch(0).position.y + T2HenryBack.height;		
			}    
		}
		
		// ## Lerp Input Tracking
		fLastMouseY = Mathf.Lerp(fLastMouseY,fMouseY,Time.deltaTime*8);
	}

	// ## Draw GUI
	void OnGUI () 
	{
		// Alpha rises 0.5 per second, so the menu is fully opaque after two seconds, and Clamp01
		// holds it at 1.
		fInitAlpha += fFadeSpeed * Time.deltaTime;
		fInitAlpha = Mathf.Clamp01(fInitAlpha);
		GUI.color = new Color(1,1,1,fInitAlpha);
		Event e = Event.current;
		GUI.skin = DTH_MenuUISkin;
		
		// ## ON MouseOver GUI Sound
		if (rStartGame.Contains(e.mousePosition) && toggle == false)
		{
			audio.PlayOneShot(AcMouseOver);
			toggle = true;
		}
		if (rOptions.Contains(e.mousePosition) && toggle == false)
		{
			audio.PlayOneShot(AcMouseOver);
			toggle = true;
		}
		if (rAchievements.Contains(e.mousePosition) && bProgress == true && toggle == false)
		{
			audio.PlayOneShot(AcMouseOver);
			toggle = true;
		}
		if (rProgress.Contains(e.mousePosition) && bProgress == true && toggle == false)
		{
			audio.PlayOneShot(AcMouseOver);
			toggle = true;
		}
		if (rCredits.Contains(e.mousePosition) && bCredits == true && toggle == false)
		{
			audio.PlayOneShot(AcMouseOver);
			toggle = true;
		} 
		else if(	!rStartGame.Contains(e.mousePosition) &&
					!rOptions.Contains(e.mousePosition)	&&
					!rAchievements.Contains(e.mousePosition) &&
					!rProgress.Contains(e.mousePosition) &&
					!rCredits.Contains(e.mousePosition))
		{
			toggle = false;
		}
		
		// ## Draw Henry dynamic back
		GUI.DrawTexture(new Rect(	Screen.width*0.5f -	Screen.width*0.375f, 	fLastMouseY, 	
									Screen.width*0.75f,	(float)T2HenryBack.height/T2HenryBack.width*Screen.width*0.75f), T2HenryBack);
		
		GUI.DrawTexture(new Rect(Screen.width*0.5f - 705*fSplasHeaderScaler*0.5f, Screen.height*0.005f, 705*fSplasHeaderScaler, 447*fSplasHeaderScaler), T2Splash);
		
		//Normal
		if(GUI.Button(rStartGame,new GUIContent("Start Game","START A NEW GAME"),"styleMenuMain"))
		{
			audio.PlayOneShot(AcMouseClick);		
			Application.LoadLevel("DtH_Game");
		}
		//Normal
		if(GUI.Button(rOptions,new GUIContent("Options","CHANGE YOUR GAME OPTIONS") ,"styleMenuMain"))
		{
			audio.PlayOneShot(AcMouseClick);
			Application.LoadLevel("DtH_OptionsUI");
		}
		//Disabled		
		if (bProgress == true && bProgress == false)
		{
			if(GUI.Button(rAchievements,new GUIContent("Upgrades","OH YUMMY! NEW STUFF!"),"styleMenuMain"))
			{
				audio.PlayOneShot(AcMouseClick);
				Application.LoadLevel("DtH_ItemsUI");
			}
		}
		else if(GUI.Button(rAchievements,new GUIContent("Upgrades",T2padlockIcon,"LOCKED"),"styleLocked"))
		{};		
		
		//Normal
		if(GUI.Button(rProgress,new GUIContent("Credits","GAMECREDITS"),"styleMenuMain"))
		{
			audio.PlayOneShot(AcMouseClick);
			Application.LoadLevel("DtH_ScoreUI");
		}	
		
		//TWItter
		if(GUI.Button(rTwitter,new GUIContent(" Follow",T2TwitterIcon,"FOLLOW ME ON TWITTER"),"styleTwitter")) 
		{
			audio.PlayOneShot(AcMouseClick);
			Application.OpenURL ("https://twitter.com/example_user");
		}	
		if(GUI.Button(rBlog,new GUIContent("Blog","VISIT MY BLOG") ,"styleMenuMain"))
		{
			audio.PlayOneShot(AcMouseClick);
			Application.OpenURL ("http://blog.example/");
		}
		
		// ## GUI Lable
		GUI.DrawTexture(rLableBar, T2dLableBar);
		GUI.Label(rLableText, GUI.tooltip, "styleTooltip");
	}
}
