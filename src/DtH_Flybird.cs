/*
 * Drives one bird, or a bat at night, that crosses the screen in a wavy line and turns around at
 * spawner triggers on either edge. Awake picks a random side, height and size. Update moves the
 * bird by speed and frame time, adds a sine bob to its height, plays rare flap sounds and switches
 * day and night animations and speeds. On each turn, OnTriggerEnter repositions the bird and
 * rerolls its powerup. It then either destroys the bird to shrink the flock or may spawn another
 * bird. Flock-wide flags are written onto every bird in the scene.
 */
using System;
using System.Linq;
using UnityEngine;

public class DtH_Flybird : MonoBehaviour
{
    //Faster flybirds = superior difficulty
    //State establishers
    public enum WalkingState
    {
        Standing,
        flyRightToLeft, // (1) - bird starting position .right screen.sine wave to left.Destroy when x = -1000.
        flyLeftToRight  // (2) - bird starting position .left screen.sine wave to right.Destroy when x = 1000.
    }
    //bird position
    Vector3 v3FlybirdPos;
    //bird powerup script
    DtH_Powerup DtHPowerup;
    //exclude these variables from the inspector
    [HideInInspector]
    //bool to toggle bird switching from day to night (destroy birds, make new ones based on new time of day)
    public bool bSwitchedDay = false;
    //the poofy puff
    public GameObject GoPoof;
    //the assigned birdie prefab spawn
    public GameObject GoFlyBird;
    //the background plane that fills the screen - later given DtHDayNight script for day/night colors
    public GameObject GoBackPlane;
    //Finger prefab
    public GameObject GoMainFinger;
    //DayNight script class data type
    public DtH_DayNight DnTime;
    //default sprite plane
    IRagePixel ragePixelFlybird;
    //assigned wings
    public IRagePixel ragePixelWings;
    //randomize bird flap sound
    float fRandSound;
    //bool to toggle temp effects on birds, such as "bBirdemic", meteor shower, etc...
    public bool bEndPowerMoreBirds = false;
    //bird count check for when temp effects end and switches state back to normal
    public int iTempBirdCount;
    /// <summary>
    /// Copy of iBirdSpawnChance, taken in Awake.
    /// </summary>
    public int iTempBirdSpawnChance;
    //bool bird shower on screen
    public bool bBirdemic = false;
    //set in check_death when the gameover event starts, tell all birds to stop flying because he died dammit!!!
    public bool bGameEnd = false;
    //int randomizer of what side the bird starts flying from
    int iflyDirection;

    /////////////////////////////////////
    //renders prefabs exclusive to birdie
    //birdie state for playnamedanim died bug over-riding when hit
    public WalkingState state;
    /// <summary>
    /// Direction last used while flying. It is not updated while Standing, so after OnGameOver it
    /// keeps the direction the bird had before stopping.
    /// </summary>
    public WalkingState TempState;

    //Audio alias'
    public AudioClip AcFlybirds;
    public AudioClip AcBat;

    //Bird speed alterables
    public float fBirdSpeed;
    /// <summary>
    /// Multiplies fBirdSpeed: 1 by day, 1.25 at night and 1.5 during a blood moon. Update sets it
    /// when it notices a day/night change.
    /// </summary>
    public float fSpeedModifier;

    //sound volume based on game preferences
    float fSoundVolume;
	
    //bird randomize
    float fSpawnScale;

    //difficulty increaser
    public int iBirdLimit = 50;
    /// <summary>
    /// Percent-style spawn roll. Random.Range(0, 100) yields 0 to 99, and a bird spawns when the
    /// roll is at or below this value, so 10 gives an 11-in-100 chance per turn.
    /// </summary>
    public int iBirdSpawnChance = 10;

    //bird sine wave actions
    float fCircleSpeed = 5.0f;
    //Bird sine wave variables
    public float circleStep = 2.0f;
    public float circleWidth = 2.0f;
    //Bird sine wave bind to control
    //Type a value between (0 - 360)
    public float fBirdRatio;
    //Start with cached position
    public float fBirdPosX = 0;

    //for loop sine wave incrementor
    float fCirclePos;

