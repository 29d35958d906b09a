/*
 * Moves the finger object to the pointer, ends the round and shows the score screen. Every second
 * frame Update places it under the touch or held mouse at its starting depth. While the creature
 * overlaps its trigger, the creature grows angry. Once bGameOver is set, by this object or by the
 * creature, each frame shows the game-over canvas, stops the birds, loads fruit counts and
 * compares the score with the stored best.
 */
using UnityEngine;
using UnityEngine.UI;

public class DtH_Mainbrain : MonoBehaviour
{
    private Vector3 v3MainbrainPos;
    public GUISkin DTH_GameOverUISkin;

    public bool bGameOver, bHighScoreSet;

    private Rect rFullBack = new Rect(0, 0, Screen.width,Screen.height);

    public float fMainbrainSpeed=0.17f;
    public string sGameOver="false";

    //Audio

    public AudioClip AcMouseOver;
    public AudioClip AcMouseClick;

    //Textures...
    public Texture2D T2Blank,T2BackBlack, T2NewRecord, T2Chain;
    //GameObjects...
    public GameObject GoHenry, GoInsti, GoUI, GoCanvasScore, GoCanvasRecord, GoCurrentScore, GoBestScore;
    public GameObject GoStrawberry, GoGrape, GoBanana, GoCherry, GoMelon;
    private int iStrawberry, iGrape, iBanana, iCherry, iMelon;
    public GameObject[] GoBirds;
    public Vector3 offSet = new Vector3(0, 0, 0);
    public Vector3 killZ = new Vector3(1, 1, 0);
    private string sScore;
    private int iCurrentScore;
    public float f;

    private static int iButtonWidth = 200;
    private static int iButtonheight = 60;
    private static int iButtonPadding = 15;
    //Privates

    private DtH_Henry Henry;
    private Rect rHenryBack;
    private Rect rBackTexture;
    private Rect rPointLable;
    private Rect rBlankNom;
    private Rect rDots;
    private Rect rPointBest;
    private Rect rCombo;
    private Rect rChain;
    private Rect rBack;
    private Rect rSave;
    private float fDist;

    public Vector3 v3Scale;
    

    void Start()
    {
        Henry = GameObject.Find("HenryPivot").GetComponent<DtH_Henry>();
        GoInsti.SetActive(false);
        GoCanvasRecord.SetActive(false);
        GoCanvasScore.SetActive(false);
        Input.multiTouchEnabled = true;
        // Depth from the camera along z. It is passed to ScreenToWorldPoint so the object stays in
        // its own plane.
        fDist = transform.position.z - Camera.main.transform.position.z;
    }


    void Update()
    {
        // Only even frames follow the pointer, so the finger trails behind fast moves.
        if (Time.frameCount % 2 == 0)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.WP8Player ||
            Application.platform == RuntimePlatform.Android)
            {
                // TouchPhase runs Began, Moved, Stationary, Ended, Canceled, so this follows every
                // phase except Began.
                if (Input.touchCount > 0 && Input.GetTouch(0).phase >= TouchPhase.Moved)
                {
                    Vector2 v = Input.GetTouch(0).position;
                    Vector3 v3Position = new Vector3(v.x, v.y, fDist);
                    transform.position = Camera.main.ScreenToWorldPoint(v3Position);
                }
            }
            if (Application.platform == RuntimePlatform.WindowsEditor ||
            Application.platform == RuntimePlatform.WindowsPlayer ||
            Application.platform == RuntimePlatform.WindowsWebPlayer)
            {
                if (Input.GetMouseButton(0))
                {
                    Vector3 v3MousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, fDist);
                    transform.position = Camera.main.ScreenToWorldPoint(v3MousePos);
                }
            }
        }
        // Runs every frame while the game is over, so the birds are told again and PlayerPrefs are
        // re-read each frame.
        if (bGameOver)
        {
            GoInsti.SetActive(true);
            GoBirds = GameObject.FindGameObjectsWithTag("Flybird");

            foreach (GameObject go in GoBirds)
            {
                go.GetComponent<DtH_Flybird>().OnGameOver();
            }
            iStrawberry = PlayerPrefs.GetInt("STRAWBERRY");
            iGrape = PlayerPrefs.GetInt("GRAPE");
            iBanana = PlayerPrefs.GetInt("BANANA");
            iCherry = PlayerPrefs.GetInt("CHERRY");
            iMelon = PlayerPrefs.GetInt("MELON");

            GoStrawberry.GetComponent<Text>().text = string.Empty+iStrawberry;
            GoGrape.GetComponent<Text>().text = string.Empty+iGrape;
            GoBanana.GetComponent<Text>().text = string.Empty+iBanana;
            GoCherry.GetComponent<Text>().text = string.Empty+iCherry;
            GoMelon.GetComponent<Text>().text = string.Empty+iMelon;
            
            GoCanvasScore.SetActive(true);
            // The score is read from GoUI's GUIText, and int.Parse throws if that text is not a
            // plain integer.
            iCurrentScore = int.Parse(GoUI.guiText.text);
            GoCurrentScore.GetComponent<Text>().text = string.Empty+iCurrentScore;
            GoBestScore.GetComponent<Text>().text = string.Empty+PlayerPrefs.GetInt("iHighscore");

            // bHighScoreSet keeps the record screen up. With best 10 and score 12, the first frame
            // saves 12; on later frames 12 < 12 is false, but the flag still holds.
            if (PlayerPrefs.GetInt("iHighscore") < iCurrentScore||bHighScoreSet)
            {
                PlayerPrefs.SetInt("iHighscore", iCurrentScore);
                PlayerPrefs.Save();
                bHighScoreSet = true;
                GoCanvasRecord.SetActive(true);
                GoBestScore.GetComponent<Text>().text = string.Empty+iCurrentScore;
            } else
            {
                GoCanvasRecord.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Called on each physics step while the creature stays inside. Exit restores the normal growth
    /// rate.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.tag == "Henry")
        {
            Henry.IsAngry();
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.tag == "Henry")
        {
            Henry.IsNotAngry();
        }
    }

    public void sceneToLoad(int SceneIndex)
    {
        Application.LoadLevel(SceneIndex);
    }
}
