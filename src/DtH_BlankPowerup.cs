/*
 * Moves at 30 units per second to (0,16,1). Once there, it loses 0.65 alpha per second, so it is
 * fully transparent and destroyed about 1.5 seconds later.
 */
using UnityEngine;

public class DtH_BlankPowerup : MonoBehaviour 
{
	float fInitAlpha = 1;
	float fFadeSpeed = 0.65f;
	
	void Start () 
	{
		transform.eulerAngles = new Vector3(90, 180, 0);
	}
	
	void Update () 
	{
		transform.position = Vector3.MoveTowards(transform.position, new Vector3(0,16,1), Time.deltaTime*30);
		
		// MoveTowards stops exactly on the target, so this test succeeds once the object arrives.
		if(transform.position == new Vector3(0,16,1))
		{
			fInitAlpha -= fFadeSpeed * Time.deltaTime;
			fInitAlpha = Mathf.Clamp01(fInitAlpha); 
			renderer.material.color = new Color(renderer.material.color.r,renderer.material.color.g,renderer.material.color.b, fInitAlpha);
		}
		
		if(fInitAlpha <= 0)
		{
			Destroy(gameObject);
		}
	}
}
