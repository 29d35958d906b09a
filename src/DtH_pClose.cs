/*
 * Shrinks the player character back toward his base scale. If Start finds two or more
 * pClose-tagged objects, it writes fInitPowerupDuration into the first one found and destroys
 * itself. Otherwise it eases Henry's scale down, moves to (0,16,1) and fades there. It destroys
 * itself once Henry is at base size and its alpha is 0.
 */
using UnityEngine;

public class DtH_pClose : MonoBehaviour {
	float fInitAlpha = 1;
	float fFadeSpeed = 0.65f;
	
	public float fInitPowerupDuration;
	public float fPowerupDuration;
	
	public DtH_Henry DtHHenryAttributes;

	Vector3 v3BaseScale;
	
	GameObject[] GoDuplicate;
	
	void Start () 
	{
		DtHHenryAttributes = GameObject.Find("HenryPivot").GetComponent<DtH_Henry>();
		v3BaseScale = DtHHenryAttributes.v3HenryBaseScale;
		
		fPowerupDuration = fInitPowerupDuration;
		
		// This object needs the pClose tag itself for a count of 2 to mean another one exists.
		GoDuplicate = GameObject.FindGameObjectsWithTag("pClose");
		
		if(GoDuplicate.Length >= 2)
		{
			GoDuplicate[0].GetComponent<DtH_pClose>().fPowerupDuration = fInitPowerupDuration;
			Destroy(gameObject);
		}
		
		transform.eulerAngles = new Vector3(90, 180, 0);
	}
	
	void Update () 
	{
		// Scale moves by 4 per second, so from X 2 against a base of 1 it takes a quarter second.
		if(DtHHenryAttributes.transform.localScale.x >= v3BaseScale.x)
		{
			DtHHenryAttributes.transform.localScale = Vector3.MoveTowards(DtHHenryAttributes.transform.localScale, v3BaseScale, Time.deltaTime*4);
			
			// MoveTowards lands exactly on the base, so the X check passes; destruction also waits
			// for the fade to end.
			if(DtHHenryAttributes.transform.localScale.x <= v3BaseScale.x && fInitAlpha <= 0)
			{
				Destroy(gameObject);
			}
		}
		
		transform.position = Vector3.MoveTowards(transform.position, new Vector3(0,16,1), Time.deltaTime*30);
		
		if(transform.position == new Vector3(0,16,1))
		{
			// The fade rate is 0.65 × 4 = 2.6 alpha per second, so it ends about 0.38 seconds
			// after arrival.
			fInitAlpha -= fFadeSpeed * Time.deltaTime*4;
			fInitAlpha = Mathf.Clamp01(fInitAlpha); 
			renderer.material.color = new Color(renderer.material.color.r,renderer.material.color.g,renderer.material.color.b, fInitAlpha);
		}
	}
}
