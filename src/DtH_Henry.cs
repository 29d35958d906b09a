/*
 * Drives the chasing creature. Each frame Update reads mouse or touch input for the current
 * platform and picks a HenryState, then a switch moves, scales, tints and animates the object for
 * that state. Holding the pointer chases the GoMainFinger object at a speed that drops as the
 * scale grows, and CATCH slowly grows it. Releasing after the first press switches to GROW or
 * ANGRY, which grow and shake it much faster. The x scale drives the tint, the warning sound and
 * crossfade in CheckSizeForMusic, and GAMEOVER once it passes fHenryGrowLimit. The public Is*
 * methods let other scripts change its mood.
 */
using UnityEngine;

public class DtH_Henry : MonoBehaviour
{

    public enum HenryState
    {
        STANDING,
        GROW,
        CATCH,
        NOM,
        GAMEOVER,
        ANGRY
    }

    /// <summary>
    /// Anchor position, set from the start position in Start and rewritten by each chase step. Grow
    /// shakes around it, and STANDING pins the object to it.
    /// </summary>
    private Vector3 v3HenryPos;

    /// <summary>
    /// Seconds of CATCH that count down once bHasNommed is set. When it reaches zero, the scale
    /// eases back to v3HenryBaseScale.
    /// </summary>
    public float fGrowTimer = 5f;
    public IRagePixel RpHenry, RpHenryEyes;
    public Vector3 v3HenryCurrentScale;
    /// <summary>
    /// Filled in Start from the starting scale. The scale step is half of it, used as the
    /// GROW/ANGRY growth per second before the fHenrySize factor. The catch step is a tenth, used
    /// as the CATCH growth per second. A base of 1 gives 0.5 and 0.1.
    /// </summary>
    public Vector3 v3HenryBaseScale, v3HenryScaleStep, v3HenryCatchStep;
    /// <summary>
    /// Multiplies the whole scale in every Grow frame, so growth in GROW and ANGRY compounds: at
    /// 1.1 the scale gains over 10% each frame.
    /// </summary>
    public float fHenrySize = 1.1f;
    public float fHenryMoveSpeed;
    /// <summary>
    /// fHenryMoveValue is the chase factor: each nom raises it by 5 and IsSlow halves it.
    /// fHenryMoveSpeed is derived from it and the current x scale.
    /// </summary>
    public float fHenryHappySpeed, fHenryMoveValue;
    private float fMusicVolume;
    /// <summary>
    /// Added to fShakePhase every frame, so the shake in Grow depends on frame rate, not on time.
    /// </summary>
    private float fRatioSpeed=0.15f;

    public Color CNormal,CAngry,CHappy;

    public float fHenryBaseMoveSpeed = 1.2f;

    public bool bIsHappy, bIsBrainNomming;

    public float fHenryHappyPowerupSpeed = 1.2f;
    public float fHenryHappyInitSpeed =1f;
    /// <summary>
    /// Growth multipliers: CATCH uses both, Grow uses only the combo one. IsAngry sets the angry
    /// one to 15 and IsNotAngry puts it back to 1.
    /// </summary>
    public float fComboScaleCount=1f;
    public float fAngryScaleCount = 1f;

    private float fShakePhase;

    private Ray ray;

    /// <summary>
    /// Thresholds on the x scale. From fAngryLimit up, the tint shifts toward CAngry, a release
    /// picks ANGRY over GROW, and the warning sound plays. Above fHenryGrowLimit the round ends.
    /// </summary>
    public float fAngryLimit;
    public float fHenryGrowLimit;

    /// <summary>
    /// Set while the grow timer runs and cleared once the SecondWind prefab has spawned, so it
    /// spawns a single time per countdown.
    /// </summary>
    private bool bSecondWind;
    public bool bHasNommed;
    public bool bCurrentNommed;
    public bool bGameOver;
    /// <summary>
    /// bStartSwitch stays false until the first press, so no release logic runs before that.
    /// bSizeAngry and bCreepy are latches that keep the music changes from repeating every frame.
    /// </summary>
    public bool bCreepy,bSizeAngry, bStartSwitch;

    public HenryState state;
    public HenryState tempState = HenryState.STANDING;
    public AudioClip AcGettingClose;
    public GameObject GoMainFinger;
    private GameObject GoMusicBox;
    private DtH_MusicBox MbMusicSwitch;
    private GameObject GoHenryStates;

