/*
 * Holds the game on a "hold to start" screen until the first mouse press, drawing a finger icon at
 * screen centre whose size pulses over time. That press hides the hold canvas, shows the bonus
 * square and the "_Points" score text, and records the score's font size.
 */
using UnityEngine;

public class DtH_Hold : MonoBehaviour {
	public Texture2D T2Finger;
	public int iGUIInitScoreFontSize;
	bool bStart=false;
	public float fScaler=1.5f;
	public float fMinScaler=0.5f;
	public float fMaxScaler=1.5f;
	public GameObject GoBonusSquare;
	public GameObject GoCanvasHold;

	void Start(){
		GoCanvasHold.SetActive(true);
		GameObject.Find("_Points").guiText.enabled=false;
	}

	void Update(){
		if (Input.GetKey ("escape")){
			Application.Quit();
		}
		// Swings between -0.5 and 0.5 about every 1.26 seconds, driven by real time rather than
		// scaled game time.
		fScaler=Mathf.Sin(Time.realtimeSinceStartup*5f)*-1f/2f;
	}

	void OnGUI(){
		if(Input.GetMouseButtonDown(0)&&bStart==false){
			GoCanvasHold.SetActive(false);
			GoBonusSquare.SetActive(true);
			GameObject.Find("_Points").guiText.enabled=true;
			iGUIInitScoreFontSize=GameObject.Find("_Points").guiText.fontSize;
			bStart=true;
		}
		if(bStart==false){
			GoCanvasHold.SetActive(true);
			GUI.DrawTexture(new Rect(Screen.width*0.5f-T2Finger.width*fScaler*0.5f,
			                         Screen.height*0.5f-T2Finger.height*fScaler*0.5f,
			                         T2Finger.width*fScaler,
			                         T2Finger.height*fScaler),
			                T2Finger);
		}
	}
}
