/*
 * Keeps the intro script disabled while the halves aaa and bbb slide apart with a shrinking step.
 * Once aaa's x passes fEndPos, it enables the intro.
 */
using UnityEngine;

public class DtH_MenuIntroBackground : MonoBehaviour
{
    public float fStartPos, fEndPos = -220f, fStep, fStepSize = 20f;

    private GameObject GoBackgroundPos;
    private GameObject GoAAA, GoBBB;
    private GameObject GoOptionScript;
    private bool bScript;
    private Vector3 v3AAA, v3BBB;

    void Start()
    {
        // bScript just takes the assigned false.
        bScript = GameObject.Find("Dth_gameObjectIntro").GetComponent<DtH_Intro>().enabled = false;

        GoBackgroundPos = GameObject.Find("DtH_gameObjectBackground");
        GoBackgroundPos.transform.position = new Vector3(0, 0, 11);

        GoAAA = GameObject.Find("aaa");
        GoBBB = GameObject.Find("bbb");
        v3AAA = GoAAA.transform.position;
        v3BBB = GoBBB.transform.position;

        fStartPos = v3AAA.x;
        fStep = fStartPos/ fEndPos * fStepSize;
    }

    void Update()
    {
        // The step shrinks by 6.5% before each move, so the first move is 18.7. The total travel
        // is at most 18.7 / 0.065 ≈ 288 units.
        fStepSize*=0.935f;

        if (v3AAA.x <= fEndPos)
        {
                v3AAA.x += fStepSize;
                GoAAA.transform.position = new Vector3(v3AAA.x, GoAAA.transform.position.y, GoAAA.transform.position.z);
                v3BBB.x -= fStepSize;
                GoBBB.transform.position = new Vector3(v3BBB.x, GoBBB.transform.position.y, GoBBB.transform.position.z);
        }
        else
        {
            // Repeats every later frame, including the Find.
            bScript = GameObject.Find("Dth_gameObjectIntro").GetComponent<DtH_Intro>().enabled = true;
        }
    }
}