    void Start()
    {
        fHenryHappySpeed = fHenryHappyInitSpeed;
        state = HenryState.STANDING;
        // A stored value of 50 gives 0.5. It is kept so the music box can use it again when the
        // lose music starts.
        fMusicVolume = 0.01f * PlayerPrefs.GetFloat("Music Volume");
        audio.volume = fMusicVolume;
        RpHenry = transform.Find("Henry").GetComponent<RagePixelSprite>();
        RpHenryEyes = transform.Find("Eyes").GetComponent<RagePixelSprite>();

        // Without a MusicBox, MbMusicSwitch stays null, and every use of it is guarded by the same
        // Find.
        if (GameObject.Find("MusicBox"))
        {
            MbMusicSwitch = GameObject.Find("MusicBox").GetComponent<DtH_MusicBox>();
        }

        v3HenryPos = transform.position;
        v3HenryBaseScale = transform.localScale;
        v3HenryCurrentScale = v3HenryBaseScale;
        v3HenryScaleStep = v3HenryBaseScale / 2f;
        v3HenryCatchStep = v3HenryBaseScale / 10f;
    }

    void OnTriggerEnter(Collider col)
    {
        // Blocks further presses and chasing here and sets off the lose music in
        // CheckSizeForMusic. The GAMEOVER state itself comes from the scale check or the Mainbrain
        // flag.
        if (col.tag == "MainFinger")
        {
            bGameOver = true;
        }
    }

	void Update ()
    {
        fShakePhase +=  fRatioSpeed;
        // Grow multiplies the whole scale vector each frame, so z is pinned to 1 here so that only
        // x and y keep growing.
        transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, 1f);

