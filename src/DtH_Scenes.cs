/*
 * The game's seven scenes, in build order, and its prefabs, built in code: only the objects that the
 * scripts look up, are wired to or that carry a script, with their names, tags, components and
 * inspector values. Textures are blank placeholders of a size and clips are named placeholders.
 */
using UnityEngine;
using UnityEngine.UI;

public static class DtH_Scenes {
	public static readonly string[] sScenes = {
		"DtH_Intro", "DtH_MenuUI", "DtH_OptionsUI", "DtH_Game", "DtH_ItemsUI", "DtH_ScoreUI", "DtH_CreatePlayer" };

	/// <summary>
	/// Each iScene matches the position of its name in sScenes, e.g. 3 builds DtH_Game, so this
	/// switch and that array must keep the same order; a value outside 0 to 6 matches no case and
	/// leaves a scene with only the camera.
	/// </summary>
	public static void Build(int iScene) {
		// Every scene starts with this camera at z = -10, tagged MainCamera so that Camera.main
		// can find it by tag.
		Go("Main Camera", null, 0, 0, -10).AddComponent<Camera>().tag = "MainCamera";
		switch (iScene) {
			case 0: Intro(); break;
			case 1: MenuUI(); break;
			case 2: OptionsUI(); break;
			case 3: Game(); break;
			case 4: ItemsUI(); break;
			case 5: ScoreUI(); break;
			case 6: CreatePlayer(); break;
		}
	}

	/// <summary>
	/// The position is set after parenting, so x, y and z are local to GoParent when one is given
	/// and world coordinates for a root object.
	/// </summary>
	static GameObject Go(string sName, GameObject GoParent, float x, float y, float z) {
		GameObject GoNew = new GameObject(sName);
		if (GoParent != null) {
			GoNew.transform.parent = GoParent.transform;
		}
		GoNew.transform.localPosition = new Vector3(x, y, z);
		return GoNew;
	}

	/// <summary>
	/// Each sprite object gets its own Renderer, added ahead of the RagePixelSprite that is set to
	/// sSprite.
	/// </summary>
	static GameObject Sprite(string sName, GameObject GoParent, float x, float y, float z, string sSprite) {
		GameObject GoNew = Go(sName, GoParent, x, y, z);
		GoNew.AddComponent<Renderer>();
		GoNew.AddComponent<RagePixelSprite>().SetSprite(sSprite);
		return GoNew;
	}

	/// <summary>
	/// The box is 1000 deep along z, spanning -500 to 500 around its object, so contact depends
	/// only on x and y and not on the different z depths the sprites are placed at.
	/// </summary>
	static void Box(GameObject GoOwner, float fWidth, float fHeight, bool bTrigger) {
		BoxCollider Box = GoOwner.AddComponent<BoxCollider>();
		Box.size = new Vector3(fWidth, fHeight, 1000);
		Box.isTrigger = bTrigger;
	}

	/// <summary>
	/// The label sits on a new child at the parent's origin; callers take .gameObject when a script
	/// field wants the object, or add a Button to it.
	/// </summary>
	static Text Label(string sName, GameObject GoParent, string sText) {
		Text Label = Go(sName, GoParent, 0, 0, 0).AddComponent<Text>();
		Label.text = sText;
		return Label;
	}

	/// <summary>
	/// Only the name and size are set, e.g. T2("T2Splash", 705, 447) gives a 705 by 447 texture,
	/// and the name is what GUI output shows for it.
	/// </summary>
	static Texture2D T2(string sName, int iWidth, int iHeight) {
		return new Texture2D(iWidth, iHeight) { name = sName };
	}

	// "aaa" and "bbb" are the two halves that the background scripts slide.
	static GameObject Background() {
		// The background sits at z = 11, and its halves start diagonally apart, at (-400, 400) and
		// (400, -400) relative to it.
		GameObject GoBack = Go("DtH_gameObjectBackground", null, 0, 0, 11);
		Sprite("aaa", GoBack, -400, 400, 0, "sBackgroundTop");
		Sprite("bbb", GoBack, 400, -400, 0, "sBackgroundBottom");
		return GoBack;
	}

