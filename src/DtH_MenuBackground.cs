/*
 * Pins the background object at z 11, then slides the halves named aaa and bbb apart without end,
 * aaa right and bbb left by 5 units per frame. The speed depends on frame rate.
 */
using UnityEngine;

public class DtH_MenuBackground : MonoBehaviour
{
    private GameObject GoBackgroundPos;
    private GameObject GoAAA, GoBBB;
    private Vector3 v3AAA, v3BBB;

    void Start()
    {
        GoBackgroundPos = GameObject.Find("DtH_gameObjectBackground");
        GoBackgroundPos.transform.position = new Vector3(0, 0, 11);

        GoAAA = GameObject.Find("aaa");
        GoBBB = GameObject.Find("bbb");
        v3AAA = GoAAA.transform.position;
        v3BBB = GoBBB.transform.position;

    }

    void Update()
    {
        v3AAA.x += 5f;
        GoAAA.transform.position = new Vector3(v3AAA.x, GoAAA.transform.position.y, GoAAA.transform.position.z);
        v3BBB.x -= 5f;
        GoBBB.transform.position = new Vector3(v3BBB.x, GoBBB.transform.position.y, GoBBB.transform.position.z);
    }
}
