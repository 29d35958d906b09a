/*
 * Initializes Unity Ads once at start, then checks every frame until an ad is ready and shows
 * exactly one, never again afterwards.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class DtH_Ads : MonoBehaviour {

	private string gameId = "YOUR_GAME_ID";
	private bool adsShowing = false;
	private bool showedStartAd = false;

	void Start()
	{
		Advertisement.Initialize (gameId, false);
	}

	// Update is called once per frame
	void Update ()
	{
		if (Advertisement.isReady() && !showedStartAd)
		{
			showedStartAd = true;
			Advertisement.Show();
		}
	}
}
