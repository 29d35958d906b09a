/*
 * Raises bird spawning for a set time. Start hands a bird count to every tagged bird and sets
 * their spawn chance to 100. When both the icon fade and the duration are over, each surviving
 * bird gets back its saved spawn chance and EndPowerMoreBirds is called. A second pick-up
 * refreshes existing durations and turns into a blank power-up.
 */
using UnityEngine;

public class DtH_pMoreBirds : MonoBehaviour {
	public float fInitPowerupDuration;
	public float fPowerupDuration;
	public int iInitBirdCount;

	DtH_Flybird InitBird;
	
	GameObject[] GoDupMoBirds;
	
	GameObject[] GoBirds;

	float fInitAlpha = 1.0f;
	float fFadeSpeed = 0.65f;
	
	void Awake() {
		GoDupMoBirds = GameObject.FindGameObjectsWithTag("pMoreBirds");
		
		if(GoDupMoBirds.Length >= 2) {
			foreach(GameObject D in GoDupMoBirds) {
				D.GetComponent<DtH_pMoreBirds>().fPowerupDuration = fInitPowerupDuration;
			}
			gameObject.AddComponent("DtH_BlankPowerup");
			Destroy(this);
		}
		// Destroy(this) does not end Awake, so these lines also run on a copy that is turning
		// blank.
		fPowerupDuration = fInitPowerupDuration;
		GoBirds = GameObject.FindGameObjectsWithTag("Flybird");

		// Hack because pMoreBirds prefabs have odd rotation for some reason.
		transform.eulerAngles = new Vector3(90,180,0);
	}
	
	void Start () {
		// The count is retaken only while the first bird found doesn't have bEndPowerMoreBirds
		// set. Otherwise the field's existing value is passed on.
		if(!GameObject.FindGameObjectWithTag("Flybird").GetComponent<DtH_Flybird>().bEndPowerMoreBirds) {
			iInitBirdCount = GameObject.FindGameObjectsWithTag("Flybird").Length;
		}
		foreach(GameObject B in GoBirds) {
			DtH_Flybird Flyer = B.GetComponent<DtH_Flybird>();
			Flyer.InitPowerMoreBirds(iInitBirdCount);
			Flyer.iBirdSpawnChance = 100;
		}
	}
	
	void Update() {
		fPowerupDuration -= Time.deltaTime;
		
		transform.position = Vector3.MoveTowards(transform.position, new Vector3(0,16,1), Time.deltaTime*30f);
		
		if(transform.position == new Vector3(0,16,1)) {
			fInitAlpha -= fFadeSpeed*Time.deltaTime;
			fInitAlpha = Mathf.Clamp01(fInitAlpha);
			renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g,
			                                    renderer.material.color.b, fInitAlpha);
		}
		if(fInitAlpha <= 0.0f && fPowerupDuration <= 0.0f) {
			foreach(GameObject B in GoBirds) {
				// Birds destroyed during the power-up are skipped.
				if(B) {
					DtH_Flybird Flyer = B.GetComponent<DtH_Flybird>();
					Flyer.iBirdSpawnChance = Flyer.iTempBirdSpawnChance;
					Flyer.EndPowerMoreBirds();
				}
			}
			
			Destroy(gameObject);
		}
	}
}
