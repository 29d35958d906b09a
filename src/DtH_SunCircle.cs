/*
 * Places the sun each frame from DNBackPlane's DtH_DayNight. While the back plane's Y is at least
 * iInitDay, the sun sinks linearly from -170; otherwise it is held at -170 with its starting X and
 * Z.
 */
using UnityEngine;

public class DtH_SunCircle : MonoBehaviour {
	int iBotRange;
	int iInitDay;
	float fInitYPos;
	float BackPlaneYPos;
	float fSmoothTime;
	float fSunLow = -170;
	float fSunPos;
	Vector3 v3InitSunPos;
	
	void Start () 
	{
		iInitDay = GameObject.Find("DNBackPlane").GetComponent<DtH_DayNight>().iInitDay;
		iBotRange = GameObject.Find("DNBackPlane").GetComponent<DtH_DayNight>().iBotRange;
		fInitYPos = GameObject.Find("DNBackPlane").GetComponent<DtH_DayNight>().fInitYPos;
		
		v3InitSunPos = transform.position;
	}
	
	void Update () 
	{
		fSmoothTime = GameObject.Find("DNBackPlane").GetComponent<DtH_DayNight>().fSmoothTime;
		BackPlaneYPos = GameObject.Find("DNBackPlane").GetComponent<DtH_DayNight>().fBackPlaneYPos;
		
		//LOWERS SUN AS YPOS IS >= DAY RANGE
		if(BackPlaneYPos>=iInitDay)
		{
			// Half of (iInitDay - iBotRange) past iInitDay gives -170 - 0.5 × 300 = -320.
			fSunPos = fSunLow - ((BackPlaneYPos-iInitDay)/(iInitDay-iBotRange))*300;
			transform.position = new Vector3(transform.position.x,fSunPos,transform.position.z);
		}
		//BASE POSITION BEFORE Ypos>= DAY RANGE
		else
		{
			v3InitSunPos.y = fSunLow;
			transform.position = v3InitSunPos;
		}
	}
}
