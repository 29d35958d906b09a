/*
 * Collects fruits into three slots and judges them once all three are filled. iNommedFruit is
 * public and only ever set to -2 here, so a fruit index 0–4 has to be written into it from
 * outside. Each Update shows that fruit in the first free slot (main, then left, then right) and
 * resets the field. Three equal fruits raise iCombo, add points on the _Points DtH_GameUI and
 * spawn a power-up prefab. Three different fruits reset the combo, and a pair closes the box. A
 * two-second coroutine then shows a result sprite and hides every slot so the cycle can start
 * again.
 */
using UnityEngine;
using System.Collections;

public class DtH_BonusBox : MonoBehaviour {

	IRagePixel RpBonusFruit;
	IRagePixel RpFruitLeft;
	IRagePixel RpFruitRight;
	IRagePixel RpBox;
	IRagePixel RpBoxLeft;
	IRagePixel RpBoxRight;

	public int iNommedFruit;
	public int iFruit1;
	public int iFruit2;
	public int iFruit3;

	int iPrice;
	public int iCombo;

	public string sFruit;

	DtH_GameUI CGamePoints;

	public GameObject GoFruitMain;
	public GameObject GoFruitLeft;
	public GameObject GoFruitRight;
	// Use this for initialization
	void Start () {
		RpFruitLeft = GoFruitLeft.GetComponent<RagePixelSprite>();
		RpFruitRight = GoFruitRight.GetComponent<RagePixelSprite>();
		RpBonusFruit = GoFruitMain.GetComponent<RagePixelSprite>();
		SetInit ();
	}

	void SetInit()
	{
		// Needs a scene object named _Points that carries a DtH_GameUI, which the reward methods
		// add points to.
		CGamePoints = GameObject.Find ("_Points").GetComponent<DtH_GameUI> ();
		// -2 means no fruit is pending, and Update does nothing while it holds.
		iNommedFruit = -2;
		GoFruitMain.SetActive (false);
		GoFruitLeft.SetActive (false);
		GoFruitRight.SetActive (false);
	}

	void Update()
	{
		// Maps the index to a sprite name; any value outside 0–4 leaves sFruit at its previous
		// name.
		switch (iNommedFruit) {
		case 0: //STRAWBERRY
			sFruit = "sStrawberry";
			break;
		case 1: //GRAPE
			sFruit = "sGrape";
			break;
		case 2: //BANANA
			sFruit = "sBanana";
			break;
		case 3: //CHERRY
			sFruit = "sCherry";
			break;
		case 4: //MELON
			sFruit = "sMelon";
			break;
		}
		if (iNommedFruit != -2) {
			// The set of active slots shows how many fruits are held, so the slots always fill in
			// the order main, left, right.
			if (!GoFruitLeft.activeSelf && !GoFruitRight.activeSelf && !GoFruitMain.activeSelf)
			{
				GoFruitMain.SetActive (true);
				RpBonusFruit.SetSprite (sFruit);
				iFruit1 = iNommedFruit;
			}
			else if (!GoFruitLeft.activeSelf && !GoFruitRight.activeSelf && GoFruitMain.activeSelf)
			{
				GoFruitLeft.SetActive (true);
				RpFruitLeft.SetSprite (sFruit);
				iFruit2 = iNommedFruit;
			}
			else if(GoFruitLeft.activeSelf && !GoFruitRight.activeSelf && GoFruitMain.activeSelf)
			{
				GoFruitRight.SetActive(true);
				RpFruitRight.SetSprite(sFruit);
				iFruit3 = iNommedFruit;
				// Example: with iCombo at 1, three bananas (2,2,2) raise it to 2, and MoreBirds
				// adds 3×2 = 6 to iBanana.
				if (iFruit1 == iFruit2 && iFruit2 == iFruit3) {
					iCombo++;
					ComboBox();
					iPrice = iNommedFruit;
					switch (iPrice) {
					case 0: //STRAWBERRY
						HappyUp ();
						break;
					case 1: //GRAPE
						SlowDown ();
						break;
					case 2: //BANANA
						MoreBirds ();
						break;
					case 3: //CHERRY
						FrozenBirds ();
						break;
					case 4: //MELON
						SwitchTime ();
						break;
					}
					StartCoroutine(WinWait());
				}
				else if(iFruit1 != iFruit2 && iFruit2 != iFruit3 && iFruit1 != iFruit3)
				{
					iCombo = 0;
					StartCoroutine(RollWait());
				}
				else
				{
					StartCoroutine(Close());
					ToClose ();
				}
			}
			else if(GoFruitLeft.activeSelf && GoFruitRight.activeSelf && GoFruitMain.activeSelf)
			{
			}

			// Cleared on every pass so each fruit fed in is handled in one frame only.
			iNommedFruit = -2;
		}
	}

