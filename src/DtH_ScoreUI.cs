/*
 * Runs the profile screen: a Back button returns to the main menu, and Delete Profile erases all
 * stored preferences and opens the create-player scene. Layout rects are built once in Start, and
 * OnGUI fades the buttons in and shows the hovered button's tooltip in a bottom bar.
 */
using UnityEngine;

public class DtH_ScoreUI : MonoBehaviour {

	// SET BASIC VARIABLES //
	// %%%%%%%%%%%%%%%%%%% // 
	
	// FADING
	private float fFadeSpeed = 0.5f;
	float fInitAlpha;
	
	// EMPTY INTs
	static int iButtonWidth	 = ( 400);
	static int iButtonheight = ( 60);
	
	// SLIDER
	public float fSoundVal = 100f;
	public float fMusicVal = 100f;
	
	// SCORE SYSTEM
	private int iStrawberry;
	private int iGrape;
	private int iBanana;
	private string sScore;
	
	
	// GUIGOODIES! //
	// %%%%%%%%%%% //
	
	// GUI Buttons
	Rect rBack;
	Rect rDeleteAcc;
	Rect rLableBar;
	Rect rLableText;

	public bool bSave;
	
	// GUI Textures
	public Texture2D T2dLableBar;
	
	// GUI Skin
	public GUISkin DTH_OptionsUISkin;

	// SET UP EVERYTHING AT GAME START
	// %%%%%%%%%%%%%%%%%%%%%%%%%%%%%% // 
	void Start () 
	{	
		// INIT GUI Buttons
		rBack				= new Rect(Screen.width*0.45f - (iButtonWidth*0.5f),Screen.height*0.99f-iButtonheight*2, iButtonWidth*0.25f, iButtonheight);
		// The delete button is three times as wide as Back (300 px vs 100 px) and sits at 75% of
		// screen width, less half the base button width.
		rDeleteAcc			= new Rect(Screen.width*0.75f - (iButtonWidth*0.5f),Screen.height*0.99f-iButtonheight*2, iButtonWidth*0.75f, iButtonheight);
		rLableBar 	= new Rect(0, Screen.height*0.99f-iButtonheight,Screen.width,iButtonheight);
		rLableText 	= new Rect(rLableBar.center.x-Screen.width*0.5f, Screen.height*0.99f-iButtonheight, Screen.width,iButtonheight);	


		
		// SET AS SAVED
		bSave = true;		
		
	}
	//////////////////////////////////
	// DRAW GUI
	//////////////////////////////////
	void OnGUI ()
	{	
		// Fading
		fInitAlpha += fFadeSpeed * Time.deltaTime;
		// Alpha rises 0.5 per second and is clamped, so the screen is fully opaque after two
		// seconds.
		fInitAlpha = Mathf.Clamp01(fInitAlpha);
		GUI.color = new Color(1,1,1,fInitAlpha);
		
		// SET SKIN
		GUI.skin = DTH_OptionsUISkin;
		
		
		// GUI.BACK
		if(GUI.Button(rBack,new GUIContent("Back","BACK TO THE MAIN MENU"),"styleMenu"))
		{
			Application.LoadLevel("DtH_MenuUI");
		}
		if(GUI.Button(rDeleteAcc,new GUIContent("Delete Profile","DELETES YOUR PROFILE"),"styleMenu"))
		{
			// Removes every stored key, including "Player", both volumes and "GameOver", so the
			// next menu visit would also route to player creation.
			PlayerPrefs.DeleteAll();
			Application.LoadLevel("DtH_CreatePlayer");
		}
		
		// GUI Lable
		GUI.DrawTexture(rLableBar, T2dLableBar);
		// Drawn last so GUI.tooltip holds the tooltip of whichever button is under the pointer.
		GUI.Label(rLableText, GUI.tooltip, "styleTooltip");
	}
}
