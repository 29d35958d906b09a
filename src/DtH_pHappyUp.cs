/*
 * Makes Henry happy for a set time. Start calls IsHappy, and the icon drifts to (0,16,1) and fades
 * there. Once both the fade and the duration have run out, it calls IsNotHappy and destroys
 * itself.
 */
using UnityEngine;

public class DtH_pHappyUp : MonoBehaviour {
	public float fInitPowerupDuration;
	public float fPowerupDuration;

	DtH_Henry CHenry;

	GameObject[] GoDupHUp;

	float fInitAlpha = 1.0f;
	float fFadeSpeed = 0.65f;

	void Awake() {
		GoDupHUp = GameObject.FindGameObjectsWithTag("pHappyUp");

		// On a second pick-up, every tagged copy, this one included, gets a fresh duration. This
		// script then turns into DtH_BlankPowerup, so the earlier copy carries on alone.
		if(GoDupHUp.Length >= 2) {
			foreach(GameObject D in GoDupHUp) {
				D.GetComponent<DtH_pHappyUp>().fPowerupDuration = fInitPowerupDuration;
			}
			gameObject.AddComponent("DtH_BlankPowerup");
			Destroy(this);
		}
	}

	void Start () {
		CHenry = GameObject.Find("HenryPivot").GetComponent<DtH_Henry>();
		CHenry.IsHappy();
		fPowerupDuration = fInitPowerupDuration;
		// Hack because pHappyUp prefabs have odd rotation for some reason.
		transform.eulerAngles = new Vector3(90,180,0);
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
		// The fade takes about 1.5 s, and the effect ends only after the full duration as well.
		if(fInitAlpha <= 0.0f && fPowerupDuration <= 0.0f) {
			CHenry.IsNotHappy();
			Destroy(gameObject);
		}
	}
}