	/// <summary>
	/// Each reward adds 3 × iCombo to its fruit's counter (3, 6, 9… for streaks 1, 2, 3) and spawns
	/// its prefab at (0, 0, 1).
	/// </summary>
	void HappyUp()
	{
		CGamePoints.iStrawberry += (3 * iCombo);
		Instantiate(Resources.Load("pHappyUp", typeof(GameObject)), new Vector3(0, 0, 1), Quaternion.identity);
	}

	void SlowDown()
	{
		CGamePoints.iGrape += (3 * iCombo);
		Instantiate(Resources.Load("pSlowDown", typeof(GameObject)), new Vector3(0, 0, 1), Quaternion.identity);
	}

	void MoreBirds()
	{
		CGamePoints.iBanana += (3 * iCombo);
		Instantiate(Resources.Load("pMoreBirds", typeof(GameObject)), new Vector3(0, 0, 1), Quaternion.identity);
	}

	void FrozenBirds()
	{
		CGamePoints.iCherry += (3 * iCombo);
		Instantiate(Resources.Load("pFrozenBirds", typeof(GameObject)), new Vector3(0, 0, 1), Quaternion.identity);
	}

	void SwitchTime()
	{
		CGamePoints.iMelon += (3 * iCombo);
		Instantiate(Resources.Load("pSwitchTime", typeof(GameObject)), new Vector3(0, 0, 1), Quaternion.identity);
	}

	void ToClose()
	{
		Instantiate(Resources.Load("pClose", typeof(GameObject)), new Vector3(0, 0, 1), Quaternion.identity);
	}

	void ComboBox()
	{
		Instantiate(Resources.Load("pCombo", typeof(GameObject)), new Vector3(0, 0, 1), Quaternion.identity);
	}

	/// <summary>
	/// All three result coroutines swap every sprite, wait two seconds, then hide the slots, which
	/// frees the main slot for the next fruit.
	/// </summary>
	IEnumerator WinWait ()
	{
		RpBonusFruit.SetSprite ("sWin");
		RpFruitLeft.SetSprite ("sWin");
		RpFruitRight.SetSprite ("sWin");
		yield return new WaitForSeconds (2);
		GoFruitLeft.SetActive(false);
		GoFruitRight.SetActive(false);
		GoFruitMain.SetActive(false);
	}

	IEnumerator Close ()
	{
		RpBonusFruit.SetSprite ("sClose");
		RpFruitLeft.SetSprite ("sClose");
		RpFruitRight.SetSprite ("sClose");
		yield return new WaitForSeconds (2);
		GoFruitLeft.SetActive(false);
		GoFruitRight.SetActive(false);
		GoFruitMain.SetActive(false);
	}

	IEnumerator RollWait ()
	{
		RpBonusFruit.SetSprite ("sCross");
		RpFruitLeft.SetSprite ("sCross");
		RpFruitRight.SetSprite ("sCross");
		yield return new WaitForSeconds (2);
		GoFruitLeft.SetActive(false);
		GoFruitRight.SetActive(false);
		GoFruitMain.SetActive(false);
	}
}
