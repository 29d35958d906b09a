/*
 * Runs a shop screen where the fruit the player holds is spent to raise the levels of three
 * upgrade groups. Start reads the fruit counts and group levels from PlayerPrefs, rebuilds each
 * group's current cost from its base cost and level, and fixes the header, tooltip bar and button
 * rectangles. Update recomputes the panel rectangles each frame from the Inspector offsets,
 * padding and scale. OnGUI fades the screen in, draws the counters, panels and buttons, and
 * applies purchases to fields in memory, which reach PlayerPrefs only when Save is pressed.
 */
using UnityEngine;

public class DtH_ItemsUI : MonoBehaviour {

	#region public variables	
	/// <summary>
	/// The skin must define every style named as a string in the GUI calls below, such as
	/// "styleMenu", "styleItemScoreUpgrade" and "styleTooltip".
	/// </summary>
	public GUISkin DTH_OptionsUISkin;
	
	private float fSoundVolume;
	/// <summary>
	/// Alpha gained per second by the fade-in; at 0.5 the screen goes from transparent to opaque in
	/// about two seconds.
	/// </summary>
	private float fFadeSpeed = 0.5f;
	/// <summary>
	/// Volumes on a 0–100 scale, overwritten from PlayerPrefs in Start; OnGUI scales fSoundVal by
	/// 0.01 for the AudioSource.
	/// </summary>
	private float fSoundVal = 100;
	private float fMusicVal = 100;
	[HideInInspector]
	public bool bSave = false;
	/// <summary>
	/// Static, so every instance shares it: true once a hover sound has played, and held until the
	/// pointer leaves both Back and Save, so the clip sounds once per entry.
	/// </summary>
	private static bool bToggle;
	private static int iButtonWidth = 400;
	private static int iButtonheight = 60;
    /// <summary>
    /// Fruit the player holds, kept as float so fractional costs can be subtracted; rounded to
    /// whole numbers when saved.
    /// </summary>
    private float fStrawberry;
    private float fGrape;
    private float fBanana;
	private string sScore;

	public Texture2D T2dLableBar;
	
	public Texture2D T2HeaderBar;
    public Texture2D T2Strawberry;
    public Texture2D T2Grape;
    public Texture2D T2Banana;
    public Texture2D T2Line;
	/// <summary>
	/// Current fade alpha, raised by OnGUI and clamped to 0..1.
	/// </summary>
	private float fInitAlpha;
	public AudioClip AcMouseOver;
    public AudioClip AcMouseClick;

	private Rect rBack;
	private Rect rSave;
	private Rect rHeaderBar;
    private Rect rLableBar;
	private Rect rLableText;

	public int iOffsetX;
    public int iOffsetY;
	public int iPaddingX;
    public int iPaddingY;
	private int iGroupWidth = 250;
	private int iGroupHeigth = 150;
    public float fGroupScaler;

    public float fCheat;

    public string sGroup1;
    public Texture2D T2Group1Header;
    /// <summary>
    /// Each purchase that reaches level n adds n × this factor × the matching iInit base to each of
    /// group 1's costs.
    /// </summary>
    public float fGroup1UpgradeFactor;
    /// <summary>
    /// Upgrades bought for group 1, read in Start, raised by purchases and written back by Save.
    /// </summary>
    private int iGroup1Level;
    public int iGroup1MaxLevel;
    public float fGroup1UpgradeModifier;
    private Rect rGroup1;

    /// <summary>
    /// Cost of group 1's next upgrade, set from the base costs and level in Start and raised after
    /// each purchase.
    /// </summary>
    private float fGroup1Strawberry;
    private float fGroup1Grape;
    private float fGroup1Banana;
    public int iInitGroup1Strawberry;
    public int iInitGroup1Grape;
    public int iInitGroup1Banana;

    public string sGroup2;
    public Texture2D T2Group2Header;
    public float fGroup2UpgradeFactor;
    private int iGroup2Level;
    public int iGroup2MaxLevel;
    public float fGroup2UpgradeModifier;
    private Rect rGroup2;

    private float fGroup2Strawberry;
    private float fGroup2Grape;
    private float fGroup2Banana;
    public int iInitGroup2Strawberry;
    public int iInitGroup2Grape;
    public int iInitGroup2Banana;

