/*
 * Animates the options background. aaa slides down and bbb up until aaa's y passes 270, easing out
 * below 350. Both also shift in opposite directions by a smoothed pointer height for parallax. The
 * menu is shown once fMenuTimer runs out.
 */
using UnityEngine;

public class DtH_MenuOptionsBackground : MonoBehaviour {

    private GameObject GoAAA, GoBBB;
    private GameObject GoOptionScript;
    public GameObject GoMenu;
    private Vector3 v3AAA, v3BBB;

    public float fMenuTimer;
    private float fMouseY;

    float fLastMouseY;
    private float fEndPos = 270f;
    private float  fSmoothStart = 350f;
    private float fStepSize=2;
	
    // Use this for initialization
	void Start () {
        // Starts the smoothed value at half the screen height while fMouseY starts at 0. On a
        // 1080-pixel screen the parallax begins at 5.4 units and eases to nothing.
        fLastMouseY = Screen.height*0.5f;
        // Time.deltaTime is zero at time scale 0, so the timer and smoothing need the scale at 1.
        Time.timeScale = 1;
        GoMenu.SetActive(false);
        transform.position = new Vector3(-50, 50, 11);

        GoAAA = GameObject.Find("aaa");
        GoBBB = GameObject.Find("bbb");
        v3AAA = GoAAA.transform.position;
        v3BBB = GoBBB.transform.position;

	}
	
	// Update is called once per frame
	void Update () {

        if (Application.platform == RuntimePlatform.WindowsEditor ||
           Application.platform == RuntimePlatform.WindowsPlayer ||
           Application.platform == RuntimePlatform.WindowsWebPlayer)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Negated so a higher pointer lowers aaa and raises bbb. With the mouse it only
                // updates on a click; on touch it follows drags.
                fMouseY = -Input.mousePosition.y;
            }
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
           Application.platform == RuntimePlatform.WP8Player ||
           Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    fMouseY = -Input.GetTouch(0).position.y;
                }
            }
        }

        // Uses a lerp factor of dt × 8, about 0.13 of the gap per frame at 60 fps.
        fLastMouseY = Mathf.Lerp(fLastMouseY, fMouseY, Time.deltaTime*8);

        fMenuTimer -= Time.deltaTime;
        if (v3AAA.y >= fEndPos)
        {

            // Moves a fixed 2 units per frame down to 350, then the step shrinks 1.2% per frame.
            // The shrinking steps can still cover about 165 units, more than the 80 from 350 to
            // 270.
            if (v3AAA.y >= fSmoothStart)
            {
                v3AAA.y -= fStepSize;
                v3BBB.y += fStepSize;
            }
            else
            {
                fStepSize *= 0.988f;
                v3AAA.y -= fStepSize;
                v3BBB.y += fStepSize;
            }

            GoAAA.transform.position = new Vector3(GoAAA.transform.position.x, v3AAA.y + fLastMouseY * 0.01f, GoAAA.transform.position.z);
            GoBBB.transform.position = new Vector3(GoBBB.transform.position.x, v3BBB.y - fLastMouseY * 0.01f, GoBBB.transform.position.z);

        }

        else
        {

            GoAAA.transform.position = new Vector3(GoAAA.transform.position.x, v3AAA.y + fLastMouseY * 0.01f, GoAAA.transform.position.z);
            GoBBB.transform.position = new Vector3(GoBBB.transform.position.x, v3BBB.y - fLastMouseY * 0.01f, GoBBB.transform.position.z);

        }

        // Keeps counting past zero, so the menu is set active every later frame.
        if (fMenuTimer <= 0)
        {
            GoMenu.SetActive(true);
        }
	}
}
