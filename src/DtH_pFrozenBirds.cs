using UnityEngine;

public class DtH_pFrozenBirds : MonoBehaviour {
	public float fInitPowerupDuration;
	public float fPowerupDuration;

	float fInitAlpha = 1.0f;
	float fFadeSpeed = 0.65f;

	DtH_DayNight DnTime;

	GameObject[] GoBirds;
	GameObject[] GoBirdWings;
	GameObject[] GoParticles;

	GameObject[] GoDuplicate;

	void Awake() {
		// Copies are counted by this power-up's own tag.
		GoDuplicate = GameObject.FindGameObjectsWithTag("pFrozenBirds");

		// A second pick-up while one is active gives every copy, this one included, a fresh full
		// duration, then swaps this script for DtH_BlankPowerup so only the first copy keeps
		// running; copies already turned blank have no duration and are skipped.
		if(GoDuplicate.Length >= 2) {
			foreach(GameObject D in GoDuplicate) {
				if(!D.GetComponent<DtH_pFrozenBirds>()) { continue; }
				D.GetComponent<DtH_pFrozenBirds>().fPowerupDuration = fInitPowerupDuration;
			}
			gameObject.AddComponent("DtH_BlankPowerup");
			Destroy(this);
		}
	}

	void Start () {
		fPowerupDuration = fInitPowerupDuration;
	
		GoBirds = GameObject.FindGameObjectsWithTag("Flybird");
		GoBirdWings = GameObject.FindGameObjectsWithTag("FlybirdWing");
		DnTime = GameObject.Find("DNBackPlane").GetComponent<DtH_DayNight>();

		foreach(GameObject B in GoBirds) {
			DtH_Flybird Flyer = B.GetComponent<DtH_Flybird>();
			// Only birds whose renderer is on get SetFreezeOn, but every bird is made to stand and
			// is tinted.
			if(Flyer.transform.renderer.enabled) {
				Flyer.SetFreezeOn();
			}
			Flyer.state = DtH_Flybird.WalkingState.Standing;
			IRagePixel RpBird = B.GetComponent<RagePixelSprite>();
			RpBird.SetTintColor(new Color(0,1,1));
		}
		foreach(GameObject W in GoBirdWings) {
			IRagePixel RpWing = W.GetComponent<RagePixelSprite>();
			RpWing.SetTintColor(new Color(0,1,1));
		}

		// Hack because pFrozenBirds prefabs have odd rotation for some reason.
		transform.eulerAngles = new Vector3(90,180,0);
	}
	
	void Update() {
		fPowerupDuration -= Time.deltaTime;

		// The icon flies to (0,16,1) at 30 units a second and fades only once it is exactly there.
		transform.position = Vector3.MoveTowards(transform.position, new Vector3(0,16,1), Time.deltaTime*30f);

		if(transform.position == new Vector3(0,16,1)) {
			// At 0.65 alpha a second the fade takes about 1.5 seconds.
			fInitAlpha -= fFadeSpeed*Time.deltaTime;
			fInitAlpha = Mathf.Clamp01(fInitAlpha);
			renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g,
					renderer.material.color.b, fInitAlpha);
		}
		// The birds come back only when the fade has finished and the duration has run out,
		// whichever of the two is later.
		if(fInitAlpha <= 0.0f && fPowerupDuration <= 0.0f) {
			// Birds can be destroyed during the power-up, so destroyed entries are skipped.
			foreach(GameObject B in GoBirds) {
				if(!B) { continue; }
				DtH_Flybird Flyer = B.GetComponent<DtH_Flybird>();
				Flyer.SetFreezeOff();
				Flyer.state = Flyer.TempState;
				IRagePixel RpBird = B.GetComponent<RagePixelSprite>();
				RpBird.SetTintColor(Color.white);
				// Flight resumes with the day or night animation that matches the current time.
				if(DnTime.bDay) {
					RpBird.PlayNamedAnimation("FLY",false);
				}
				else {
					RpBird.PlayNamedAnimation("BATFLY",false);
				}
			}
			foreach(GameObject W in GoBirdWings) {
				if(!W) { continue; }
				IRagePixel RpWing = W.GetComponent<RagePixelSprite>();
				RpWing.SetTintColor(Color.white);
				if(DnTime.bDay) {
					RpWing.PlayNamedAnimation("FLY",false);
				}
				else {
					RpWing.PlayNamedAnimation("BATFLY",false);
				}
			}
			Destroy(gameObject);
		}
	}
}
