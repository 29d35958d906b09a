/*
 * Runs the options screen, where sound and music volume are set on 0-100 sliders. Positions come
 * from field initializers that read the screen size once, when the component is created. Start
 * builds the rects from those positions and loads both stored volumes. OnGUI fades in and applies
 * the sound slider to the audio volume live. It plays hover sounds and marks the screen unsaved
 * once either slider differs from its stored value, then draws the sliders, value labels, custom
 * handle boxes and the Back and Save buttons. Music volume is written to storage on every pass.
 * Sound volume is stored only by Save, which then returns to the menu.
 */
using UnityEngine;

public class DtH_OptionsUI : MonoBehaviour {

	//*******************************************************************//
	// 	SET BASIC VARIABLES
	//*******************************************************************//	
	// ## FADING
	private float fFadeSpeed = 0.5f;
	float fInitAlpha;
	// ## EMPTY INTs
	static int iButtonWidth	 = ( 400);
	static int iButtonheight = ( 60);
	
	static int iLabelWidth 	= (100);
	static int iLabelGroupOffset = (45);
	// ## SLIDER
	float fSlider1PosX = Screen.width*0.5f - iButtonWidth*0.5f;
	/// <summary>
	/// Screen position values computed at creation and never updated: on an 800 px screen, slider 1
	/// is at y 215 and its label at 260, and slider 2 is at 305.6 with its label at 350.
	/// </summary>
	float fSlider1PosY = Screen.height*0.25f + iButtonheight - iButtonheight*0.75f;
	
	float fSlider2PosX = Screen.width*0.5f - iButtonWidth*0.5f;
	float fSlider2PosY = Screen.height*0.25f + iButtonheight*2.51f - iButtonheight*0.75f;
	
	float fOptionsLabel1PosX 		= Screen.width*0.4f - iLabelWidth;
	float fOptionsLabel1PosY 		= Screen.height*0.25f + iButtonheight;
	float fOptionsLabel1ValPosX 	= Screen.width*0.75f - iLabelWidth;
	
	float fOptionsLabel2PosX 		= Screen.width*0.4f - iLabelWidth;
	float fOptionsLabel2PosY 		= Screen.height*0.25f + iButtonheight*2.5f;
	float fOptionsLabel2ValPosY 	= Screen.width*0.75f - iLabelWidth;
	
	float fSoundVal = 100f;
	float fMusicVal = 100f;
	
	//*******************************************************************//
	// 	GUIGOODIES!
	//*******************************************************************//	
	Rect rSliderUp;
	Rect rSliderDown;	
	Rect rBack;
	Rect rSave;
	Rect rLableBar;
	Rect rLableText;
	// ## Variables
	public bool bSave;
	// ## AUDIO
	public AudioClip AcMouseOver;
	public AudioClip AcMouseClick;
	/// <summary>
	/// Static, so the hover state is shared by every instance of this class and outlives scene
	/// loads.
	/// </summary>
	private static bool toggle;
	private float fSoundVolume;
	// ## GUI Textures
	public Texture2D T2dLableBar;
	public Texture2D T2dBackBlack;
	
	// ## GUI Skin
	public GUISkin DTH_OptionsUISkin;

