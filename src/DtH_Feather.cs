/*
 * Animates one short-lived feather, or a puff at night, that drifts away and fades out. Start
 * picks random speeds, a fade rate and a small random rotation, and chooses the sprite by time of
 * day. Update moves the object along its forward direction with a weakening downward pull. It
 * keeps the object fully opaque for one second, then fades it and destroys it once it is fully
 * transparent.
 */
using System;
using UnityEngine;

public class DtH_Feather : MonoBehaviour
{
    //feather objects fade speed
    float fFadeSpeed;
    private float fFeatherSpeedX;
    private float fFeatherSpeedY;
    private float fGravity = 0.1f;
    float fInitAlpha = 1;
    float fTimer = 1;

    IRagePixel RpFeather;

    Vector3 v3RandDirection;

    DtH_DayNight DtHDayNight;
    Color CInitColor;

    bool bLeft;

    float i;

    void Start()
    {
        CInitColor = GameObject.Find("SkyBottom_b1").GetComponent<DtH_Sky>().CCurrentColor;
        DtHDayNight = GameObject.Find("DNBackPlane").GetComponent<DtH_DayNight>();

        // Alpha lost per second once fading begins, from 0.30 to 0.85. At 0.5, the object fades
        // out over two seconds after its one-second hold.
        fFadeSpeed = UnityEngine.Random.Range(30f, 85f) / 100f;

        fFeatherSpeedX = UnityEngine.Random.Range(0, 3000);
        fFeatherSpeedY = UnityEngine.Random.Range(1500, 4500);

        RpFeather = this.GetComponent<RagePixelSprite>();

        v3RandDirection = new Vector3(UnityEngine.Random.value, UnityEngine.Random.value - UnityEngine.Random.value, 0);
        this.transform.Rotate(v3RandDirection);

        if (DtHDayNight.bDay == true)
        {
            RpFeather.SetSprite("sFeather");
        }
        else
        {
            RpFeather.SetSprite("sPoof");
            // At night the puff takes the sky color captured in Start, and Update keeps that color
            // while fading.
            RpFeather.SetTintColor(CInitColor);
        }
        
        if (UnityEngine.Random.Range(0, 1) == 0)
        { bLeft = true; }
        else
        { bLeft = false; }
    }

    void Update()
    {
        // The pull shrinks by 1% each frame: starting at 0.1, it falls to about 0.037 after 100
        // frames.
        fGravity -= (fGravity * 0.01f);

        i++;
        i = i / 100;

        // Counts down the one-second hold before fading starts.
        fTimer -= Time.deltaTime;

        if (fTimer <= 0)
        {
            fInitAlpha -= fFadeSpeed * Time.deltaTime;
            fInitAlpha = Mathf.Clamp01(fInitAlpha);
        }

        this.transform.position += new Vector3(this.transform.forward.x * Time.deltaTime * fFeatherSpeedX, this.transform.forward.y * Time.deltaTime * fFeatherSpeedY - fGravity, this.transform.position.z);

        if (DtHDayNight.bDay == true)
        {
            // The tint is reapplied every frame from the current day flag, so a day/night change
            // during the feather's life switches its color.
            RpFeather.SetTintColor(new Color(1, 1, 1, fInitAlpha));
        }
        else
        {
            RpFeather.SetTintColor(new Color(CInitColor.r, CInitColor.g, CInitColor.b, fInitAlpha));
        }

        if (fInitAlpha <= 0)
        {
            Destroy(this.gameObject);
        }
    }
}
