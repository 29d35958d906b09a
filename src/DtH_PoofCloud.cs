/*
 * Takes the current sky colour from the DtH_Sky on SkyBottom_b1, then shrinks each frame and
 * destroys itself.
 */
using UnityEngine;
using System.Collections;

public class DtH_PoofCloud : MonoBehaviour {
	float fScaler =8;
	int iPulseSize;
	
	void Start () 
 	{
		StartCoroutine("CaPulseCloud", 1f);
		renderer.material.color = GameObject.Find("SkyBottom_b1").GetComponent<DtH_Sky>().CCurrentColor;
		
	}
	
	void Update () 
	{

	}
	
	IEnumerator CaPulseCloud(float fWaitTime)
	{
		// Over 41 frames the scale goes from 80 / 8 = 10 down to 0, falling 0.25 per frame.
		iPulseSize = 80;
		
		while(iPulseSize>=0)
		{
			transform.localScale = new Vector3(iPulseSize/fScaler,iPulseSize/fScaler,iPulseSize/fScaler);
			iPulseSize = iPulseSize -2;
			yield return null;
		}
		
		Destroy(gameObject);
		
		yield return null;
	}

}
