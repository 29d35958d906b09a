/*
 * Tints the sky and scrolls it sideways each frame. The tint blends from night, or blood-moon,
 * toward the day colour by DNBackPlane's Y divided by 2200. The blood-moon flag is copied from
 * that object's DtH_DayNight. When flying, the sprite drifts left or right with a sine bob and
 * wraps by 3066 units at the edges.
 */
using UnityEngine;

public class DtH_Sky : MonoBehaviour {
    Vector3 v3SkyPos;
	GameObject GoBackPlane;
			
	public enum flyDirection
	{
		Standing= 0,
		FlyLeft = 1,
		FlyRight =2	
	}
	
	public float fStart;
	public float flySpeed =20; //Speed  of background movement	
	float fColorSwapDuration;
	
	public Color CDay;
	public Color CNight;
	public Color CBloodMoon;
	
	public bool bBloodMoon;
	public Color CCurrentColor;
	
	IRagePixel ragePixelSky;
	
	public flyDirection state;
	
	void Start () 
	{
		ragePixelSky = GetComponent<RagePixelSprite>();
		GoBackPlane = GameObject.Find("DNBackPlane");
	}
	
	void Update () 
	{
		// At Y 1100 the blend is 0.5. Color.Lerp clamps, so a Y of 2200 or more gives pure day and
		// a Y of 0 or less gives pure night.
		fColorSwapDuration = GoBackPlane.transform.position.y/2200f; 
		
		if(GoBackPlane.GetComponent<DtH_DayNight>().bBloodMoon == true)
		{
			bBloodMoon = true;
		}
		
		if(GoBackPlane.GetComponent<DtH_DayNight>().bBloodMoon == false)
		{
			bBloodMoon = false;
		}
		
		
		if(bBloodMoon == false)
		{
			CCurrentColor = Color.Lerp(CNight, CDay, fColorSwapDuration);
		}
		
		if(bBloodMoon == true)
		{
			CCurrentColor = Color.Lerp(CBloodMoon, CDay, fColorSwapDuration);
		}

		ragePixelSky.SetTintColor(CCurrentColor);
		
		// Grows by 0.02 per frame. It feeds a vertical bob of up to ±0.25 × flySpeed units per
		// second.
		fStart = fStart+0.02f;
		Vector3 temp = new Vector3();
		
		switch(state)
		{
			// Standing leaves temp at zero, so the translate below does not move the sky.
			case(flyDirection.Standing):
				ragePixelSky.SetVerticalFlip(false);
			break;
			
			case(flyDirection.FlyLeft):
				temp = new Vector3(-1, Mathf.Sin(fStart)*0.25f, 0);
			break;
			
			case(flyDirection.FlyRight):
				temp = new Vector3(1, Mathf.Sin(fStart)*0.25f, 0);
			break;			
		}
		
		transform.Translate(temp*Time.deltaTime*flySpeed);

		v3SkyPos = transform.position;

		
		// Wrapping keeps X roughly within -1535 to 1536: -1540 becomes 1526.
		if(v3SkyPos.x <= -1535)
		{
			v3SkyPos.x += 3066;
			transform.position = v3SkyPos;
		}
		
		else if(v3SkyPos.x >= 1536)
		{
			v3SkyPos.x -= 3066;
			transform.position = v3SkyPos;
		}
	}
}
