/*
 * Shows a debug readout of game values on screen that can be switched on and off. Update counts
 * frames and turns them into a frames-per-second figure every updateInterval seconds. It also
 * flips the display when D is pressed or the right mouse button is clicked. While the display is
 * on, OnGUI draws one text line per value. Most values are fetched from other scene objects by
 * name on every draw, but the bird limit is copied once in Start.
 */
using System.Linq;
using UnityEngine;

public class DtH_Debug : MonoBehaviour
{

    ////last interval end time
    float lastInterval;

    //number of frames counted
    int frames;

    //Fps shit here
    float fps = 0.0f;

    //how many times per second the FPS should update
    public float updateInterval = 0.5f;
    /// <summary>
    /// Last FPS reading, formatted with two decimals. It stays null until the first interval ends,
    /// so at first the label reads only "FPS: ".
    /// </summary>
    string sFPS;

    //Creating debug toggle
    bool bToggle;
    public DtH_Henry DtHHenryAttributes;

    //button width and height size values
    static int iButtonWidth = 400;
    /// <summary>
    /// These sizes are static because the rectangle field initializers below cannot read instance
    /// fields. Each row steps down by half of this 60-pixel height.
    /// </summary>
    static int iButtonheight = 60;

    //DEBUGGER BUTTON CREATION
    Rect rFPS = new Rect(Screen.width * 0.15f, Screen.height * 0f + iButtonheight * 1, iButtonWidth * 0.25f, iButtonheight);
    Rect rHenryState = new Rect(Screen.width * 0.15f, Screen.height * 0f + iButtonheight * 1.5f, iButtonWidth * 0.25f, iButtonheight);
    Rect rAngryLimit = new Rect(Screen.width * 0.15f, Screen.height * 0f + iButtonheight * 2f, iButtonWidth * 0.25f, iButtonheight);
    Rect rHenryGrowLimit = new Rect(Screen.width * 0.15f, Screen.height * 0f + iButtonheight * 2.5f, iButtonWidth * 0.25f, iButtonheight);
    Rect rBirdCount = new Rect(Screen.width * 0.15f, Screen.height * 0f + iButtonheight * 3f, iButtonWidth * 0.25f, iButtonheight);
    Rect rBirdLimit = new Rect(Screen.width * 0.15f, Screen.height * 0f + iButtonheight * 3.5f, iButtonWidth * 0.25f, iButtonheight);
    Rect rGrowTimer = new Rect(Screen.width * 0.15f, Screen.height * 0f + iButtonheight * 4f, iButtonWidth * 0.25f, iButtonheight);
    Rect rTimeScale = new Rect(Screen.width * 0.15f, Screen.height * 0f + iButtonheight * 4.5f, iButtonWidth * 0.25f, iButtonheight);
    Rect rHenryScale = new Rect(Screen.width * 0.15f, Screen.height * 0f + iButtonheight * 5f, iButtonWidth * 0.25f, iButtonheight);
    Rect rHenryScaleSpeed = new Rect(Screen.width * 0.15f, Screen.height * 0f + iButtonheight * 5.5f, iButtonWidth * 0.25f, iButtonheight);
    Rect rHighScore = new Rect(Screen.width * 0.15f, Screen.height * 0f + iButtonheight * 6f, iButtonWidth * 0.25f, iButtonheight);
    Rect rCombo = new Rect(Screen.width * 0.15f, Screen.height * 0f + iButtonheight * 6.5f, iButtonWidth * 0.25f, iButtonheight);
    Rect rStrawberries = new Rect(Screen.width * 0.55f, Screen.height * 0f + iButtonheight * 1f, iButtonWidth * 0.25f, iButtonheight);
    Rect rGrape = new Rect(Screen.width * 0.55f, Screen.height * 0f + iButtonheight * 1.5f, iButtonWidth * 0.25f, iButtonheight);
    Rect rBanana = new Rect(Screen.width * 0.55f, Screen.height * 0f + iButtonheight * 2f, iButtonWidth * 0.25f, iButtonheight);
    Rect rHenryMoveSpeed = new Rect(Screen.width * 0.55f, Screen.height * 0f + iButtonheight * 2.5f, iButtonWidth * 0.25f, iButtonheight);
    Rect rHenryMoveValue = new Rect(Screen.width * 0.55f, Screen.height * 0f + iButtonheight * 3f, iButtonWidth * 0.25f, iButtonheight);
    Rect rDayNight = new Rect(Screen.width * 0.55f, Screen.height * 0f + iButtonheight * 3.5f, iButtonWidth * 0.25f, iButtonheight);

    //init Birdlimit
    int ibirdLimit;

    void Start()
    {
        // Copied once, so the BirdLimit line keeps showing the value read here even if the bird's
        // field changes later. BirdCount, by contrast, is recounted on every draw. An object named
        // Flybird with a DtH_Flybird component must exist when Start runs.
        ibirdLimit = GameObject.Find("Flybird").GetComponent<DtH_Flybird>().iBirdLimit;

        //set the initial interval time
        lastInterval = Time.realtimeSinceStartup;

        //reset the number of frames to zero
        frames = 0;
    }

