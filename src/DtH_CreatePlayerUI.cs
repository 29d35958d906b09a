/*
 * Runs the profile creation screen. Start seeds the default volume settings and lays out the
 * rectangles. OnGUI draws a name field with a placeholder that clears on focus. A Create button
 * saves the name under "Player" and loads the menu scene, but it is locked while the name is empty
 * or still the placeholder. A bar at the bottom shows the hovered control's tooltip.
 */
using UnityEngine;

public class DtH_CreatePlayerUI : MonoBehaviour {
	public GUISkin DTH_CreatePlayerUISkin;

	static int iButtonheight = 60;
	static bool bCreate;
	static bool bCreated;
	
	public Texture2D T2dLableBar;
	
	Rect rTextArea;
	Rect rCreate;

	Rect rLableBar;
	Rect rLableText;

	string sDefaultstringToEdit = "Enter Name Here";
	string stringToEdit = string.Empty;
	
	string sUsedStyle = "styleCreateLable";

	void Awake() {
	}

	void Start () {
		bCreated = false;
		// The volume keys are written only when absent, so saved settings are kept.
		if (!PlayerPrefs.HasKey("Sound Volume")) {
			PlayerPrefs.SetFloat("Sound Volume", 100f);
		}
		if (!PlayerPrefs.HasKey("Music Volume")) {
			PlayerPrefs.SetFloat("Music Volume", 100f);
		}
		if(!PlayerPrefs.HasKey("Player")) {
			stringToEdit = string.Empty;
		}

		// The controls stack from the top: the text field at y=60 and the button at y=120, each
		// full width and 60 high.
		rTextArea = new Rect(0, Screen.height*0 + iButtonheight*1, Screen.width, iButtonheight);
		rCreate = new Rect(0, Screen.height*0 + iButtonheight*2, Screen.width, iButtonheight);

		rLableBar = new Rect(0, Screen.height*0.99f - iButtonheight, Screen.width, iButtonheight);
		rLableText = new Rect(rLableBar.center.x-Screen.width*0.5f, Screen.height*0.99f - iButtonheight,
		                      Screen.width, iButtonheight);
	}
	
	void OnGUI() {
		GUI.skin = DTH_CreatePlayerUISkin;

		GUI.SetNextControlName("Enter Name Here");
		stringToEdit = GUI.TextField(rTextArea, stringToEdit, 16, sUsedStyle);
		
		// The placeholder is swapped only during Repaint. A focused field drops the placeholder,
		// and an unfocused empty field gets it back.
		if(Event.current.type == EventType.Repaint) {
			if (GUI.GetNameOfFocusedControl() == "Enter Name Here") {
				sUsedStyle = "styleTextAreaImput";
				if (stringToEdit == sDefaultstringToEdit){
					stringToEdit = string.Empty;
				}
			}


			else if (stringToEdit == string.Empty)  {
				stringToEdit = sDefaultstringToEdit;
			}
		}

		// Here a true bCreate means creation is blocked, so the locked button is drawn instead.
		if(stringToEdit == string.Empty || stringToEdit == "Enter Name Here") {
			bCreate = true;
		}
		else {
			bCreate = false;
		}
		if(bCreate == false) {
			if(GUI.Button(rCreate,new GUIContent("Create Profile","CREATE YOUR PROFILE"),"styleMenu")) {
				bCreate = true;
				PlayerPrefs.SetString("Player", stringToEdit);
				Application.LoadLevel("DtH_MenuUI");
			}
		}
		else {
			if(GUI.Button(rCreate,new GUIContent("Create Profile","ENTER A PLAYER NAME FIRST"),"styleLocked")) {
			}
		}

		GUI.DrawTexture(rLableBar,T2dLableBar);
		// GUI.tooltip holds the tooltip of the control under the mouse, so this shows either
		// prompt.
		GUI.Label(rLableText,GUI.tooltip,"styleTooltip");
	}
}
