/*
 * Positions the moon each frame from the DtH_DayNight on GoBackPlane, which must be assigned.
 * bBloodMoon picks the BLOODMOON or NORMAL animation. Once the back plane's Y reaches iInitNight
 * the moon rises linearly from height 50; otherwise it rests at 50 with its starting X and Z.
 */
using UnityEngine;

public class DtH_MoonCircle : MonoBehaviour {
	int iBotRange;
	int iInitNight;
	float fInitYPos;
	float BackPlaneYPos;
	float fSmoothTime;
	float fMoonLow = 50;
	IRagePixel ragePixelMoon;
	float fMoonPos;
	Vector3 v3InitMoonPos;
	
	public GameObject GoBackPlane;
	
	void Start () 
	{
		ragePixelMoon = GetComponent<RagePixelSprite>();
		
		iInitNight = GoBackPlane.GetComponent<DtH_DayNight>().iInitNight;
		iBotRange = GoBackPlane.GetComponent<DtH_DayNight>().iBotRange;
		fInitYPos = GoBackPlane.GetComponent<DtH_DayNight>().fInitYPos;
		
		v3InitMoonPos = transform.position;
	}
	
	void Update () 
	{
		if(GoBackPlane.GetComponent<DtH_DayNight>().bBloodMoon == true)
		{
			ragePixelMoon.PlayNamedAnimation("BLOODMOON",false);
		}
		
		if(GoBackPlane.GetComponent<DtH_DayNight>().bBloodMoon == false)
		{
			ragePixelMoon.PlayNamedAnimation("NORMAL",false);
		}
	
		fSmoothTime = GoBackPlane.GetComponent<DtH_DayNight>().fSmoothTime;
		BackPlaneYPos = GoBackPlane.GetComponent<DtH_DayNight>().fBackPlaneYPos;
		
		if(BackPlaneYPos>=iInitNight)
		{
			// A back plane a quarter of (iInitNight - iBotRange) above iInitNight puts the moon at
			// 50 + 0.25 × 300 = 125.
			fMoonPos = fMoonLow + ((BackPlaneYPos-iInitNight)/(iInitNight-iBotRange))*300;
			transform.position = new Vector3(transform.position.x,fMoonPos,transform.position.z);
		}
		
		else
		{
			v3InitMoonPos.y = fMoonLow;
			transform.position = v3InitMoonPos;
		}
	}
}