	/// <summary>
	/// Of the seven builders, only this one creates MusicBox, with its five named clips, and
	/// OptionsSafe.
	/// </summary>
	static void Intro() {
		GameObject GoMusic = Go("MusicBox", null, 0, 0, 0);
		GoMusic.AddComponent<AudioSource>();
		DtH_MusicBox MusicBox = GoMusic.AddComponent<DtH_MusicBox>();
		MusicBox.AcMusic = new AudioClip("MenuMusic");
		MusicBox.AcBluesMusic = new AudioClip("BluesMusic");
		MusicBox.AcGameMusic = new AudioClip("GameMusic");
		MusicBox.AcGettingClose = new AudioClip("GettingClose");
		MusicBox.AcCreepyLose = new AudioClip("CreepyLose");
		Go("OptionsSafe", null, 0, 0, 0).AddComponent<DtH_OptionsSafe>();
		// Here the background gets DtH_MenuIntroBackground; the menu scene uses
		// DtH_MenuOptionsBackground and the other menu scenes use DtH_MenuBackground.
		Background().AddComponent<DtH_MenuIntroBackground>();
		GameObject GoIntro = Go("Dth_gameObjectIntro", null, 0, 0, 0);
		GoIntro.AddComponent<AudioSource>();
		DtH_Intro Intro = GoIntro.AddComponent<DtH_Intro>();
		Intro.T2Intro = T2("T2Intro", 512, 256);
		Intro.T2Splash = T2("T2Splash", 705, 447);
		Intro.AcDorverelPresents = new AudioClip("IntroPresents");
	}

	static void MenuUI() {
		DtH_MenuOptionsBackground MenuBackground = Background().AddComponent<DtH_MenuOptionsBackground>();
		MenuBackground.fMenuTimer = 1;
		GameObject GoMenu = Go("DtH_gameObjectMenu", null, 0, 0, 0);
		GoMenu.AddComponent<AudioSource>();
		DtH_MenuUI Menu = GoMenu.AddComponent<DtH_MenuUI>();
		Menu.AcMouseOver = new AudioClip("MouseOver");
		Menu.AcMouseClick = new AudioClip("MouseClick");
		// This label bar is 1024 by 40, while the options, items, score and create-player scenes
		// use 1024 by 60.
		Menu.T2dLableBar = T2("T2dLableBar", 1024, 40);
		Menu.T2padlockIcon = T2("T2padlockIcon", 32, 32);
		Menu.T2Splash = T2("T2Splash", 705, 447);
		Menu.T2HenryBack = T2("T2HenryBack", 800, 600);
		Menu.T2TwitterIcon = T2("T2TwitterIcon", 32, 32);
		// The background script's reference to the menu is set last, once the menu object has its
		// script and values.
		MenuBackground.GoMenu = GoMenu;
	}

	static void OptionsUI() {
		Background().AddComponent<DtH_MenuBackground>();
		GameObject GoOptions = Go("DtH_gameObjectOptions", null, 0, 0, 0);
		GoOptions.AddComponent<AudioSource>();
		DtH_OptionsUI Options = GoOptions.AddComponent<DtH_OptionsUI>();
		Options.AcMouseOver = new AudioClip("MouseOver");
		Options.AcMouseClick = new AudioClip("MouseClick");
		Options.T2dLableBar = T2("T2dLableBar", 1024, 60);
		Options.T2dBackBlack = T2("T2dBackBlack", 1024, 768);
	}

