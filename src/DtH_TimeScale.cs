/*
 * Freezes time at start, sets the time scale to fInitTimeScale on the first left click, and
 * toggles pause with space. fTimeScale is applied at the top of Update, so each change takes
 * effect on the next frame.
 */
using UnityEngine;

public class DtH_TimeScale : MonoBehaviour {
	public float fInitTimeScale;
	public float fTimeScale;
	bool bStart;
	bool bPause;
	
	// Use this for initialization
	void Start () 
	{
		Time.timeScale = 0;
		fTimeScale = Time.timeScale;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Time.timeScale = fTimeScale;
		
		if(Input.GetMouseButtonDown(0) && bStart == false)
		{
			bStart = true;
			fTimeScale = fInitTimeScale;
		}
		
		//Pause and Unpause:
		if(Input.GetKeyDown("space"))
		{
			if(bPause == false)
			{
				bPause = true;
				fTimeScale = 0;
			}
			
			else
			{
				bPause = false;
				fTimeScale = fInitTimeScale;
			}
		}
	}
}
