/*
 * Shows the intro splash on a countdown from fDelayTime and then loads the "DtH_MenuUI" scene;
 * Escape, a held mouse button or a new touch skips straight there.
 */
using UnityEngine;

public class DtH_Intro : MonoBehaviour {
	public Texture2D T2Intro;
	public Texture2D T2Splash;
	public AudioClip AcDorverelPresents;
	private Rect rIntro;
	public float fDelayTime=10.0f;
	private bool bDelay =true;
	private bool bIntro=true;
	private bool bSoundOne=true;
	public GUISkin DTH_MenuUISkin;

	void Start() {
		rIntro = new Rect(Screen.width*0.5f - T2Intro.width*0.5f,
		                  Screen.height*0.3f - T2Intro.height*0.5f,
		                  T2Intro.width,
		                  T2Intro.height);
		
	}

	void Update() { 
		if(bDelay==true){
			fDelayTime-=Time.deltaTime;
		}
		if (Input.GetKeyDown("escape")||Input.GetMouseButton(0)||
		    (Input.touchCount>0 && Input.GetTouch(0).phase == TouchPhase.Began)) { 
			Application.LoadLevel("DtH_MenuUI");
		}
	}
	
	void OnGUI() { 
		GUI.skin = DTH_MenuUISkin;
		// From the default 10, the sound fires after 0.5 s, the image appears after 1 s and the
		// menu loads after 5.5 s.
		if(fDelayTime<=9.0f&&bIntro==true){
			GUI.DrawTexture(rIntro,T2Intro);
		}
		if(fDelayTime<=9.5f&&bSoundOne==true){
			audio.PlayOneShot(AcDorverelPresents);
			bSoundOne=false;
		}
		if(fDelayTime<=4.5f){
			bIntro=false;
			Application.LoadLevel("DtH_MenuUI");
		}
	}
}
