/*
 * Bobs the eye sprite inside a local y band of 14 to 16. Outside the band it is nudged back by
 * 0.01 units per frame. Inside it drifts toward the pointer's height with a cosine wobble.
 */
using UnityEngine;

public class DtH_HenryEyes : MonoBehaviour
{
    
    private Vector3 v3HenryEyesPos;
    private Vector3 v3IterDown= new Vector3(0, 0.01f, 0);
    public float f;
    public float fHenrySpeed = 0.07f;
    public float fHenryTransHeight=50f;
    public float fHenryTransScale=0.0025f;
    public Vector3 offSet = new Vector3(0, 0, 0);
    public Vector3 killXZ = new Vector3(0, 1, 0);

    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.localPosition.y <= 14.0f)
        {
            transform.position = transform.position + Vector3.Scale(v3IterDown, killXZ);
        }
        if (transform.localPosition.y >= 16.0f)
        {
            transform.position = transform.position - Vector3.Scale(v3IterDown, killXZ);
        }
        if (transform.localPosition.y >= 14.0f && transform.localPosition.y <= 16.0f)
        {
            f += fHenrySpeed;
            // Only y survives killXZ. The cosine adds up to 50 × 0.0025 = 0.125 units per frame,
            // and the pointer pulls by 0.25% of the gap each frame.
            v3HenryEyesPos = Camera.main.ScreenPointToRay(Input.mousePosition).origin - transform.position + Camera.main.transform.TransformDirection(offSet);
            v3HenryEyesPos.y += Mathf.Cos(f) * fHenryTransHeight;
            transform.position = transform.position + Vector3.Scale(v3HenryEyesPos, killXZ) * fHenryTransScale;
        }
    }

   }
