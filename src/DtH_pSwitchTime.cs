/*
 * Forces the day/night cycle to its next phase. It records whether it is day and the current time
 * scale, then runs the cycle at 3.0 until bDay flips, after which it restores the recorded scale.
 * The icon drifts and fades like the other power-ups. It is destroyed only once it has faded and
 * the phase has changed.
 */
using UnityEngine;

public class DtH_pSwitchTime : MonoBehaviour {
	DtH_DayNight DnTime;
	bool bInitTime;
	float fInitTimeScale;

	GameObject[] GoDupSwTime;

	float fInitAlpha = 1.0f;
	float fFadeSpeed = 0.65f;

	void Awake() {
		GoDupSwTime = GameObject.FindGameObjectsWithTag("pSwitchTime");
		
		if(GoDupSwTime.Length >= 2) {
			gameObject.AddComponent("DtH_BlankPowerup");
			Destroy(this);
		}
	}
	void Start () {
		DnTime = GameObject.Find("DNBackPlane").GetComponent<DtH_DayNight>();
		GoDupSwTime = GameObject.FindGameObjectsWithTag("pSwitchTime");
		bInitTime = DnTime.bDay;
		fInitTimeScale = DnTime.fTimeScale;
		if(GoDupSwTime.Length >= 2) {
		}
		// Hack because pSwitchTime prefabs have odd rotation for some reason.
		transform.eulerAngles = new Vector3(90,180,0);
	}

	void Update() {
		// Destroy is deferred, so the saved scale is still restored below in the same frame.
		if(fInitAlpha <= 0.0f && DnTime.bDay != bInitTime) {
			Destroy(gameObject);
		}
		if(DnTime.bDay != bInitTime) {
			DnTime.fTimeScale = fInitTimeScale;
		}
		else {
			DnTime.fTimeScale = 3.0f;
		}
		transform.position = Vector3.MoveTowards(transform.position, new Vector3(0,16,1), Time.deltaTime*30f);
		if(transform.position == new Vector3(0,16,1)) {
			fInitAlpha -= fFadeSpeed*Time.deltaTime;
			fInitAlpha = Mathf.Clamp01(fInitAlpha);
			renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g,
			                                    renderer.material.color.b, fInitAlpha);
		}
	}
}