	/// <summary>
	/// The three upgrade groups share one layout: a label prefix, a 300 by 60 header, factor 0.5
	/// and max level 3, with modifiers 5, 5 and 10. Each group's own fruit starts at 10 and the
	/// other two at 5: strawberry for group 1, grape for group 2, banana for group 3.
	/// </summary>
	static void ItemsUI() {
		Background().AddComponent<DtH_MenuBackground>();
		GameObject GoItems = Go("DtH_gameObjectItems", null, 0, 0, 0);
		GoItems.AddComponent<AudioSource>();
		DtH_ItemsUI Items = GoItems.AddComponent<DtH_ItemsUI>();
		Items.AcMouseOver = new AudioClip("MouseOver");
		Items.AcMouseClick = new AudioClip("MouseClick");
		Items.T2dLableBar = T2("T2dLableBar", 1024, 60);
		Items.T2HeaderBar = T2("T2HeaderBar", 600, 80);
		Items.T2Strawberry = T2("T2Strawberry", 64, 64);
		Items.T2Grape = T2("T2Grape", 64, 64);
		Items.T2Banana = T2("T2Banana", 64, 64);
		Items.T2Line = T2("T2Line", 1, 1);
		Items.iOffsetX = 20;
		Items.iOffsetY = 20;
		Items.iPaddingX = 10;
		Items.iPaddingY = 10;
		Items.fGroupScaler = 1.2f;
		Items.sGroup1 = "SPEED LV ";
		Items.T2Group1Header = T2("T2Group1Header", 300, 60);
		Items.fGroup1UpgradeFactor = 0.5f;
		Items.iGroup1MaxLevel = 3;
		Items.fGroup1UpgradeModifier = 5;
		Items.iInitGroup1Strawberry = 10;
		Items.iInitGroup1Grape = 5;
		Items.iInitGroup1Banana = 5;
		Items.sGroup2 = "BIRDLIMIT LV ";
		Items.T2Group2Header = T2("T2Group2Header", 300, 60);
		Items.fGroup2UpgradeFactor = 0.5f;
		Items.iGroup2MaxLevel = 3;
		Items.fGroup2UpgradeModifier = 5;
		Items.iInitGroup2Strawberry = 5;
		Items.iInitGroup2Grape = 10;
		Items.iInitGroup2Banana = 5;
		Items.sGroup3 = "BIRDRATE LV ";
		Items.T2Group3Header = T2("T2Group3Header", 300, 60);
		Items.fGroup3UpgradeFactor = 0.5f;
		Items.iGroup3MaxLevel = 3;
		Items.fGroup3UpgradeModifier = 10;
		Items.iInitGroup3Strawberry = 5;
		Items.iInitGroup3Grape = 5;
		Items.iInitGroup3Banana = 10;
	}

	/// <summary>
	/// Score and credits scripts share one object, and unlike the menu, options and items scenes
	/// this one gets no AudioSource.
	/// </summary>
	static void ScoreUI() {
		Background().AddComponent<DtH_MenuBackground>();
		GameObject GoScore = Go("DtH_gameObjectScore", null, 0, 0, 0);
		GoScore.AddComponent<DtH_ScoreUI>().T2dLableBar = T2("T2dLableBar", 1024, 60);
		GoScore.AddComponent<DtH_Credits>().T2Hold = T2("T2Credits", 600, 400);
	}

	static void CreatePlayer() {
		Background().AddComponent<DtH_MenuBackground>();
		Go("DtH_gameObjectCreatePlayer", null, 0, 0, 0).AddComponent<DtH_CreatePlayerUI>().T2dLableBar = T2("T2dLableBar", 1024, 60);
	}

	/// <summary>
	/// Builds a root sprite at z = 1 named and tagged sName with sprite "s" + sName, e.g. "Poof"
	/// gives tag "Poof" and sprite "sPoof". It then adds T and registers the object under its name
	/// with Resources.Add, which takes the whole hierarchy out of the scene. The script is returned
	/// so the caller can set its fields.
	/// </summary>
	static T Prefab<T>(string sName) where T : Component, new() {
		GameObject GoPrefab = Sprite(sName, null, 0, 0, 1, "s" + sName);
		GoPrefab.tag = sName;
		T Script = GoPrefab.AddComponent<T>();
		Resources.Add(GoPrefab);
		return Script;
	}

