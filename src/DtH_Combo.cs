/*
 * Shows a short combo message. Awake reads the count from the BonusBox object, and Start places
 * the text near the bottom of the screen. Each frame the text rises and fades, and it is destroyed
 * once fully transparent.
 */
using UnityEngine;

public class DtH_Combo : MonoBehaviour {
	public int iCombo;

	public Color[] C1;

	int iGUITextInitFontSize;
	float fGUITextCurrentFontSize;

	float fInitAlpha = 1.0f;
	float fFadeSpeed = 0.65f;

	string sCombo = "COMBO";

	void Awake() {
		iCombo = GameObject.Find("BonusBox").GetComponent<DtH_BonusBox>().iCombo;
	}

	void Start () {
		guiText.text = iCombo + sCombo;
		guiText.transform.position = new Vector2(0.5f,0.1f);
	}
	
	void Update() {
		fInitAlpha -= fFadeSpeed*Time.deltaTime;
		fInitAlpha = Mathf.Clamp01(fInitAlpha);
		// The colour index is the combo count minus one, capped at the last entry. For example,
		// with three colours a combo of 5 uses C1[2].
		if(iCombo <= C1.Length) {
			guiText.color = new Color(C1[iCombo-1].r,C1[iCombo-1].g,C1[iCombo-1].b,fInitAlpha);
		}
		else {
			guiText.color = new Color(C1[C1.Length-1].r,C1[C1.Length-1].g,C1[C1.Length-1].b,fInitAlpha);
		}

			
		transform.position = Vector3.MoveTowards(guiText.transform.position, new Vector2(0.5f,0.5f), Time.deltaTime);

		// At 0.65 alpha per second the fade from 1 ends after about 1.5 s.
		if(fInitAlpha <= 0.0f) {
			Destroy(gameObject);
		}
	}
}