    public string sGroup3;
    public Texture2D T2Group3Header;
    public float fGroup3UpgradeFactor;
    private int iGroup3Level;
    public int iGroup3MaxLevel;
    public float fGroup3UpgradeModifier;
    private Rect rGroup3;

    private float fGroup3Strawberry;
    private float fGroup3Grape;
    private float fGroup3Banana;
    public int iInitGroup3Strawberry;
    public int iInitGroup3Grape;
    public int iInitGroup3Banana;
    private Rect rGroup4;

    private Rect rStrawberry;
    private Rect rGrape;
    private Rect rBanana;
	#endregion

	#region Startup
	private void Start() 
	{
        // PlayerPrefs returns 0 for a key that was never written, so a first run starts with no
        // fruit, every group at level 0 and both volumes at 0.
        fStrawberry = PlayerPrefs.GetInt("STRAWBERRY");
        fGrape = PlayerPrefs.GetInt("GRAPE");
        fBanana = PlayerPrefs.GetInt("BANANA");

        // Each cost starts at its configured base raised for the saved level, base × (1 + factor ×
        // n(n+1)/2); the base fields stay untouched so later price steps can scale from them.
        iGroup1Level = PlayerPrefs.GetInt("iGroup1Level");
        // Example: base 10, factor 0.5 and saved level 2 give 1 + 0.5 × 2 × 3 / 2 = 2.5, a cost of
        // 25, the same value two purchases reach in OnGUI.
        float fGroup1Raise = 1 + fGroup1UpgradeFactor * iGroup1Level * (iGroup1Level + 1) / 2;
        fGroup1Strawberry = iInitGroup1Strawberry * fGroup1Raise;
        fGroup1Grape = iInitGroup1Grape * fGroup1Raise;
        fGroup1Banana = iInitGroup1Banana * fGroup1Raise;

        iGroup2Level = PlayerPrefs.GetInt("iGroup2Level");
        float fGroup2Raise = 1 + fGroup2UpgradeFactor * iGroup2Level * (iGroup2Level + 1) / 2;
        fGroup2Strawberry = iInitGroup2Strawberry * fGroup2Raise;
        fGroup2Grape = iInitGroup2Grape * fGroup2Raise;
        fGroup2Banana = iInitGroup2Banana * fGroup2Raise;

        iGroup3Level = PlayerPrefs.GetInt("iGroup3Level");
        float fGroup3Raise = 1 + fGroup3UpgradeFactor * iGroup3Level * (iGroup3Level + 1) / 2;
        fGroup3Strawberry = iInitGroup3Strawberry * fGroup3Raise;
        fGroup3Grape = iInitGroup3Grape * fGroup3Raise;
        fGroup3Banana = iInitGroup3Banana * fGroup3Raise;

        // The header is centred at its texture's native size, its top 1% down the screen. The
        // three counters split its width into thirds, each inset by a quarter of its icon's height
        // and half as tall as the icon. These textures must be assigned before Start runs, since
        // their sizes are read here.
        rHeaderBar = new Rect(Screen.width * 0.5f - T2HeaderBar.width * 0.5f, Screen.height * 0.01f, T2HeaderBar.width, T2HeaderBar.height);
        rStrawberry = new Rect(rHeaderBar.xMin, rHeaderBar.yMin + T2Strawberry.height * 0.25f, rHeaderBar.width / 3, T2Strawberry.height * 0.5f);
        rGrape = new Rect(rStrawberry.xMax, rHeaderBar.yMin + T2Grape.height * 0.25f, rHeaderBar.width / 3, T2Grape.height * 0.5f);
        rBanana = new Rect(rGrape.xMax, rHeaderBar.yMin + T2Banana.height * 0.25f, rHeaderBar.width / 3, T2Banana.height * 0.5f);

        // Full-width tooltip bar whose bottom edge sits at 99% of screen height. The text rect's x
        // works out to 0, because the bar's centre is half the screen width, so the text covers
        // the bar exactly.
        rLableBar = new Rect(0, Screen.height * 0.99f - iButtonheight, Screen.width, iButtonheight);
		rLableText = new Rect(rLableBar.center.x - Screen.width * 0.5f, Screen.height * 0.99f - iButtonheight, Screen.width, iButtonheight);

		// Back and Save sit one button height above the bar, each 100 pixels wide (a quarter of
		// iButtonWidth). Their x is shifted left by half of the full 400, so on a 1920-wide screen
		// Back starts at 664 and Save at 1240.
		rBack = new Rect(Screen.width * 0.45f - (iButtonWidth * 0.5f), Screen.height * 0.99f - (iButtonheight * 2), iButtonWidth * 0.25f, iButtonheight);
		rSave = new Rect(Screen.width * 0.75f - (iButtonWidth * 0.5f), Screen.height * 0.99f - (iButtonheight * 2), iButtonWidth * 0.25f, iButtonheight);

		fSoundVolume = 0.01f * PlayerPrefs.GetFloat("Sound Volume");
        // Nothing has been bought yet, so Save starts locked.
        bSave = true;

		fSoundVal = PlayerPrefs.GetFloat("Sound Volume");
		fMusicVal = PlayerPrefs.GetFloat("Music Volume");

        }
	#endregion