    //random height spawn location
    int iRandHeight = Screen.height;

    /// <summary>
    /// Awake only computes the starting position in v3FlybirdPos. The transform is moved there at
    /// the end of the first Update, so any position given at instantiation is replaced then.
    /// </summary>
    void Awake()
    {
        fSpeedModifier = 1;

        iTempBirdSpawnChance = iBirdSpawnChance;

        //setting particle ice to false
        SetFreezeOff();

        //preferences for sound volume
        fSoundVolume = 0.01f * PlayerPrefs.GetFloat("Sound Volume");
        // The saved preference is scaled by 0.01, so a stored 80 becomes a volume of 0.8.
        this.audio.volume = fSoundVolume;

        //getting the component bound to these variables
        ragePixelFlybird = this.GetComponent<RagePixelSprite>();
        ragePixelWings = transform.FindChild("wingsBack").GetComponent<RagePixelSprite>();

        DnTime = GameObject.Find("DNBackPlane").GetComponent<DtH_DayNight>();

        if (DnTime.bDay == true)
        {
            ragePixelFlybird.PlayNamedAnimation("FLY", false);
            ragePixelWings.PlayNamedAnimation("FLY", false);
        }

        if (DnTime.bNight == true)
        {
            ragePixelFlybird.PlayNamedAnimation("BATFLY", false);
            ragePixelWings.PlayNamedAnimation("BATFLY", false);
        }

        // Starting height is a random value from 0 up to a quarter of the screen height.
        v3FlybirdPos.y = UnityEngine.Random.Range(0, Screen.height * 0.25f);
        fSpawnScale = UnityEngine.Random.Range(0.65f, 0.85f);


        // Scales the prefab's existing x and y by the same random factor of 0.65 to 0.85, and sets
        // z to 1.
        this.transform.localScale = new Vector3(this.transform.localScale.x * fSpawnScale, this.transform.localScale.y * fSpawnScale, 1);

        // The integer overload of Range excludes its upper bound, so this yields 0 or 1 with equal
        // odds.
        iflyDirection = UnityEngine.Random.Range(0, 2);

        if (iflyDirection == 0)
        {
            state = WalkingState.flyRightToLeft;

            ragePixelFlybird.SetHorizontalFlip(false);
            ragePixelFlybird.PlayNamedAnimation("FLY", false);

            ragePixelWings.SetHorizontalFlip(false);
            ragePixelWings.PlayNamedAnimation("FLY", false);

            // Starts beyond half the screen width on the right, up to 49 units further out, and
            // flies left.
            v3FlybirdPos.x = Screen.width * 0.5f + UnityEngine.Random.Range(0, 50);
        }
        else if (iflyDirection == 1)
        {
            state = WalkingState.flyLeftToRight;

            ragePixelFlybird.SetHorizontalFlip(true);
            ragePixelFlybird.PlayNamedAnimation("FLY", false);

            ragePixelWings.SetHorizontalFlip(true);
            ragePixelWings.PlayNamedAnimation("FLY", false);

            v3FlybirdPos.x = (-Screen.width * 0.5f) - UnityEngine.Random.Range(0, 50);
        }
        else
        {
            state = WalkingState.Standing;
        }

    }

