/*
 * Picks a random target fruit on a slowing timer and checks eaten fruits against it in two side
 * boxes. Each time the countdown runs out, the target changes without repeating the last one.
 * After the first expiry the wait grows by 2 × fTimeStep each time, and once the remaining wait
 * reaches 0.4 s the target locks. While the target is locked, a matching iNommedFruit (written
 * from outside, since only -2 is set here) fills the left box, then the right box. A different
 * fruit unlocks the target and restarts the timer.
 */
using UnityEngine;

public class DtH_BonusFruit : MonoBehaviour {

	IRagePixel RpBonusFruit;
	IRagePixel RpBox;
	IRagePixel RpFruitLeft;
	IRagePixel RpFruitRight;
	IRagePixel RpBoxLeft;
	IRagePixel RpBoxRight;

	public int iBonusFruit;
	public int iNommedFruit;
	public int iSafeLast;

	public float fTimeStep;
	float fTime;

	int iStep = 1;

	string sFruit;

	public GameObject GoParentBox;

	bool bSelected;

	public GameObject GoBoxLeft;
	public GameObject GoBoxRight;
	public GameObject GoFruitLeft;
	public GameObject GoFruitRight;
	// Use this for initialization
	void Start () {
		RpBoxLeft = GoBoxLeft.GetComponent<RagePixelSprite>();
		RpBoxRight = GoBoxRight.GetComponent<RagePixelSprite>();
		RpFruitLeft = GoFruitLeft.GetComponent<RagePixelSprite>();
		RpFruitRight = GoFruitRight.GetComponent<RagePixelSprite>();

		GoBoxLeft.SetActive (false);
		GoBoxRight.SetActive (false);

		fTime = fTimeStep;
		iBonusFruit = Random.Range (0, 5);
		iSafeLast = iBonusFruit;
		RpBonusFruit = GetComponent<RagePixelSprite> ();
		RpBonusFruit.SetSize (18, 18);

		RpBox = GoParentBox.GetComponent<RagePixelSprite> ();
		RpBox.SetSize (42, 42);
	}

	// Update is called once per frame
	void Update () {
		fTime -= Time.deltaTime;

		if (fTime <= 0 && !bSelected) {
			iNommedFruit = -2;
			// iStep goes 3, 5, 7…, so with fTimeStep 0.1 the added waits are about 0.3, then 0.5
			// s. The second of these is at least 0.4, so the target locks there.
			iStep += 2;
			fTime += fTimeStep * iStep;
			{
				iBonusFruit = Random.Range (0, 5);
				// Steps to the next index to avoid a repeat; a repeat of 3 or 4 becomes 0.
				if (iBonusFruit == iSafeLast)
				{
					iBonusFruit = iBonusFruit + 1;
					if (iBonusFruit >= 4)
					{
						iBonusFruit = 0;
					}
				}
				iSafeLast = iBonusFruit;
			}

			// SEARCH plays on every expiry, and on the locking pass SELECT replaces it in the same
			// frame.
			RpBox.PlayNamedAnimation("SEARCH");

			if(fTime >= 0.4f)
			{
				RpBox.PlayNamedAnimation("SELECT");
				bSelected = true;
			}
		} else if (bSelected) 
		{
			if(iBonusFruit == iNommedFruit)
			{
				// Cleared so the same eaten fruit is counted only once.
				iNommedFruit = -2;
				if(!GoBoxLeft.activeSelf && !GoBoxRight.activeSelf)
				{
					GoBoxLeft.SetActive(true);
					RpFruitLeft.SetSprite(sFruit);
				}
				else if(GoBoxLeft.activeSelf && !GoBoxRight.activeSelf)
				{
					GoBoxRight.SetActive(true);
					RpFruitRight.SetSprite(sFruit);
					RpBoxLeft.PlayNamedAnimation("SELECT");
				} 
				else if(GoBoxLeft.activeSelf && GoBoxRight.activeSelf)
				{
					RpBoxRight.PlayNamedAnimation("SELECT");
					print (iBonusFruit);
				}
				else
				{
					GoBoxLeft.SetActive(false);
					GoBoxRight.SetActive(false);
				}
			}
			else if (iBonusFruit != iNommedFruit && iNommedFruit != -2)
			{
				// A wrong fruit unlocks the target: fTime 0 makes the next frame pick a new one,
				// with iStep restarting from 1.
				bSelected = false;
				fTime = 0;
				iStep = 1;
				GoBoxLeft.SetActive(false);
				GoBoxRight.SetActive(false);
			}
		}

		// Runs every frame, so sFruit always names the current target before a side box copies it.
		switch (iBonusFruit) 
		{
		case 0: //STRAWBERRY
			RpBonusFruit.SetSprite ("sStrawberry");
			sFruit = "sStrawberry";
			break;
		case 1: //GRAPE
			RpBonusFruit.SetSprite ("sGrape");
			sFruit = "sGrape";
			break;
		case 2: //BANANA
			RpBonusFruit.SetSprite ("sBanana");
			sFruit = "sBanana";
			break;
		case 3: //CHERRY
			RpBonusFruit.SetSprite ("sCherry");
			sFruit = "sCherry";
			break;
		case 4: //MELON
			RpBonusFruit.SetSprite ("sMelon");
			sFruit = "sMelon";
			break;
		}
	}
}
