/*
 * Slides this object between y = 2200 and y = -2200 to cycle day and night. The phase is published
 * in DayState, bDay/bNight and PlayerPrefs. bPeakDay and bPeakNight set the direction: down after
 * peak day, up after peak night, flipping at each end. Speed is fTime units per second, eased near
 * both ends, and fStarAlpha fades stars in across the night half.
 */
using UnityEngine;

public class DtH_DayNight : MonoBehaviour {
	
	float fBaseTime;
	//Change Time and to see how fast the day/night will change
	public float fTempTime;

	public float fSmoothTime;
	public float fPlaneSpeed;

	public float fPlanePos;
	public float fBackPlaneYPos;
	
	public bool bDay;
	public bool bNight;

	public bool bBloodMoon;

	public float fStarAlpha;

	//Change this to see how fast the Background moves up and down
	public float fTimeScale = 1;

	//change to set the start state;
	bool bPeakNight;
	public bool bPeakDay = true;
	Vector3 v3DNPlane;

	public enum DayNight {DAY, NIGHT}

	public DayNight DayState;

	float fTime = 500;

	//Change these to change the end and start points of night and day.
	public float fInitYPos = 2200;
	public int iInitNight = -500;
	public int iInitDay = 500;
	int iTopRange = -2200;
	public int iBotRange = 2200;

	// Use this for initialization
	void Start () {
		if (bPeakDay)
			bPeakNight = false;

		if(!bPeakDay)
			bPeakNight = true;

		// With fTime at 500, the base speed is 5 and the easing share is 495, so the full speed is
		// 500 again.
		fBaseTime = fTime * 0.01f;
		fTempTime = fTime * 0.99f;

		v3DNPlane = transform.position;
		v3DNPlane.y = fInitYPos;
		transform.position = v3DNPlane;
	}
	
	// Update is called once per frame
	void Update () {

		fPlaneSpeed = fSmoothTime;

		fPlanePos = v3DNPlane.y;
		fBackPlaneYPos = v3DNPlane.y;
		if(v3DNPlane.y <= iInitNight)
		{
			// Goes from 0 at y = -500 to 1 at -2200; for example, -1350 gives 0.5. The nested
			// SmoothStep of Time.time only holds it down during the first second of play.
			fStarAlpha = Mathf.Lerp(0, 1, ((v3DNPlane.y + (iInitNight * -1)) / (iTopRange + (iInitNight * -1))) * (Mathf.SmoothStep(0.0f, 1.0f, Mathf.SmoothStep(0.0f, 1.0f, Time.time))));
		}
		else
		{
			fStarAlpha = 0;
		}
		// Start and the flips always set the two peak flags opposite each other, so exactly one of
		// the two move blocks runs each frame.
		if (bPeakDay || !bPeakNight) {
			v3DNPlane.y = v3DNPlane.y - Time.deltaTime * fTime * fTimeScale;
			transform.position = v3DNPlane;
			if(v3DNPlane.y <= iTopRange)
			{
				bPeakNight = true;
				bPeakDay = false;
				PlayerPrefs.SetString("InitState", "MaxNight");
			}
			if(v3DNPlane.y <= iInitNight)
			{
				PlayerPrefs.SetString("DayNight", "Night");
				DayState = DayNight.NIGHT;
				bNight = true;
				bDay = false;
			}
		}

		if (!bPeakDay || bPeakNight) {
			v3DNPlane.y = v3DNPlane.y + Time.deltaTime * fTime * fTimeScale;
			transform.position = v3DNPlane;
			if(v3DNPlane.y >= iBotRange)
			{
				bPeakDay = true;
				bPeakNight = false;
				PlayerPrefs.SetString("InitState", "MaxDay");

				// Random.Range with ints returns 0–4, so each peak day has a 1 in 5 chance of a
				// blood moon, which lasts until the next peak day.
				if(Random.Range(0,5) == 0)
				{
					bBloodMoon = true;
				}
				else
				{
					bBloodMoon = false;
				}

			}
			if(v3DNPlane.y >= iInitDay)
			{
				PlayerPrefs.SetString("DayNight", "Day");
				DayState = DayNight.DAY;
				bNight = false;
				bDay = true;
			}
		}
		// Eases speed in the outer quarter: y = -1925 gives 5 + 495×0.5 = 252.5 at fTimeScale 1.
		// Between the quarters, fTime keeps its boundary value of about 500.
		if (v3DNPlane.y <= iTopRange * 0.75f) {
			fSmoothTime = fTempTime * ((iTopRange-v3DNPlane.y)/(iTopRange - ((iTopRange) * 0.75f))) * fTimeScale;
			fTime = fBaseTime + fSmoothTime;
		}
		if (v3DNPlane.y >= iBotRange * 0.75f) {
			fSmoothTime = fTempTime * ((iBotRange-v3DNPlane.y)/(iBotRange - ((iBotRange) * 0.75f))) * fTimeScale;
			fTime = fBaseTime + fSmoothTime;
		}
	}
}
