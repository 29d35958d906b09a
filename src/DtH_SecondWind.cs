/*
 * Loses 0.85 alpha per second while widening in X and Z, and destroys itself when transparent,
 * after about 1.2 seconds.
 */
using UnityEngine;

public class DtH_SecondWind : MonoBehaviour 
{
	float fInitAlpha = 1;
	float fInitScale = 1;
	float fFadeSpeed = 0.85f;
	float fScaleSpeed = 0.025f;
	
	public float PowerupDuration;
	
	void Start () 
	{
		transform.eulerAngles = new Vector3(90, 180, 0);
	}
	
	void Update () 
	{
		fInitAlpha -= fFadeSpeed * Time.deltaTime;
		fInitScale += fScaleSpeed * Time.deltaTime;
		fInitAlpha = Mathf.Clamp01(fInitAlpha); 
		
		// fInitScale multiplies the current scale each frame, so growth compounds. After one
		// second the factor is about 1.025 and still rising.
		transform.localScale = new Vector3 (transform.localScale.x*fInitScale, transform.localScale.y, transform.localScale.z*fInitScale);
		
		renderer.material.color = new Color(renderer.material.color.r,renderer.material.color.g,renderer.material.color.b, fInitAlpha);
		
		if(fInitAlpha <= 0)
		{
			Destroy(gameObject);
		}
	}
}
