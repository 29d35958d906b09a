/*
 * Keeps the fruit counts and pulses the attached score text when the character eats. Awake reads
 * five counts from PlayerPrefs, records the text's starting font size and finds the DtH_Henry on
 * "HenryPivot". Update then writes every count back each frame, multiplied by iCheat.
 */
using UnityEngine;
using System.Collections;

public class DtH_GameUI : MonoBehaviour {
	public GUISkin DTH_GameUISkin;
	public DtH_Henry DtHHenryAttributes;
	public float fPoints;
	int iPulseSize;
	int iGUITextInitFontSize;
	float fGUITextCurrentFontSize;
	public int iStrawberry;
	public int iGrape;
	public int iBanana;
	public int iCherry;
	public int iMelon;
	public int iCheat;

	void Awake(){
		iStrawberry=PlayerPrefs.GetInt("STRAWBERRY");
		iGrape=PlayerPrefs.GetInt("GRAPE");
		iBanana=PlayerPrefs.GetInt("BANANA");
		iCherry=PlayerPrefs.GetInt("CHERRY");
		iMelon=PlayerPrefs.GetInt("MELON");
		iGUITextInitFontSize=guiText.fontSize;
		DtHHenryAttributes=GameObject.Find("HenryPivot").GetComponent<DtH_Henry>();
		Application.targetFrameRate=60;
	}

	void Update(){
		if(DtHHenryAttributes.bCurrentNommed==true){
			// Only the newest pulse's check runs, so an older one cannot stop a newer pulse.
			StopCoroutine("CaPulseCheck");
			StartCoroutine("CaPulseCheck");
		}
		// With iCheat at 1 the saved counts equal the held ones; at 0 every key is saved as 0.
		PlayerPrefs.SetInt("STRAWBERRY",iStrawberry*iCheat);
		PlayerPrefs.SetInt("GRAPE",iGrape*iCheat);
		PlayerPrefs.SetInt("BANANA",iBanana*iCheat);
		PlayerPrefs.SetInt("CHERRY",iCherry*iCheat);
		PlayerPrefs.SetInt("MELON",iMelon*iCheat);
	}
	
	IEnumerator CaPulseCheck(){
		StartCoroutine("CaPulseText",1.0f);
		// After the wait the named pulse is stopped and the font size goes back to the value Awake
		// captured.
		yield return new WaitForSeconds(1.0f);
		StopCoroutine("CaPulseText");
		guiText.fontSize=iGUITextInitFontSize;
	}

	void Start () {
		fPoints=0;
		guiText.text=fPoints.ToString("f0");
		guiText.transform.position=new Vector2(0.5f,0.9f);
	}

	/// <summary>
	/// The size steps down from 120 by 5, applying 115 through 45 on even frames only, and the
	/// routine ends by itself once iPulseSize falls below 50.
	/// </summary>
	IEnumerator CaPulseText(float fWaitTime){
		iPulseSize = 120;
		while (iPulseSize >= 50){
			iPulseSize -= 5;
			if(Time.frameCount%2==0){
				guiText.transform.localScale=new Vector3(iPulseSize,iPulseSize,iPulseSize);
				guiText.fontSize=iPulseSize;
			}
			yield return null; 
		}
	}
}
