/*
 * Slows Henry. Start calls IsSlow once, then the icon drifts to (0,16,1), fades, and destroys
 * itself. It keeps no duration and makes no further call on Henry.
 */
using UnityEngine;

public class DtH_pSlowDown : MonoBehaviour {
	GameObject[] GoDupSlDw;

	DtH_Henry CHenry;

	float fInitAlpha = 1.0f;
	float fFadeSpeed = 0.65f;

	void Awake() {
		GoDupSlDw = GameObject.FindGameObjectsWithTag("pSlowDown");

		// A copy picked up while one exists refreshes nothing and only turns blank.
		if(GoDupSlDw.Length >= 2) {
			gameObject.AddComponent("DtH_BlankPowerup");
			Destroy(this);
		}
	}
	void Start () {
		CHenry = GameObject.Find("HenryPivot").GetComponent<DtH_Henry>();
		CHenry.IsSlow();
		// Hack because pSlowDown prefabs have odd rotation for some reason.
		transform.eulerAngles = new Vector3(90,180,0);
	}
	
	void Update() {
		transform.position = Vector3.MoveTowards(transform.position, new Vector3(0,16,1), Time.deltaTime*30f);
		if(transform.position == new Vector3(0,16,1)) {
			fInitAlpha -= fFadeSpeed*Time.deltaTime;
			fInitAlpha = Mathf.Clamp01(fInitAlpha);
			renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g,
					renderer.material.color.b, fInitAlpha);
		}
		if(fInitAlpha <= 0.0f) {
			Destroy(gameObject);
		}
	}
}