        // Touch platforms work in three steps. A new touch starts the chase, a held touch moves
        // toward the finger, and no touch after the first press chooses between GROW and ANGRY.
        // The Windows block below does the same with the mouse.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
           Application.platform == RuntimePlatform.WP8Player ||
           Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    if (!bGameOver)
                    {
                        GetComponent<BoxCollider>().enabled = true;
                        bStartSwitch = true;
                        state = HenryState.CATCH;
                        RpHenry.PlayNamedAnimation(state.ToString());
                        RpHenryEyes.PlayNamedAnimation(state.ToString());
                    }
                }
            }
            // Also runs on the Began frame, so the chase already moves on the first frame.
            if (Input.touchCount > 0)
            {
                if (!bGameOver)
                {
                    GetComponent<BoxCollider>().enabled = true;
                    state = HenryState.CATCH;
                    // A nom reported during the hold adds 5 to the chase factor and shows NOM for
                    // one frame. The flag is cleared so each nom counts once.
                    if (bCurrentNommed)
                    {
                        fHenryMoveValue = fHenryMoveValue + 5;
                        state = HenryState.NOM;
                        bCurrentNommed = false;
                    }
                    // Steps toward the finger's x and y while keeping this object's z, and
                    // MoveTowards never overshoots. The speed used here is the one computed on the
                    // previous frame.
                    v3HenryPos = Vector3.MoveTowards(transform.position, new Vector3(GoMainFinger.transform.position.x, GoMainFinger.transform.position.y, transform.position.z), Time.deltaTime * fHenryMoveSpeed * fHenryHappySpeed);
                    transform.position = v3HenryPos;
                    // Speed falls with size. With fHenryMoveValue 2, base speed 1.2 and x scale 2,
                    // it is 0.5 × 2 × 1.2 = 1.2.
                    fHenryMoveSpeed = (1f / transform.localScale.x) * fHenryMoveValue * fHenryBaseMoveSpeed;
                }
            }
            if (Input.touchCount == 0)
            {
                if (bStartSwitch)
                {
                    // Below fAngryLimit the state is GROW, and from fAngryLimit up to
                    // fHenryGrowLimit it is ANGRY. Above that nothing is set here, and the check
                    // after input turns it into GAMEOVER.
                    if (transform.localScale.x < fAngryLimit)
                    {
                        state = HenryState.GROW;
                    }
                    else if(transform.localScale.x >= fAngryLimit)
                    {
                        if (transform.localScale.x <= fHenryGrowLimit)
                        {
                            state = HenryState.ANGRY;
                        }
                    }
                }
            }
        }
        if (Application.platform == RuntimePlatform.WindowsEditor ||
           Application.platform == RuntimePlatform.WindowsPlayer ||
           Application.platform == RuntimePlatform.WindowsWebPlayer)
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (!bGameOver)
                {
                    GetComponent<BoxCollider>().enabled = true;
                    bStartSwitch = true;
                    state = HenryState.CATCH;
                    RpHenry.PlayNamedAnimation(state.ToString());
                    RpHenryEyes.PlayNamedAnimation(state.ToString());
                }
            }
            if (Input.GetMouseButton(0))
            {
                if (!bGameOver)
                {
                    state = HenryState.CATCH;
                    if (bCurrentNommed)
                    {
                        fHenryMoveValue = fHenryMoveValue + 5;
                        state = HenryState.NOM;
                        bCurrentNommed = false;
                    }
                    v3HenryPos = Vector3.MoveTowards(transform.position, new Vector3(GoMainFinger.transform.position.x, GoMainFinger.transform.position.y, transform.position.z), Time.deltaTime * fHenryMoveSpeed * fHenryHappySpeed);
                    transform.position = v3HenryPos;
                    fHenryMoveSpeed = (1f / transform.localScale.x) * fHenryMoveValue * fHenryBaseMoveSpeed;
                }
            }
            if (!Input.GetMouseButton(0))
            {
                if (bStartSwitch)
                {
                   
                    if (transform.localScale.x < fAngryLimit)
                    {
                        state = HenryState.GROW;
                    }
                    else if (transform.localScale.x >= fAngryLimit)
                    {
                        if (transform.localScale.x <= fHenryGrowLimit)
                        {
                            state = HenryState.ANGRY;
                        }
                    }
                }
            }
        }
        // Runs after input, so it overrides any state chosen above. Game over from either this
        // object or the Mainbrain ends the round.
        if (transform.localScale.x > fHenryGrowLimit || GoMainFinger.GetComponent<DtH_Mainbrain>().bGameOver)
        {
            state = HenryState.GAMEOVER;
        }



        switch (state)
        {
            // Reached only before the first press: the collider is off and the position is held at
            // the start spot.
            case HenryState.STANDING:
                GetComponent<BoxCollider>().enabled = false;
                transform.position = v3HenryPos;
                break;
            case HenryState.CATCH:
                // Restarts the body animation only after it finishes, so the loop isn't reset
                // every frame.
                if (!RpHenry.isPlaying())
                {
                    RpHenry.PlayNamedAnimation(state.ToString());
                }
                // Happy wins over brain-nomming: the finger's collider is turned off and the chase
                // uses the powered-up speed multiplier.
                if (bIsHappy)
                {
                    RpHenryEyes.PlayNamedAnimation("LOVE");
                    GoMainFinger.GetComponent<BoxCollider>().enabled = false;
                    fHenryHappySpeed = fHenryHappyPowerupSpeed;

                }
                else if (bIsBrainNomming)
                {
                    RpHenry.PlayNamedAnimation("GROW");
                }
                else
                {
                    RpHenryEyes.PlayNamedAnimation("CATCH");
                    GoMainFinger.GetComponent<BoxCollider>().enabled = true;
                    fHenryHappySpeed = fHenryHappyInitSpeed;
                }

                // t = (fAngryLimit − x) / (fAngryLimit − fHenryGrowLimit) runs from 0 at
                // fAngryLimit to 1 at fHenryGrowLimit. With limits 2 and 4 and x = 3, t = 0.5,
                // halfway to CAngry. Color.Lerp clamps t to 0..1.
                if (transform.localScale.x >= fAngryLimit)
                {

                    RpHenry.SetTintColor(Color.Lerp(CNormal, CAngry, (fAngryLimit - transform.localScale.x) / (fAngryLimit - fHenryGrowLimit)));
                    RpHenryEyes.SetTintColor(Color.Lerp(CNormal, CAngry, (fAngryLimit - transform.localScale.x) / (fAngryLimit - fHenryGrowLimit)));
                }



                // Counts down only after the first nom. Nothing here refills the timer, so the
                // countdown and the SecondWind spawn happen once.
                if (bHasNommed && fGrowTimer>0)
                {
                    fGrowTimer -= Time.deltaTime;
                    bSecondWind = true;
                }
                // Once the timer is spent, a scale at or above base eases back toward base at 2
                // units per second, while the catch growth below still adds on top.
                if (fGrowTimer <= 0)
                {
                    if (transform.localScale.x >= v3HenryBaseScale.x)
                    {
                        if (bSecondWind)
                        {
                            Instantiate(Resources.Load("SecondWind", typeof(GameObject)), transform.position, Quaternion.identity);
                            bSecondWind = false;
                        }
                        transform.localScale = Vector3.MoveTowards(transform.localScale, v3HenryBaseScale, Time.deltaTime * 2f);
                        fGrowTimer = 0;
                    }
                }
                // CATCH growth per second is base/10 × combo × angry. A base of 1 with
                // fAngryScaleCount 15 from IsAngry grows 1.5 per second.
                transform.localScale += v3HenryCatchStep * Time.deltaTime * fComboScaleCount * fAngryScaleCount;
                break;
            case HenryState.GROW:
                RpHenry.PlayNamedAnimation(state.ToString());
                Grow();
                break;
            case HenryState.ANGRY:
                RpHenry.PlayNamedAnimation(state.ToString());
                Grow();
                break;
            // Sets both flags, which stops input here and makes the Mainbrain show its game-over
            // screen.
            case HenryState.GAMEOVER:
                GetComponent<BoxCollider>().enabled = false;
                bGameOver = true;
                GoMainFinger.GetComponent<DtH_Mainbrain>().bGameOver = true;
                break;
            // NOM lasts one frame: the animation starts and the state returns to CATCH.
            case HenryState.NOM:
                RpHenry.PlayNamedAnimation(state.ToString());
                state = HenryState.CATCH;
                break;
        }
        // The music box is looked up by name every frame, and without it no sound logic runs.
        if (GameObject.Find("MusicBox"))
        {
            CheckSizeForMusic();
        }
    }

    /// <summary>
    /// Plays AcGettingClose each time the x scale crosses fAngryLimit going up. While above it,
    /// crossfades this source against the music box, and it switches to the lose music a single
    /// time.
    /// </summary>
    void CheckSizeForMusic()
    {
        if (transform.localScale.x >= fAngryLimit && !bSizeAngry)
        {
            audio.clip = AcGettingClose;
            audio.Play();
            bSizeAngry = true;
        }
        else if (transform.localScale.x < fAngryLimit && bSizeAngry)
        {
            bSizeAngry = false;
        }
        if (transform.localScale.x >= fAngryLimit && !bGameOver)
        {
            // Example crossfade: at x = fAngryLimit + 0.3 this source gets 0.3 and the music box
            // gets 0.7.
            audio.volume = transform.localScale.x - fAngryLimit;
            MbMusicSwitch.audio.volume = (fAngryLimit - transform.localScale.x) + 1;
        }
        if (!bCreepy)
        {
            if (transform.localScale.x >= fHenryGrowLimit || bGameOver)
            {
                audio.Stop();
                MbMusicSwitch.audio.clip = MbMusicSwitch.AcCreepyLose;
                MbMusicSwitch.audio.Play();
                MbMusicSwitch.audio.volume = fMusicVolume;
                bCreepy = true;
            }
        }
    }

    /// <summary>
    /// Used by both GROW and ANGRY. Tints like CATCH, turns the collider off, grows by base/2 × dt
    /// × combo and then by fHenrySize, shakes x around the anchor, and recomputes chase speed for
    /// the new size.
    /// </summary>
    void Grow()
    {
        if (transform.localScale.x >= fAngryLimit)
        {

            RpHenry.SetTintColor(Color.Lerp(CNormal, CAngry, (fAngryLimit - transform.localScale.x) / (fAngryLimit - fHenryGrowLimit)));
            RpHenryEyes.SetTintColor(Color.Lerp(CNormal, CAngry, (fAngryLimit - transform.localScale.x) / (fAngryLimit - fHenryGrowLimit)));
        }

        GetComponent<BoxCollider>().enabled = false;
        v3HenryCurrentScale = v3HenryBaseScale;
        transform.localScale += v3HenryScaleStep * Time.deltaTime * fComboScaleCount;
        // The shake offset is sin(500 × fShakePhase + dt) times the x scale, so it widens as the
        // object grows. y and z stay at the anchor.
        transform.position = new Vector3(v3HenryPos.x + Mathf.Sin(500f * fShakePhase + Time.deltaTime) * transform.localScale.x, v3HenryPos.y,v3HenryPos.z);
        // At 60 fps from scale 1 with base 1: 1 + 0.5/60 ≈ 1.008, then × 1.1 ≈ 1.109 after one
        // frame.
        transform.localScale *= fHenrySize;
        fHenryMoveSpeed = (1f / transform.localScale.x) * fHenryMoveValue * fHenryBaseMoveSpeed;
    }

    /// <summary>
    /// Called by the Mainbrain while the two colliders overlap. CATCH then plays GROW on the body
    /// and grows 15 times faster.
    /// </summary>
    public void IsAngry()
    {
        bIsBrainNomming = true;
        fAngryScaleCount = 15f;
    }
    public void IsNotAngry()
    {
        bIsBrainNomming = false;
        fAngryScaleCount = 1f;
    }
    public void IsHappy()
    {
        bIsHappy = true;
    }
    public void IsNotHappy()
    {
        bIsHappy = false;
    }
    /// <summary>
    /// Halves the chase factor on every call, so two calls leave a quarter.
    /// </summary>
    public void IsSlow()
    {
        fHenryMoveValue = fHenryMoveValue/2;
    }
    /// <summary>
    /// These use the reference cached in Start; the Find only checks that the MusicBox still
    /// exists.
    /// </summary>
    public void SetMenuMusic()
    {
        if (GameObject.Find("MusicBox"))
        {
            MbMusicSwitch.audio.clip = MbMusicSwitch.AcMusic;
            MbMusicSwitch.audio.Play();
        }
    }
    public void SetMusicVolOff()
    {
        if (GameObject.Find("MusicBox"))
        {
            MbMusicSwitch.bMuted = true;
        }
    }
    public void SetMenuVolOn()
    {
        if (GameObject.Find("MusicBox"))
        {
            MbMusicSwitch.bMuted = false;
        }
    }
}