	// A bird with its wings, the fruit it carries and its ice particles.
	static GameObject Flybird(GameObject GoPoof, GameObject GoFeather) {
		GameObject GoBird = Sprite("Flybird", null, 0, 0, 0, "sFlybird");
		GoBird.tag = "Flybird";
		GoBird.AddComponent<AudioSource>();
		// The body's trigger is 40 by 30; the fruit below gets its own 18 by 18 trigger, hung 20
		// units lower.
		Box(GoBird, 40, 30, true);
		DtH_Flybird Bird = GoBird.AddComponent<DtH_Flybird>();
		Bird.GoPoof = GoPoof;
		Bird.AcFlybirds = new AudioClip("Flybirds");
		Bird.AcBat = new AudioClip("Bat");
		Sprite("wingsBack", GoBird, 0, 0, 1, "sWings").tag = "FlybirdWing";
		// The fruit starts on the sprite sNothing.
		GameObject GoFruit = Sprite("Fruit", GoBird, 0, -20, 0, "sNothing");
		GoFruit.AddComponent<AudioSource>();
		Box(GoFruit, 18, 18, true);
		DtH_Powerup Powerup = GoFruit.AddComponent<DtH_Powerup>();
		Powerup.GoPoof = GoPoof;
		Powerup.GoFeather = GoFeather;
		Powerup.AcNomNom = new AudioClip("NomNom");
		GameObject GoIce = Go("particleIce", GoBird, 0, 0, 0);
		GoIce.tag = "particleIce";
		GoIce.AddComponent<ParticleSystem>();
		return GoBird;
	}