	//*******************************************************************//
	// 	SET UP EVERYTHING AT GAME START
	//*******************************************************************//	
	void Start () 
	{	
		// Resets time scale so deltaTime, which drives the fade, advances even when the previous
		// scene left time paused.
		Time.timeScale = 1;
	
		// INIT GUI Buttons
		rSliderUp 	= new Rect(	fSlider1PosX, fSlider1PosY, iButtonWidth + (iLabelGroupOffset*2), iButtonheight);
		rSliderDown 	= new Rect(	fSlider2PosX, fSlider2PosY,	iButtonWidth + (iLabelGroupOffset*2), iButtonheight);
		rBack				= new Rect(	Screen.width*0.33f - (iButtonWidth*0.5f),Screen.height*0.99f-iButtonheight*2, iButtonWidth*0.25f, iButtonheight);
		rSave				= new Rect(	Screen.width*0.66f - (iButtonWidth*0.5f),Screen.height*0.99f-iButtonheight*2, iButtonWidth*0.25f, iButtonheight);
		rLableBar 	= new Rect(0, Screen.height*0.99f-iButtonheight,Screen.width,iButtonheight);
		rLableText 	= new Rect(rLableBar.center.x-Screen.width*0.5f, Screen.height*0.99f-iButtonheight, Screen.width,iButtonheight);	

		// SET VOLUME
		fSoundVolume		= 0.01f*(PlayerPrefs.GetFloat("Sound Volume"));
		
		// SET AS SAVED
		bSave = true;		
		
		// Missing keys read as 0, so a new profile starts with both sliders at 0.
		fSoundVal = (PlayerPrefs.GetFloat("Sound Volume"));
		fMusicVal = (PlayerPrefs.GetFloat("Music Volume"));
	}
	//*******************************************************************//
	// 	DRAW GUI
	//*******************************************************************//
	void OnGUI ()
	{	
		
		// Fading
		fInitAlpha += fFadeSpeed * Time.deltaTime;
		fInitAlpha = Mathf.Clamp01(fInitAlpha);
		GUI.color = new Color(1,1,1,fInitAlpha);
		
		// GET EVENTS
		Event e = Event.current;
		
		// SOUND VOLUME
		fSoundVolume		= 0.01f*(fSoundVal);
		audio.volume 		= fSoundVolume;
		
		// PLAY CLIP ON MOUSEOVER_
		if ( rSliderUp.Contains(e.mousePosition) && toggle == false)
		{
			audio.PlayOneShot(AcMouseOver);
			toggle = true;
		}
		if ( rSliderDown.Contains(e.mousePosition) && toggle == false)
		{
			audio.PlayOneShot(AcMouseOver);
			toggle = true;
		}
		if ( rBack.Contains(e.mousePosition) && toggle == false)
		{
			audio.PlayOneShot(AcMouseOver);
			toggle = true;
		}
		// The Save hover sound plays only while there are unsaved changes.
		if ( rSave.Contains(e.mousePosition)	&& toggle == false && bSave == false)
		{
			audio.PlayOneShot(AcMouseOver);
			toggle = true;
		}
		
		else if ( !rSliderUp.Contains(e.mousePosition)	&& 
				  !rSliderDown.Contains(e.mousePosition)	&&
				  !rBack.Contains(e.mousePosition) &&
				  !rSave.Contains(e.mousePosition) )
		{
			toggle = false;
		}
			

		
		// SET SKIN
		GUI.skin = DTH_OptionsUISkin;
		
		// Once false, bSave stays false until Save is clicked; moving a slider back to its stored
		// value does not restore it.
		if (	fSoundVal != (PlayerPrefs.GetFloat("Sound Volume")) || 
				fMusicVal != (PlayerPrefs.GetFloat("Music Volume")))
				bSave = false;
		
		// DRAW GUI
		// GUI Sound
		fSoundVal = GUI.HorizontalSlider(new Rect(	fSlider1PosX, fSlider1PosY, 
													iButtonWidth, iButtonheight), Mathf.Round (fSoundVal), 0f,100f);
		// LEFT LABEL
		GUI.Label(new Rect(	fOptionsLabel1PosX, fOptionsLabel1PosY, 
								iButtonWidth	*	0.25f, iButtonheight), "Sound:","styleOptionsSliders");
		// RIGHT LABEL
		GUI.Label(new Rect(	fOptionsLabel1ValPosX, fOptionsLabel1PosY, 
								iButtonWidth	*	0.25f, iButtonheight), fSoundVal.ToString(),"styleOptionsSlidersVal");

		
		// GUI Music
		fMusicVal = GUI.HorizontalSlider(new Rect(	fSlider2PosX, fSlider2PosY, 
													iButtonWidth, iButtonheight), Mathf.Round (fMusicVal), 0f,100f);
		// LEFT LABEL
		GUI.Label(new Rect(	fOptionsLabel2PosX, fOptionsLabel2PosY, 
								iButtonWidth	*	0.25f, iButtonheight), "Music:","styleOptionsSliders");
		
		// RIGHT LABEL
		GUI.Label(new Rect(	fOptionsLabel2ValPosY, fOptionsLabel2PosY, 
								iButtonWidth	*	0.25f, iButtonheight), fMusicVal.ToString(),"styleOptionsSlidersVal");

		GUI.BeginGroup(rSliderUp);
		
		// Inside the group, x = value*4 - 400, so at 0 the 445 px box ends 45 px into the group
		// and at 100 it starts at 0; the group clips it. It carries only a tooltip, with no text.
		GUI.Box(new Rect(Mathf.Round (fSoundVal)*4 - iButtonWidth, 0, iButtonWidth + iLabelGroupOffset, iButtonheight), new GUIContent(string.Empty,"CHANGE YOUR SOUND VOLUME"), "styleHenrySlider");					
		
		GUI.EndGroup();	
		
		GUI.BeginGroup(rSliderDown);		
		GUI.Box(new Rect(Mathf.Round (fMusicVal)*4 - iButtonWidth, 0, iButtonWidth + iLabelGroupOffset, iButtonheight), new GUIContent(string.Empty,"CHANGE YOUR MUSIC VOLUME"), "styleHenrySlider");					
		
		GUI.EndGroup();
		
		// GUI.BACK
		if(GUI.Button(rBack,new GUIContent("Back","BACK TO THE MAIN MENU"),"styleMenu"))
		{
			audio.PlayOneShot(AcMouseClick);
			Application.LoadLevel("DtH_MenuUI");
		}
		
		
		// Rounded music volume is stored on every pass.
		PlayerPrefs.SetFloat("Music Volume", Mathf.Round(fMusicVal));	
		
		
		if(bSave == false)
		{
			if(GUI.Button(rSave,new GUIContent("Save","SAVE YOUR CHANGES"),"styleMenu"))
			{
				// Sound volume is stored only here, before the menu scene reloads and reads it in
				// its Start.
				PlayerPrefs.SetFloat("Sound Volume", Mathf.Round(fSoundVal));
				
				bSave = true;
				audio.PlayOneShot(AcMouseClick);
				Application.LoadLevel("DtH_MenuUI");
			}	
		}

		else if(GUI.Button(rSave,new GUIContent("Save",""),"styleLocked"))
		{}
		
		// GUI Lable
		GUI.DrawTexture(rLableBar, T2dLableBar);
		GUI.Label(rLableText, GUI.tooltip, "styleTooltip");
	}
}