	#region Update
	private void Update()
	{

        // Panels run left to right in one row below the header. Panel k's x is the padding plus k
        // offsets plus k−1 widths, so padding 10, offset 20 and width 250 give 30, 300 and 570.
        // Size is 250×150 times fGroupScaler. Widths come from rGroup1 as left by the previous
        // frame, and a new Rect has width 0. On the first Update the second and third panels are
        // therefore packed left, and they settle one frame later.
        rGroup1 = new Rect(iPaddingX + iOffsetX * 1 + rGroup1.width * 0, iPaddingY + (rHeaderBar.yMax + iOffsetY * 1) + rGroup1.height * 0, iGroupWidth * fGroupScaler, iGroupHeigth * fGroupScaler);
        rGroup2 = new Rect(iPaddingX + iOffsetX * 2 + rGroup1.width * 1, iPaddingY + (rHeaderBar.yMax + iOffsetY * 1) + rGroup2.height * 0, iGroupWidth * fGroupScaler, iGroupHeigth * fGroupScaler);
        rGroup3 = new Rect(iPaddingX + iOffsetX * 3 + rGroup1.width * 2, iPaddingY + (rHeaderBar.yMax + iOffsetY * 1) + rGroup3.height * 0, iGroupWidth * fGroupScaler, iGroupHeigth * fGroupScaler);
        rGroup4 = new Rect(iPaddingX + iOffsetX * 1 + rGroup1.width * 0, iPaddingY + (rHeaderBar.yMax + iOffsetY * 2) + rGroup4.height * 2, iGroupWidth * fGroupScaler, iGroupHeigth * fGroupScaler);
    }
	#endregion