	static void Game() {
		// Feather and Poof are built first because both Flybird calls below need them as
		// arguments.
		GameObject GoFeather = Prefab<DtH_Feather>("Feather").gameObject;
		GameObject GoPoof = Prefab<DtH_PoofCloud>("Poof").gameObject;
		// This bird is registered as the template named Flybird, so it and its wings, fruit and
		// ice leave the scene.
		Resources.Add(Flybird(GoPoof, GoFeather));
		Prefab<DtH_SecondWind>("SecondWind");
		// Only these four power-ups get an fInitPowerupDuration here: 5, 5, 3 and 1; the others
		// keep whatever their scripts hold.
		Prefab<DtH_pHappyUp>("pHappyUp").fInitPowerupDuration = 5;
		Prefab<DtH_pSlowDown>("pSlowDown");
		Prefab<DtH_pMoreBirds>("pMoreBirds").fInitPowerupDuration = 5;
		Prefab<DtH_pFrozenBirds>("pFrozenBirds").fInitPowerupDuration = 3;
		Prefab<DtH_pSwitchTime>("pSwitchTime");
		Prefab<DtH_pClose>("pClose").fInitPowerupDuration = 1;
		DtH_Combo Combo = Prefab<DtH_Combo>("pCombo");
		// The combo template also carries a 40-point GUIText and three colours running from yellow
		// through orange to red.
		Combo.gameObject.AddComponent<GUIText>().fontSize = 40;
		Combo.C1 = new Color[] { new Color(1, 1, 0), new Color(1, 0.5f, 0), new Color(1, 0, 0) };

		// The day-night plane starts 2200 above centre at z = 20, farther back than any other
		// object in this scene.
		GameObject GoBackPlane = Sprite("DNBackPlane", null, 0, 2200, 20, "sDayNight");
		GoBackPlane.AddComponent<DtH_DayNight>().bDay = true;
		DtH_Sky Sky = Sprite("SkyBottom_b1", null, 0, -200, 15, "sSky").AddComponent<DtH_Sky>();
		Sky.CDay = new Color(0.5f, 0.8f, 1f);
		Sky.CNight = new Color(0.1f, 0.1f, 0.3f);
		Sky.CBloodMoon = new Color(0.6f, 0.1f, 0.1f);
		Sky.state = DtH_Sky.flyDirection.FlyLeft;
		GameObject GoSun = Sprite("Sun", null, 300, -170, 14, "sSun");
		GoSun.AddComponent<DtH_SunCircle>();
		Sprite("SunRays", GoSun, 0, 0, 1, "sSunRays").AddComponent<DtH_SunRays>();
		// The moon's script is wired to the day-night plane built above.
		Sprite("Moon", null, -300, 50, 14, "sMoon").AddComponent<DtH_MoonCircle>().GoBackPlane = GoBackPlane;
		Go("Stars", null, 0, 0, 16).AddComponent<Renderer>().gameObject.AddComponent<DtH_Stars>();

		// Each spawner sits 40 beyond a screen edge, x = -552 and 552 with a 1024-wide screen, and
		// has a solid, non-trigger box 40 wide and 4000 tall; only the right one gets a script.
		GameObject GoSpawnerLeft = Go("SpawnerLeft", null, -Screen.width * 0.5f - 40, 0, 0);
		GoSpawnerLeft.tag = "SpawnerLeft";
		Box(GoSpawnerLeft, 40, 4000, false);
		GameObject GoSpawnerRight = Go("SpawnerRight", null, Screen.width * 0.5f + 40, 0, 0);
		GoSpawnerRight.tag = "SpawnerRight";
		Box(GoSpawnerRight, 40, 4000, false);
		GoSpawnerRight.AddComponent<DtH_SpawnerRight>();

		// A GUIText's position is a fraction of the screen, so (0.5, 0.9) is centred and near the
		// top.
		GameObject GoPoints = Go("_Points", null, 0.5f, 0.9f, 0);
		GoPoints.AddComponent<GUIText>().fontSize = 50;
		GoPoints.AddComponent<DtH_GameUI>().iCheat = 1;
		Go("GameUI", null, 0, 0, 0).AddComponent<DtH_TimeScale>().fInitTimeScale = 1;

		// The pivot carries tag, sound, collider and script, while its children carry the body and
		// eye sprites.
		GameObject GoHenry = Go("HenryPivot", null, 0, 0, 0);
		GoHenry.tag = "Henry";
		GoHenry.AddComponent<AudioSource>();
		Box(GoHenry, 64, 64, true);
		// Henry's 64 by 64 trigger starts disabled.
		GoHenry.collider.enabled = false;
		DtH_Henry Henry = GoHenry.AddComponent<DtH_Henry>();
		Henry.fAngryLimit = 2;
		Henry.fHenryGrowLimit = 3;
		Henry.fHenryMoveValue = 120;
		Henry.CNormal = Color.white;
		Henry.CAngry = new Color(1, 0, 0);
		Henry.CHappy = new Color(1, 0.6f, 0.8f);
		Henry.AcGettingClose = new AudioClip("GettingClose");
		Sprite("Henry", GoHenry, 0, 0, 0, "sHenry");
		Sprite("Eyes", GoHenry, 0, 15, -1, "sEyes").AddComponent<DtH_HenryEyes>();

		// The game-over canvas holds two panels: CanvasScore, with the fruit counts, both scores
		// and two buttons, and CanvasRecord, with the record text.
		GameObject GoOver = Go("GameOverCanvas", null, 0, 0, 0);
		GameObject GoScore = Go("CanvasScore", GoOver, 0, 0, 0);
		GameObject GoRecord = Go("CanvasRecord", GoOver, 0, 0, 0);
		Label("RecordText", GoRecord, "NEW RECORD!");
		GameObject GoFinger = Go("MainFinger", null, 0, -300, 0);
		GoFinger.tag = "MainFinger";
		Box(GoFinger, 16, 16, true);
		// The brain sits on MainFinger, 300 below centre with a 16 by 16 trigger, and is wired to
		// Henry, the points object, the game-over canvas, both panels and every score label.
		DtH_Mainbrain Brain = GoFinger.AddComponent<DtH_Mainbrain>();
		Brain.GoHenry = GoHenry;
		Brain.GoUI = GoPoints;
		Brain.GoInsti = GoOver;
		Brain.GoCanvasScore = GoScore;
		Brain.GoCanvasRecord = GoRecord;
		Brain.GoStrawberry = Label("Strawberry", GoScore, "0").gameObject;
		Brain.GoGrape = Label("Grape", GoScore, "0").gameObject;
		Brain.GoBanana = Label("Banana", GoScore, "0").gameObject;
		Brain.GoCherry = Label("Cherry", GoScore, "0").gameObject;
		Brain.GoMelon = Label("Melon", GoScore, "0").gameObject;
		Brain.GoCurrentScore = Label("CurrentScore", GoScore, "0").gameObject;
		Brain.GoBestScore = Label("BestScore", GoScore, "0").gameObject;
		Text Again = Label("PlayAgain", GoScore, "PLAY AGAIN");
		Button BtAgain = Again.gameObject.AddComponent<Button>();
		// The two buttons are each 180 by 60 at y = 100, at x 312 and 532, which leaves a 40-pixel
		// gap between them.
		BtAgain.rect = new Rect(312, 100, 180, 60);
		// The lambdas capture Brain, so a click calls sceneToLoad on the brain built here, with 3
		// for DtH_Game and 1 for DtH_MenuUI in sScenes.
		BtAgain.onClick.AddListener(() => Brain.sceneToLoad(3));
		Text Menu = Label("Menu", GoScore, "MENU");
		Button BtMenu = Menu.gameObject.AddComponent<Button>();
		BtMenu.rect = new Rect(532, 100, 180, 60);
		BtMenu.onClick.AddListener(() => Brain.sceneToLoad(1));
		// This assignment has to wait until here because MainFinger is created after Henry's other
		// fields are set.
		Henry.GoMainFinger = GoFinger;

		// The bonus square is set inactive once its boxes and fruit slots are attached, and
		// DtH_Hold is given a reference to it.
		GameObject GoSquare = Sprite("BonusSquare", null, -400, 300, 0, "sStrawberry");
		DtH_BonusFruit BonusFruit = GoSquare.AddComponent<DtH_BonusFruit>();
		BonusFruit.fTimeStep = 0.1f;
		BonusFruit.GoParentBox = Sprite("SquareBox", GoSquare, 0, 0, 1, "sBox");
		BonusFruit.GoBoxLeft = Sprite("BoxLeft", GoSquare, -50, 0, 1, "sBox");
		// Each side fruit is a child of its box at local z = -1, placing it in front of that box.
		BonusFruit.GoFruitLeft = Sprite("FruitLeft", BonusFruit.GoBoxLeft, 0, 0, -1, "sNothing");
		BonusFruit.GoBoxRight = Sprite("BoxRight", GoSquare, 50, 0, 1, "sBox");
		BonusFruit.GoFruitRight = Sprite("FruitRight", BonusFruit.GoBoxRight, 0, 0, -1, "sNothing");
		GoSquare.SetActive(false);
		GameObject GoCanvasHold = Go("CanvasHold", null, 0, 0, 0);
		Label("HoldText", GoCanvasHold, "HOLD TO START");
		DtH_Hold Hold = Go("Hold", null, 0, 0, 0).AddComponent<DtH_Hold>();
		Hold.T2Finger = T2("T2Finger", 128, 128);
		Hold.GoBonusSquare = GoSquare;
		Hold.GoCanvasHold = GoCanvasHold;

		// The bonus box mirrors the bonus square, at (400, 300) against (-400, 300), with three
		// slots 50 apart.
		GameObject GoBonusBox = Sprite("BonusBox", null, 400, 300, 0, "sBonusBox");
		DtH_BonusBox BonusBox = GoBonusBox.AddComponent<DtH_BonusBox>();
		BonusBox.GoFruitMain = Sprite("SlotMain", GoBonusBox, 0, 0, -1, "sNothing");
		BonusBox.GoFruitLeft = Sprite("SlotLeft", GoBonusBox, -50, 0, -1, "sNothing");
		BonusBox.GoFruitRight = Sprite("SlotRight", GoBonusBox, 50, 0, -1, "sNothing");

		// A second bird stays in the scene, placed by world position at the left screen edge, x =
		// -512 on a 1024-wide screen, and 100 up.
		Flybird(GoPoof, GoFeather).transform.position = new Vector3(-Screen.width * 0.5f, 100, 0);
		Go("Debug", null, 0, 0, 0).AddComponent<DtH_Debug>();
		Go("Ads", null, 0, 0, 0).AddComponent<DtH_Ads>();
	}
}
