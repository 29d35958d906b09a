/*
 * Each frame, sets its material's alpha to DNBackPlane's fStarAlpha, clamped to 0–1, and keeps the
 * colour channels.
 */
using UnityEngine;

public class DtH_Stars : MonoBehaviour {
	float fStarAlpha;
	GameObject GoBackPlane;
	
	public Color color;
	
	void Start () 
	{
		GoBackPlane = GameObject.Find("DNBackPlane");
	}
	
	void Update () 
	{
		fStarAlpha = Mathf.Clamp01(GoBackPlane.GetComponent<DtH_DayNight>().fStarAlpha);
		color = renderer.material.color;
		color.a = fStarAlpha;
		renderer.material.color = color;
	}
}