	#region OnGUI Method
	private void OnGUI()
	{
		// Each OnGUI call adds fFadeSpeed × deltaTime, and Unity can call OnGUI several times per
		// frame, once per GUI event. GUI.color tints everything drawn after it.
		fInitAlpha = fInitAlpha + (fFadeSpeed * Time.deltaTime);
		fInitAlpha = Mathf.Clamp01(fInitAlpha);
		GUI.color = new Color(1, 1, 1, fInitAlpha);
		GUI.skin = DTH_OptionsUISkin;


        GUI.DrawTexture(rHeaderBar, T2HeaderBar);
        // The third GUIContent argument becomes GUI.tooltip while the pointer is over the control,
        // and the bottom bar shows it.
        GUI.Label(rStrawberry, new GUIContent(fStrawberry.ToString(), T2Strawberry, "Strawberries: " + fStrawberry), "styleChainScore");
        GUI.Label(rGrape, new GUIContent(fGrape.ToString(), T2Grape, "Grapes: " + fGrape), "styleChainScore");
        GUI.Label(rBanana, new GUIContent(fBanana.ToString(), T2Banana, "Bananas: " + fBanana), "styleChainScore");

		Event e = Event.current;
		// Volume is reapplied on every call, so a saved 80 becomes 0.8 on this object's
		// AudioSource.
		fSoundVolume = 0.01f * fSoundVal;
		audio.volume = fSoundVolume;
		// Plays the mouse-over clip once on entering Back, or Save while it is enabled. The else
		// branch belongs to the Save test and clears bToggle only when the pointer is outside both
		// buttons.
		if (rBack.Contains (e.mousePosition) && !bToggle)
		{
			audio.PlayOneShot(AcMouseOver);
			bToggle = true;
		}
		if (rSave.Contains (e.mousePosition) && !bToggle && bSave == false)
		{
			audio.PlayOneShot(AcMouseOver);
			bToggle = true;
		}
		
		else if(!rBack.Contains (e.mousePosition) && !rSave.Contains (e.mousePosition))
		{
			bToggle = false;
		}

		// Back loads the menu without writing to PlayerPrefs, so purchases made since the last
		// Save are not kept; the next Start reads the stored values.
		if(GUI.Button(rBack, new GUIContent("Back", "BACK TO THE MAIN MENU"), "styleMenu"))
		{
			Application.LoadLevel("DtH_MenuUI");
		}


        // Coordinates inside the group are relative to the panel. The top third holds the header,
        // and the middle third holds the status label across four fifths of the width with a
        // square "+" button of side height/3 at the right edge. The lower third holds three cost
        // boxes, each a third of the width.
        GUI.BeginGroup(rGroup1);
        GUI.DrawTexture(new Rect(0, 0, rGroup1.width, rGroup1.height / 3 * 1), T2Group1Header); 

        // The "+" button appears only when every held fruit count covers its cost. Otherwise a
        // locked button and "MISSING FRUITS" are drawn, and their return values are ignored.
        if (fGroup1Strawberry <= fStrawberry && fGroup1Grape <= fGrape && fGroup1Banana <= fBanana)
        {
            if (GUI.Button(new Rect(rGroup1.width - rGroup1.height / 3, rGroup1.height / 3, rGroup1.height / 3, rGroup1.height / 3), "+", "styleItemScoreUpgrade"))
            {
                // The level cap is checked on click: at the maximum the button can still show
                // while affordable, but a click changes nothing.
                if (iGroup1Level < iGroup1MaxLevel)
                {
                    bSave = false;
                    // Fruit is paid at the old price, then the loop runs once per level of the new
                    // level. Reaching level n therefore adds n × base × factor. With base 10 and
                    // factor 0.5, the cost goes 10 → 15 → 25 → 40, which matches Start's formula
                    // for levels 1 to 3.
                    fStrawberry = fStrawberry - fGroup1Strawberry;
                    fGrape = fGrape - fGroup1Grape;
                    fBanana = fBanana - fGroup1Banana;
                    iGroup1Level++;

                    for (int i1 = 0; i1 < iGroup1Level; i1++)
                    {
                        fGroup1Strawberry = fGroup1Strawberry + (iInitGroup1Strawberry * fGroup1UpgradeFactor);
                        fGroup1Grape = fGroup1Grape + (iInitGroup1Grape * fGroup1UpgradeFactor);
                        fGroup1Banana = fGroup1Banana + (iInitGroup1Banana * fGroup1UpgradeFactor);
                    }
                }
            }

            // At level 0 the label reads "UPGRADE"; otherwise it shows the modifier times the
            // level, so modifier 5 at level 3 reads "SPEED: -15%".
            if (iGroup1Level <= 0)
            {
                GUI.Box(new Rect(0f, rGroup1.height / 3 * 1, rGroup1.width / 5 * 4, rGroup1.height / 3 * 1), "UPGRADE", "styleItemScoreLable");
            }
            else if (iGroup1Level > 0)
            {
                GUI.Box(new Rect(0f, rGroup1.height / 3 * 1, rGroup1.width / 5 * 4, rGroup1.height / 3 * 1), "SPEED: -" + fGroup1UpgradeModifier * iGroup1Level + "%", "styleItemScoreLable");
            }
        }
        else
        {
            GUI.Button(new Rect(rGroup1.width - rGroup1.height / 3, rGroup1.height / 3, rGroup1.height / 3, rGroup1.height / 3), string.Empty, "styleItemScoreUpgradeLocked");
            GUI.Box(new Rect(0f, rGroup1.height / 3 * 1, rGroup1.width / 5 * 4, rGroup1.height / 3 * 1), "MISSING FRUITS", "styleItemScoreLableLocked");    
        }

        // The header shows the group name with the level appended directly. At the maximum, "MAX"
        // replaces the level and the three cost boxes show "-".
        if (iGroup1Level < iGroup1MaxLevel)
        {
            GUI.Box(new Rect(0f, 0f, rGroup1.width, rGroup1.height / 3 * 1), sGroup1 + iGroup1Level, "styleItemScoreHeader");
            GUI.Box(new Rect(0f, rGroup1.height / 3 * 2, rGroup1.width / 3, rGroup1.height / 6 * 1), new GUIContent(fGroup1Strawberry.ToString(), T2Strawberry, "Strawberries: " + fGroup1Strawberry), "styleItemScoreFruits");
            GUI.Box(new Rect(rGroup1.width / 3, rGroup1.height / 3 * 2, rGroup1.width / 3, rGroup1.height / 6 * 1), new GUIContent(fGroup1Grape.ToString(), T2Grape, "Grapes: " + fGroup1Grape), "styleItemScoreFruits");
            GUI.Box(new Rect(rGroup1.width / 3 * 2, rGroup1.height / 3 * 2, rGroup1.width / 3, rGroup1.height / 6 * 1), new GUIContent(fGroup1Banana.ToString(), T2Banana, "Bananas: " + fGroup1Banana), "styleItemScoreFruits");

        }
        else
        {
            GUI.Box(new Rect(0f, 0f, rGroup1.width, rGroup1.height / 3 * 1), sGroup1 + "MAX", "styleItemScoreHeader");
            GUI.Box(new Rect(0f, rGroup1.height / 3 * 2, rGroup1.width / 3, rGroup1.height / 6 * 1), new GUIContent("-", T2Strawberry, "Strawberries: -"), "styleItemScoreFruits");
            GUI.Box(new Rect(rGroup1.width / 3, rGroup1.height / 3 * 2, rGroup1.width / 3, rGroup1.height / 6 * 1), new GUIContent("-", T2Grape, "Grapes: -"), "styleItemScoreFruits");
            GUI.Box(new Rect(rGroup1.width / 3 * 2, rGroup1.height / 3 * 2, rGroup1.width / 3, rGroup1.height / 6 * 1), new GUIContent("-", T2Banana, "Bananas: -"), "styleItemScoreFruits");
        }

        // Groups nest, so each BeginGroup must be closed before the next panel opens, or the next
        // panel would be placed relative to this one.
        GUI.EndGroup();

        // Group 2 uses the same layout, affordability test, cap and cost growth as group 1.
        GUI.BeginGroup(rGroup2);
        GUI.DrawTexture(new Rect(0, 0, rGroup2.width, rGroup2.height / 3 * 1), T2Group2Header); 

        if (fGroup2Strawberry <= fStrawberry && fGroup2Grape <= fGrape && fGroup2Banana <= fBanana)
        {
            if (GUI.Button(new Rect(rGroup2.width - rGroup2.height / 3, rGroup2.height / 3, rGroup2.height / 3, rGroup2.height / 3), "+", "styleItemScoreUpgrade"))
            {
                if (iGroup2Level < iGroup2MaxLevel)
                {
                    bSave = false;
                    fStrawberry = fStrawberry - fGroup2Strawberry;
                    fGrape = fGrape - fGroup2Grape;
                    fBanana = fBanana - fGroup2Banana;
                    iGroup2Level++;

                    for (int i2 = 0; i2 < iGroup2Level; i2++)
                    {
                        fGroup2Strawberry = fGroup2Strawberry + (fGroup2UpgradeFactor * iInitGroup2Strawberry);
                        fGroup2Grape = fGroup2Grape + (fGroup2UpgradeFactor * iInitGroup2Grape);
                        fGroup2Banana = fGroup2Banana + (fGroup2UpgradeFactor * iInitGroup2Banana);
                    }
                }
            }

            if (iGroup2Level <= 0)
            {
                GUI.Box(new Rect(0f, rGroup2.height / 3 * 1, rGroup2.width / 5 * 4, rGroup2.height / 3 * 1), "UPGRADE", "styleItemScoreLable");
            }
            else if (iGroup2Level > 0)
            {
                // The count has no percent sign, so modifier 2 at level 3 reads "BIRDLIMIT: +6".
                GUI.Box(new Rect(0f, rGroup2.height / 3 * 1, rGroup2.width / 5 * 4, rGroup2.height / 3 * 1), "BIRDLIMIT: +" + fGroup2UpgradeModifier * iGroup2Level, "styleItemScoreLable");
            }
        }
        else
        {
            GUI.Button(new Rect(rGroup2.width - rGroup2.height / 3, rGroup2.height / 3, rGroup2.height / 3, rGroup2.height / 3), string.Empty, "styleItemScoreUpgradeLocked");
            GUI.Box(new Rect(0f, rGroup2.height / 3 * 1, rGroup2.width / 5 * 4, rGroup2.height / 3 * 1), "MISSING FRUITS", "styleItemScoreLableLocked");

        }

        if (iGroup2Level < iGroup2MaxLevel)
        {
            GUI.Box(new Rect(0f, 0f, rGroup2.width, rGroup2.height / 3 * 1), sGroup2 + iGroup2Level, "styleItemScoreHeader");
            GUI.Box(new Rect(0f, rGroup2.height / 3 * 2, rGroup2.width / 3, rGroup2.height / 6 * 1), new GUIContent(fGroup2Strawberry.ToString(), T2Strawberry, "Strawberries: " + fGroup2Strawberry), "styleItemScoreFruits");
            GUI.Box(new Rect(rGroup2.width / 3, rGroup2.height / 3 * 2, rGroup2.width / 3, rGroup2.height / 6 * 1), new GUIContent(fGroup2Grape.ToString(), T2Grape, "Grapes: " + fGroup2Grape), "styleItemScoreFruits");
            GUI.Box(new Rect(rGroup2.width / 3 * 2, rGroup2.height / 3 * 2, rGroup2.width / 3, rGroup2.height / 6 * 1), new GUIContent(fGroup2Banana.ToString(), T2Banana, "Bananas: " + fGroup2Banana), "styleItemScoreFruits");

        }
        else
        {
            GUI.Box(new Rect(0f, 0f, rGroup2.width, rGroup2.height / 3 * 1), sGroup2 + "MAX", "styleItemScoreHeader");
            GUI.Box(new Rect(0f, rGroup2.height / 3 * 2, rGroup2.width / 3, rGroup2.height / 6 * 1), new GUIContent("-", T2Strawberry, "Strawberries: -"), "styleItemScoreFruits");
            GUI.Box(new Rect(rGroup2.width / 3, rGroup2.height / 3 * 2, rGroup2.width / 3, rGroup2.height / 6 * 1), new GUIContent("-", T2Grape, "Grapes: -"), "styleItemScoreFruits");
            GUI.Box(new Rect(rGroup2.width / 3 * 2, rGroup2.height / 3 * 2, rGroup2.width / 3, rGroup2.height / 6 * 1), new GUIContent("-", T2Banana, "Bananas: -"), "styleItemScoreFruits");

        }

        GUI.EndGroup();

        // Group 3 repeats the same layout and purchase rules.
        GUI.BeginGroup(rGroup3);
        GUI.DrawTexture(new Rect(0, 0, rGroup3.width, rGroup3.height / 3 * 1), T2Group3Header); 
        if (fGroup3Strawberry <= fStrawberry && fGroup3Grape <= fGrape && fGroup3Banana <= fBanana)
        {
            if (GUI.Button(new Rect(rGroup3.width - rGroup3.height / 3, rGroup3.height / 3, rGroup3.height / 3, rGroup3.height / 3), "+", "styleItemScoreUpgrade"))
            {
                if (iGroup3Level < iGroup3MaxLevel)
                {
                    bSave = false;
                    fStrawberry = fStrawberry - fGroup3Strawberry;
                    fGrape = fGrape - fGroup3Grape;
                    fBanana = fBanana - fGroup3Banana;
                    iGroup3Level++;

                    for (int i3 = 0; i3 < iGroup3Level; i3++)
                    {
                        fGroup3Strawberry = fGroup3Strawberry + (fGroup3UpgradeFactor * iInitGroup3Strawberry);
                        fGroup3Grape = fGroup3Grape + (fGroup3UpgradeFactor * iInitGroup3Grape);
                        fGroup3Banana = fGroup3Banana + (fGroup3UpgradeFactor * iInitGroup3Banana);
                    }
                }
            }

            if (iGroup3Level <= 0)
            {
                GUI.Box(new Rect(0f, rGroup3.height / 3 * 1, rGroup3.width / 5 * 4, rGroup3.height / 3 * 1), "UPGRADE", "styleItemScoreLable");
            }
            else if (iGroup3Level > 0)
            {
                // Example: modifier 10 at level 2 reads "BIRDRATE: +20%".
                GUI.Box(new Rect(0f, rGroup3.height / 3 * 1, rGroup3.width / 5 * 4, rGroup3.height / 3 * 1), "BIRDRATE: +" + fGroup3UpgradeModifier * iGroup3Level + "%", "styleItemScoreLable");
            }
        }
        else
        {
            GUI.Button(new Rect(rGroup3.width - rGroup3.height / 3, rGroup3.height / 3, rGroup3.height / 3, rGroup3.height / 3), string.Empty, "styleItemScoreUpgradeLocked");
            GUI.Box(new Rect(0f, rGroup3.height / 3 * 1, rGroup3.width / 5 * 4, rGroup3.height / 3 * 1), "MISSING FRUITS", "styleItemScoreLableLocked");

        }

        if (iGroup3Level < iGroup3MaxLevel)
        {
            GUI.Box(new Rect(0f, 0f, rGroup3.width, rGroup3.height / 3 * 1), sGroup3 + iGroup3Level, "styleItemScoreHeader");
            GUI.Box(new Rect(0f, rGroup3.height / 3 * 2, rGroup3.width / 3, rGroup3.height / 6 * 1), new GUIContent(fGroup3Strawberry.ToString(), T2Strawberry, "Strawberries: " + fGroup3Strawberry), "styleItemScoreFruits");
            GUI.Box(new Rect(rGroup3.width / 3, rGroup3.height / 3 * 2, rGroup3.width / 3, rGroup3.height / 6 * 1), new GUIContent(fGroup3Grape.ToString(), T2Grape, "Grapes: " + fGroup3Grape), "styleItemScoreFruits");
            GUI.Box(new Rect(rGroup3.width / 3 * 2, rGroup3.height / 3 * 2, rGroup3.width / 3, rGroup3.height / 6 * 1), new GUIContent(fGroup3Banana.ToString(), T2Banana, "Bananas: " + fGroup3Banana), "styleItemScoreFruits");

        }
        else
        {
            GUI.Box(new Rect(0f, 0f, rGroup3.width, rGroup3.height / 3 * 1), sGroup3 + "MAX", "styleItemScoreHeader");
            GUI.Box(new Rect(0f, rGroup3.height / 3 * 2, rGroup3.width / 3, rGroup3.height / 6 * 1), new GUIContent("-", T2Strawberry, "Strawberries: -"), "styleItemScoreFruits");
            GUI.Box(new Rect(rGroup3.width / 3, rGroup3.height / 3 * 2, rGroup3.width / 3, rGroup3.height / 6 * 1), new GUIContent("-", T2Grape, "Grapes: -"), "styleItemScoreFruits");
            GUI.Box(new Rect(rGroup3.width / 3 * 2, rGroup3.height / 3 * 2, rGroup3.width / 3, rGroup3.height / 6 * 1), new GUIContent("-", T2Banana, "Bananas: -"), "styleItemScoreFruits");

        }

        GUI.EndGroup();

        // Save is live only after a purchase has cleared bSave.
        if (bSave == false)
        {
            if(GUI.Button(rSave, new GUIContent("Save", "SAVE YOUR CHANGES"), "styleMenu"))
            {
                // Nothing on this screen changes the volume fields, so these lines store back the
                // values Start read, rounded.
                PlayerPrefs.SetFloat("Sound Volume", Mathf.Round(fSoundVal));
                PlayerPrefs.SetFloat("Music Volume", Mathf.Round(fMusicVal));
                // The fruit left and the levels bought are stored, so Start reads them back.
                PlayerPrefs.SetInt("STRAWBERRY", Mathf.RoundToInt(fStrawberry));
                PlayerPrefs.SetInt("GRAPE", Mathf.RoundToInt(fGrape));
                PlayerPrefs.SetInt("BANANA", Mathf.RoundToInt(fBanana));
                PlayerPrefs.SetInt("iGroup1Level", iGroup1Level);
                PlayerPrefs.SetInt("iGroup2Level", iGroup2Level);
                PlayerPrefs.SetInt("iGroup3Level", iGroup3Level);
                // The unsaved flag is cleared before the click plays and the menu scene loads.
                bSave = true;
                audio.PlayOneShot(AcMouseClick);
                Application.LoadLevel("DtH_MenuUI");
            }
        }
        else if(GUI.Button(rSave, new GUIContent("Save", string.Empty), "styleLocked"))
        {

        }

        // Drawn last, so GUI.tooltip already holds the tooltip of whichever control above sits
        // under the pointer in this pass.
        GUI.DrawTexture(rLableBar, T2dLableBar);
        GUI.Label(rLableText, GUI.tooltip, "styleTooltip");
	}
	#endregion
}
