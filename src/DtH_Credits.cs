/*
 * Shows a credits image centred horizontally at 60% of screen height, keeping its aspect ratio,
 * with its top at 15% of the height; Escape quits.
 */
using UnityEngine;

public class DtH_Credits : MonoBehaviour {

	public Texture2D T2Hold;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey ("escape"))
			Application.Quit(); //Quits the game
	}

	void OnGUI () {
		GUI.DrawTexture (new Rect (Screen.width*0.5f - (float)T2Hold.width/T2Hold.height*Screen.height*0.25f*1.2f, Screen.height*0.4f - Screen.height*0.25f, (float)T2Hold.width/T2Hold.height*Screen.height*0.5f*1.2f, Screen.height*0.5f*1.2f), T2Hold);
	}
}