    /// <summary>
    /// Both branches run the same steps in mirror form. If the flock is full, they flag a birdemic
    /// on every bird. They then show this bird, set its direction and facing, reroll its wave step,
    /// height and powerup, and move it. Finally, they either destroy it to shrink the flock or roll
    /// to add a new bird.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "SpawnerLeft")
        {
            if (GetCurrentBirdCount() >= iBirdLimit)
            {
                GameObject[] GoBirds = GameObject.FindGameObjectsWithTag("Flybird");
                
                foreach (GameObject GoBird in GoBirds)
                {
                    // Full flock: every bird gets a target of a fifth of the limit, by integer
                    // division. With iBirdLimit at 50 the target is 10.
                    GoBird.GetComponent<DtH_Flybird>().iTempBirdCount = iBirdLimit / 5;
                    GoBird.GetComponent<DtH_Flybird>().bBirdemic = true;
                }
            }

            // Re-enables the bird's own renderer and all child renderers so it is visible after
            // turning.
            this.renderer.enabled = true;
            Renderer[] BirdR = this.GetComponentsInChildren<Renderer>();
            foreach (Renderer b in BirdR)
            {
                b.enabled = true;
            }
            state = WalkingState.flyLeftToRight;

            ragePixelFlybird.SetHorizontalFlip(true);
            ragePixelWings.SetHorizontalFlip(true);

            if (DnTime.bDay == true) 
            {
                ragePixelFlybird.PlayNamedAnimation("FLY", false);
                ragePixelWings.PlayNamedAnimation("FLY", false);
            }

            if (DnTime.bNight == true)
            {
                ragePixelFlybird.PlayNamedAnimation("BATFLY", false);
                ragePixelWings.PlayNamedAnimation("BATFLY", false);
            }
            // New wave step from 0.00 to 0.99, so each pass bobs at a different rate.
            circleStep = UnityEngine.Random.Range(0, 100) / 100.0f;

            v3FlybirdPos.x -= UnityEngine.Random.Range(0, 10);
            v3FlybirdPos.y = UnityEngine.Random.Range(0, Screen.height * 0.25f);
            v3FlybirdPos.z = 0;

            // Rerolls the child DtH_Powerup to a type from 0 to 5 and sets its bAted flag.
            this.GetComponentInChildren<DtH_Powerup>().iPowerupTypes = UnityEngine.Random.Range(0, 6);
            this.GetComponentInChildren<DtH_Powerup>().bAted = true;

            this.transform.position = v3FlybirdPos;

            //bird count switch for powerup based bird destruction.
            if (((bEndPowerMoreBirds == true) && (iTempBirdCount < GetCurrentBirdCount())) || bBirdemic == true)
            {
                // Destroy takes effect only at the end of the frame, so the count below still
                // includes this bird; that is why the target is compared with one less.
                Destroy(this.gameObject);
                // Example: with a target of 10 and 11 birds counted, 10 will remain once this one
                // is gone, so every bird has its birdemic and reduction flags cleared.
                if ((iTempBirdCount >= GetCurrentBirdCount() - 1))
                {
                    GameObject[] GoBirds = GameObject.FindGameObjectsWithTag("Flybird");
                    foreach (GameObject GoBird in GoBirds)
                    {
                        GoBird.GetComponent<DtH_Flybird>().bBirdemic = false;
                        GoBird.GetComponent<DtH_Flybird>().bEndPowerMoreBirds = false;
                    }
                }
            }
            else
                if (UnityEngine.Random.Range(0, 100) <= iBirdSpawnChance)
                {
                    if (GetCurrentBirdCount() < iBirdLimit)
                    {
                        // The new bird is loaded from Resources under the name Flybird. Its own
                        // Awake picks its side and position, which replace this spawn point on its
                        // first Update.
                        UnityEngine.Object.Instantiate(Resources.Load("Flybird", typeof(GameObject)), this.transform.position, Quaternion.identity);
                    }
                }
        }
        else
            if (col.tag == "SpawnerRight")
            {
                // Mirror of the SpawnerLeft branch, for birds that reach the right-hand spawner.
                if (GetCurrentBirdCount() >= iBirdLimit)
                {
                    GameObject[] GoBirds = GameObject.FindGameObjectsWithTag("Flybird");

                    foreach (GameObject GoBird in GoBirds)
                    {
                        GoBird.GetComponent<DtH_Flybird>().iTempBirdCount = iBirdLimit / 5;
                        GoBird.GetComponent<DtH_Flybird>().bBirdemic = true;
                    }
                }

                this.renderer.enabled = true;
                Renderer[] BirdR = this.GetComponentsInChildren<Renderer>();
                foreach (Renderer b in BirdR)
                {
                    b.enabled = true;
                }
                // Turns back to fly left, unflipped, and is nudged 0 to 9 units further right.
                state = WalkingState.flyRightToLeft;

                ragePixelFlybird.SetHorizontalFlip(false);
                ragePixelWings.SetHorizontalFlip(false);

                if (DnTime.bDay == true)
                {
                    ragePixelFlybird.PlayNamedAnimation("FLY", false);
                    ragePixelWings.PlayNamedAnimation("FLY", false);
                }

                if (DnTime.bNight == true)
                {
                    ragePixelFlybird.PlayNamedAnimation("BATFLY", false);
                    ragePixelWings.PlayNamedAnimation("BATFLY", false);
                }

                circleStep = UnityEngine.Random.Range(0, 100) / 100.0f;

                v3FlybirdPos.x += UnityEngine.Random.Range(0, 10);
                v3FlybirdPos.y = UnityEngine.Random.Range(0, Screen.height * 0.25f);
                v3FlybirdPos.z = 0;

                this.GetComponentInChildren<DtH_Powerup>().iPowerupTypes = UnityEngine.Random.Range(0, 6);
                this.GetComponentInChildren<DtH_Powerup>().bAted = true;

                this.transform.position = v3FlybirdPos;

                //bird count switch for powerup based bird destruction.
                if (((bEndPowerMoreBirds == true) && (iTempBirdCount < GetCurrentBirdCount())) || bBirdemic == true)
                {
                    // Same deferred destruction as on the left side, which is why the count is
                    // again compared with one less.
                    Destroy(this.gameObject);
                    if ((iTempBirdCount >= GetCurrentBirdCount() - 1))
                    {
                        GameObject[] GoBirds = GameObject.FindGameObjectsWithTag("Flybird");
                        foreach (GameObject GoBird in GoBirds)
                        {
                            GoBird.GetComponent<DtH_Flybird>().bBirdemic = false;
                            GoBird.GetComponent<DtH_Flybird>().bEndPowerMoreBirds = false;
                        }
                    }
                }
                else
                if (UnityEngine.Random.Range(0, 100) <= iBirdSpawnChance)
                {
                    if (GetCurrentBirdCount() < iBirdLimit)
                    {
                        UnityEngine.Object.Instantiate(Resources.Load("Flybird", typeof(GameObject)), this.transform.position, Quaternion.identity);
                    }
                    
                }
            }
    }

    /// <summary>
    /// Leaving the band between -1000 and 1000 on x destroys the bird. The destruction is deferred,
    /// so the rest of this Update still runs this frame.
    /// </summary>
    void Update()
    {
        //Bird Destroyer
        if (this.transform.position.x >= 1000 || this.transform.position.x <= -1000)
        {
            Destroy(this.gameObject);
        }

        // fCirclePos grows by circleStep every frame, and fBirdRatio is recomputed from it each
        // time, scaled by fCircleSpeed.
        fCirclePos += circleStep;
        fBirdRatio = fCirclePos * fCircleSpeed;
        if (fBirdRatio >= 360)
        {
            fBirdRatio = fBirdRatio - 360;
        }

        // Integer roll from 0 to 9999. Values 0 to 3 play a sound, about 4 chances in 10,000 per
        // frame, with the pitch set to 1, 0.95, 0.90 or 0.85.
        fRandSound = UnityEngine.Random.Range(0, 10000);

        if  (fRandSound <= 3 && bGameEnd == false)
        {
            if (DnTime.bDay == true)
            {
             this.audio.PlayOneShot(AcFlybirds);
             this.audio.pitch = 1 - (fRandSound* 0.05f);
            }
            else 
                if (DnTime.bNight == true)
                {
                    this.audio.PlayOneShot(AcBat);
                    this.audio.pitch = 1 - (fRandSound * 0.05f);
                }
        }

        //direct bird action based on day/night switch
        if (DnTime.bDay == true && bSwitchedDay == true)
        {
            // bSwitchedDay is true while night settings are applied, so this block runs once when
            // day returns. A poof marks the change only if the bird is visible.
            if (this.transform.renderer.enabled == true)
            {
                Instantiate(GoPoof, this.transform.position, GoPoof.transform.rotation);
            }

            fSpeedModifier = 1;

            ragePixelFlybird.PlayNamedAnimation("FLY", false);
            ragePixelWings.PlayNamedAnimation("FLY", false);
            bSwitchedDay = false;
        }

        //direct bird action based on day/night switch
        if (DnTime.bNight == true && bSwitchedDay == false)
        {
            if (this.transform.renderer.enabled == true)
            {
                Instantiate(GoPoof, this.transform.position, GoPoof.transform.rotation);
            }

            // The blood moon speed is chosen only at this switch. A blood moon that starts later
            // in the same night leaves the modifier as it was.
            if (DnTime.bBloodMoon == true)
            {
                fSpeedModifier = 1.5f;
            }
            else
                fSpeedModifier = 1.25f;

            ragePixelFlybird.PlayNamedAnimation("BATFLY", false);
            ragePixelWings.PlayNamedAnimation("BATFLY", false);
            // Marks night settings as applied, so this block waits until the day block above
            // clears the flag.
            bSwitchedDay = true;
        }

        switch (state)
        {
            case WalkingState.Standing:

                //standing idle state
                if (DnTime.bDay == true) 
                {
                    // A standing bird replays its idle animation every frame and stays at its last
                    // position.
                    ragePixelWings.PlayNamedAnimation("STAND", false);
                    ragePixelFlybird.PlayNamedAnimation("STAND", false);
                }
                else
                {
                    ragePixelWings.PlayNamedAnimation("STANDBAT", false);
                    ragePixelFlybird.PlayNamedAnimation("STANDBAT", false);
                }

                break;

            // Horizontal step is speed × modifier × deltaTime; for example, 100 × 1.25 × 0.02
            // gives 2.5 units. The vertical bob adds sin(fBirdRatio × fixedDeltaTime), so it moves
            // at most one unit per frame.
            case WalkingState.flyLeftToRight:
                //flybird eye.left screen to right
                v3FlybirdPos = new Vector3(v3FlybirdPos.x + (fBirdSpeed * fSpeedModifier * Time.deltaTime), v3FlybirdPos.y + Mathf.Sin(fBirdRatio * Time.fixedDeltaTime), 0);

                TempState = state;
                break;

            case WalkingState.flyRightToLeft:
                //flybird eye.right screen to left
                v3FlybirdPos = new Vector3(v3FlybirdPos.x - (fBirdSpeed * fSpeedModifier * Time.deltaTime), v3FlybirdPos.y + Mathf.Sin(fBirdRatio * Time.fixedDeltaTime), 0);
                TempState = state;
                break;

        }

        // Applied in every state, so the transform always follows v3FlybirdPos.
        this.transform.position = v3FlybirdPos;
    }

    /// <summary>
    /// Enumerating a Transform visits only its direct children, so an ice particle system must sit
    /// one level below the bird to be reached.
    /// </summary>
    public void SetFreezeOn()
    {
        foreach (Transform child in transform)
        {
            if (child.tag == "particleIce")
            {
                child.gameObject.particleSystem.Play();
            }
        }
    }

    public void SetFreezeOff()
    {
        foreach (Transform child in transform)
        {
            if (child.tag == "particleIce")
            {
                child.gameObject.particleSystem.Stop();
            }
        }
    }

    /// <summary>
    /// Searches the whole scene by tag on every call, so birds already marked for destruction this
    /// frame are still counted.
    /// </summary>
    public int GetCurrentBirdCount()
    {
        return GameObject.FindGameObjectsWithTag("Flybird").Length;
    }

    /// <summary>
    /// Stores the flock target used once EndPowerMoreBirds is called, and returns it.
    /// </summary>
    public int InitPowerMoreBirds(int InitBirdCount)
    {
        iTempBirdCount = InitBirdCount;
        return iTempBirdCount;
    }

    /// <summary>
    /// From now on, this bird is destroyed at its next spawner whenever the flock is larger than
    /// its iTempBirdCount.
    /// </summary>
    public void EndPowerMoreBirds()
    {
        bEndPowerMoreBirds = true;
    }


    /// <summary>
    /// Freezes the bird in the Standing state and stops its flap sounds.
    /// </summary>
    public void OnGameOver()
    {
        state = WalkingState.Standing;
        bGameEnd = true;
    }
}