    /// <summary>
    /// FPS is measured with real time rather than scaled game time, so changing Time.timeScale does
    /// not skew the reading.
    /// </summary>
    void Update()
    {
        //FPS shit HERE
        //increment number of frames
        ++frames;

        //cechk the time this frame
        float timeNow = Time.realtimeSinceStartup;

        //update interval has elapsed, can calc FPS
        if (timeNow > lastInterval + updateInterval)
        {
            // Average rate over the interval that just ended. For example, 30 frames over 0.5
            // seconds gives 60.
            fps = frames / (timeNow - lastInterval);

            // Counting restarts so that each reading covers only its own interval.
            frames = 0;

            //start a new interval going from here
            lastInterval = timeNow;

            sFPS = fps.ToString("f2");
        }

        // GetKeyDown and GetMouseButtonDown fire only on the frame a press begins, so holding the
        // key or button toggles once, not every frame.
        if (Input.GetKeyDown(KeyCode.D) || Input.GetMouseButtonDown(1))
        {
            if (bToggle == true)
            { bToggle = false; }
            else
            { bToggle = true; }
        }
    }

    /// <summary>
    /// The buttons use GUIStyle.none and have empty bodies, so they act as plain text labels and
    /// clicking them does nothing. While the display is on, every object looked up by name here
    /// must exist, because each line calls GetComponent on the result of the lookup during every
    /// GUI pass.
    /// </summary>
    void OnGUI()
    {
        if (bToggle == true)
        {
            //D key/right click debugger values
            if (GUI.Button(rFPS, "FPS: " + sFPS, GUIStyle.none))
            {

            }
            // The state enum is shown through ToString, so the label shows the member name rather
            // than its number.
            if (GUI.Button(rHenryState, "STATE: " + GameObject.Find("HenryPivot").GetComponent<DtH_Henry>().state.ToString(), GUIStyle.none))
            {

            }
            if (GUI.Button(rAngryLimit, "AngryLimit: " + GameObject.Find("HenryPivot").GetComponent<DtH_Henry>().fAngryLimit, GUIStyle.none))
            {

            }
            if (GUI.Button(rHenryGrowLimit, "HenryGrowLimit: " + GameObject.Find("HenryPivot").GetComponent<DtH_Henry>().fHenryGrowLimit, GUIStyle.none))
            {

            }
            // Live count of every object tagged Flybird in the scene at the moment of drawing.
            if (GUI.Button(rBirdCount, "BirdCount: " + GameObject.FindGameObjectsWithTag("Flybird").Length, GUIStyle.none))
            {

            }
            if (GUI.Button(rBirdLimit, "BirdLimit: " + ibirdLimit, GUIStyle.none))
            {

            }
            if (GUI.Button(rGrowTimer, "GrowTimer: " + GameObject.Find("HenryPivot").GetComponent<DtH_Henry>().fGrowTimer, GUIStyle.none))
            {

            }
            if (GUI.Button(rTimeScale, "TimeScale: " + GameObject.Find("GameUI").GetComponent<DtH_TimeScale>().fTimeScale, GUIStyle.none))
            {

            }
            if (GUI.Button(rHenryScale, "HenryScale: " + GameObject.Find("HenryPivot").GetComponent<DtH_Henry>().transform.localScale, GUIStyle.none))
            {

            }
            if (GUI.Button(rHenryScaleSpeed, "HenryScaleSpeed: " + GameObject.Find("HenryPivot").GetComponent<DtH_Henry>().v3HenryScaleStep, GUIStyle.none))
            {

            }
            // The high score and fruit totals come from PlayerPrefs, so they show saved values
            // rather than figures held in memory. A key that was never saved reads as 0.
            if (GUI.Button(rHighScore, "HighScore: " + PlayerPrefs.GetInt("iHighscore"), GUIStyle.none))
            {

            }
            if (GUI.Button(rStrawberries, "CollectedStrawberries: " + PlayerPrefs.GetInt("STRAWBERRY"), GUIStyle.none))
            {

            }
            if (GUI.Button(rGrape, "CollectedGrapes: " + PlayerPrefs.GetInt("GRAPE"), GUIStyle.none))
            {

            }
            if (GUI.Button(rBanana, "CollectedBananas: " + PlayerPrefs.GetInt("BANANA"), GUIStyle.none))
            {

            }
            if (GUI.Button(rHenryMoveSpeed, "HenryMoveSpeed: " + GameObject.Find("HenryPivot").GetComponent<DtH_Henry>().fHenryMoveSpeed, GUIStyle.none))
            {

            }
            if (GUI.Button(rHenryMoveValue, "HenryMoveValue: " + GameObject.Find("HenryPivot").GetComponent<DtH_Henry>().fHenryMoveValue, GUIStyle.none))
            {

            }
            if (GUI.Button(rDayNight, "DayTime: " + GameObject.Find("DNBackPlane").GetComponent<DtH_DayNight>().DayState, GUIStyle.none))
            {

            }
        }
    }
}
