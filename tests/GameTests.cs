// The game scene, its birds, fruit, bonus box, power-ups, sky, debug readout, ad and lines.
using UnityEngine;
using Xunit;

public class GameTests
{
	static DtH_Henry Henry => Play.Get<DtH_Henry>("HenryPivot");
	static DtH_Flybird Bird => Play.Get<DtH_Flybird>("Flybird");
	static DtH_BonusBox Box => Play.Get<DtH_BonusBox>("BonusBox");
	static DtH_DayNight Sky => Play.Get<DtH_DayNight>("DNBackPlane");

	[Fact]
	public void FirstPressStartsTimeAndShowsBonusSquareAndScoreAndSpacePauses()
	{
		Player.Boot(DtH_Scenes.sScenes, DtH_Scenes.Build, null, false);
		Player.Open(3);
		Henry.transform.position = new Vector3(100, 50, 0);
		Play.Do("wait 0.5");
		Assert.Equal(new Vector3(100, 50, 0), Henry.transform.position);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Play.Shows("gui texture \"\" [T2Finger]"));
		Assert.Null(GameObject.Find("BonusSquare"));
		Assert.False(GameObject.Find("_Points").guiText.enabled);
		Play.Do("move 900 700", "down", "wait 0.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(GameObject.Find("BonusSquare"));
		Assert.True(GameObject.Find("_Points").guiText.enabled);
		Assert.False(Play.Shows("gui texture \"\" [T2Finger]"));
		Play.Do("key space");
		Assert.Equal(0f, Time.timeScale);
		Play.Do("key space");
		Assert.Equal(1f, Time.timeScale);
		Play.Do("key escape");
		Assert.Equal(1, Play.Printed("quit"));
	}

	[Fact]
	public void FingerFollowsThePointerWhileHeldAndHenryChasesSlowerWhenBigger()
	{
		Play.Hold();
		Play.Do("wait 1");
		Assert.Equal(new Vector3(388, 316, 0), GameObject.Find("MainFinger").transform.position);
		Vector3 v3Henry = Henry.transform.position;
		Assert.True(v3Henry.x > 50 && v3Henry.y > 50);
		Assert.True(Henry.transform.localScale.x > 1.05f);
		Assert.InRange(Henry.fHenryMoveSpeed * Henry.transform.localScale.x, 143f, 145f);
		Play.Do("up", "move 100 100", "wait 0.1");
		Assert.Equal(new Vector3(388, 316, 0), GameObject.Find("MainFinger").transform.position);
	}

	[Fact]
	public void TouchingTheFingerEndsTheRoundWithWarningAndLoseMusic()
	{
		Play.ToGame("Music Volume", 100f);
		Play.Do("move 520 384", "down", "wait 2");
		Assert.True(Play.Get<DtH_Mainbrain>("MainFinger").bGameOver);
		Assert.Equal(DtH_Henry.HenryState.GAMEOVER, Henry.state);
		Assert.Equal(1, Play.Printed("sound CreepyLose"));
		Assert.Equal(1, Play.Printed("sound GettingClose"));
	}

	[Fact]
	public void ReleasingMakesHenryGrowAngryUntilTheGrowLimitEndsTheRound()
	{
		Play.Hold();
		Play.Do("up", "wait 0.05");
		Assert.Equal(DtH_Henry.HenryState.GROW, Henry.state);
		Play.Do("wait 0.5");
		Assert.True(Henry.transform.localScale.x > 3);
		Assert.True(Play.Get<RagePixelSprite>("Henry").CTint.g < 0.5f);
		Assert.True(Play.Get<DtH_Mainbrain>("MainFinger").bGameOver);
	}

	[Fact]
	public void GameOverStopsBirdsShowsTheScoreAndStoresANewBest()
	{
		Play.Hold("iHighscore", 100, "GRAPE", 7);
		GameObject.Find("_Points").guiText.text = "150";
		Play.Do("up", "wait 0.5");
		Assert.Equal(DtH_Flybird.WalkingState.Standing, Bird.state);
		Assert.Equal("150", Play.Get<UnityEngine.UI.Text>("CurrentScore").text);
		Assert.Equal("150", Play.Get<UnityEngine.UI.Text>("BestScore").text);
		Assert.Equal("7", Play.Get<UnityEngine.UI.Text>("Grape").text);
		Assert.NotNull(GameObject.Find("CanvasRecord"));
		Assert.Equal(150, PlayerPrefs.GetInt("iHighscore"));
		Play.Do("click 400 130");
		Assert.Equal(3, Player.iLevel);
		Assert.False(Play.Get<DtH_Mainbrain>("MainFinger").bGameOver);
	}

	[Fact]
	public void NoRecordWithoutANewBestAndTheMenuButtonReturns()
	{
		Play.Hold("iHighscore", 500);
		GameObject.Find("_Points").guiText.text = "150";
		Play.Do("up", "wait 0.5");
		Assert.Null(GameObject.Find("CanvasRecord"));
		Assert.Equal("500", Play.Get<UnityEngine.UI.Text>("BestScore").text);
		Assert.Equal(500, PlayerPrefs.GetInt("iHighscore"));
		Play.Do("click 620 130");
		Assert.Equal(1, Player.iLevel);
	}

	[Fact]
	public void BirdFliesASinePathTurnsAtASpawnerShowingAgainAndClones()
	{
		Play.Hold();
		Play.Calm();
		Bird.iBirdSpawnChance = 100;
		Play.Do("wait 0.5");
		Play.Eat(0);
		Assert.False(Bird.renderer.enabled);
		DtH_Flybird.WalkingState State = Bird.state;
		float fY = Bird.transform.position.y;
		for (int i = 0; i < 1500 && Bird.state == State; i++) Player.Frame();
		Assert.NotEqual(State, Bird.state);
		Assert.True(System.Math.Abs(Bird.transform.position.x) > 500);
		Assert.NotEqual(fY, Bird.transform.position.y);
		Assert.True(Bird.renderer.enabled);
		Assert.True(Play.Count("Flybird") >= 2);
		Assert.Equal(0, Play.Printed("error"));
	}

	[Fact]
	public void BirdsCloneUpToTheLimitThenCullBackPastIt()
	{
		Play.Hold();
		Play.Calm();
		foreach (DtH_Flybird Flyer in new[] { Bird, ((GameObject)Resources.Load("Flybird", typeof(GameObject))).GetComponent<DtH_Flybird>() })
		{
			Flyer.iBirdSpawnChance = 100;
			Flyer.iBirdLimit = 10;
		}
		int iMost = 0, iLeast = 99;
		bool bCulling = false;
		for (int i = 0; i < 2400; i++)
		{
			Player.Frame();
			GameObject[] GoBirds = GameObject.FindGameObjectsWithTag("Flybird");
			iMost = System.Math.Max(iMost, GoBirds.Length);
			bCulling |= System.Array.Exists(GoBirds, g => g.GetComponent<DtH_Flybird>().bBirdemic);
			if (bCulling) iLeast = System.Math.Min(iLeast, GoBirds.Length);
		}
		Assert.InRange(iMost, 8, 10);
		Assert.True(bCulling);
		Assert.InRange(iLeast, 1, 2);
		Assert.Equal(0, Play.Printed("error"));
	}

	[Fact]
	public void EatingAFruitScoresCountsSpawnsFeathersAndHidesTheBird()
	{
		Play.Hold();
		Play.Eat(1);
		Assert.Equal("50", GameObject.Find("_Points").guiText.text);
		Assert.Equal(1, PlayerPrefs.GetInt("GRAPE"));
		Assert.Equal(5, Play.Count("Feather"));
		Assert.Equal(1, Play.Count("Poof"));
		Assert.False(Bird.renderer.enabled);
		Assert.Equal(1, Play.Printed("sound NomNom"));
		Assert.True(Henry.bHasNommed);
		Play.Do("wait 0.05");
		Assert.NotEqual(50, GameObject.Find("_Points").guiText.fontSize);
		Play.Do("wait 0.8");
		Play.Eat(1);
		Play.Do("wait 0.15");
		Assert.NotEqual(50, GameObject.Find("_Points").guiText.fontSize);
		Play.Do("wait 1");
		Assert.Equal(50, GameObject.Find("_Points").guiText.fontSize);
		for (int i = 0; i < 30; i++) Object.Instantiate(Resources.Load("Flybird", typeof(GameObject)), Vector3.zero, Quaternion.identity);
		Player.Frame();
		Assert.Contains(GameObject.FindGameObjectsWithTag("Flybird"), g => g.GetComponentInChildren<DtH_Powerup>().state == DtH_Powerup.Powerup.MELON);
	}

	[Fact]
	public void ComboMultipliesTheScoreAndSecondWindFollowsTheGrowTimer()
	{
		Play.Hold();
		Box.iCombo = 2;
		Play.Eat(0);
		Assert.Equal("75", GameObject.Find("_Points").guiText.text);
		Henry.fGrowTimer = 0.05f;
		Play.Do("wait 0.2");
		Assert.Equal(1, Play.Count("SecondWind"));
	}

	[Fact]
	public void ThreeEqualFruitsRaiseTheComboRewardFruitAndSpawnThePowerupAndBanner()
	{
		Play.Hold();
		Play.Feed(2, 2, 2);
		Assert.Equal(1, Box.iCombo);
		Assert.Equal(3, Play.Get<DtH_GameUI>("_Points").iBanana);
		Assert.Equal(1, Play.Count("pMoreBirds"));
		Assert.Equal(1, Play.Count("pCombo"));
		Assert.Equal("sWin", Play.Get<RagePixelSprite>("SlotRight").sSprite);
		Play.Do("wait 2.1");
		Assert.Null(GameObject.Find("SlotMain"));
		Play.Feed(2, 2, 2);
		Assert.Equal(2, Box.iCombo);
		Assert.Equal(9, Play.Get<DtH_GameUI>("_Points").iBanana);
	}

	[Fact]
	public void DifferentFruitsResetTheComboAndAPairClosesTheBoxAndShrinksHenry()
	{
		Play.Hold();
		Box.iCombo = 3;
		Play.Feed(0, 1, 2);
		Assert.Equal(0, Box.iCombo);
		Assert.Equal("sCross", Play.Get<RagePixelSprite>("SlotMain").sSprite);
		Play.Do("wait 2.1");
		Henry.transform.localScale = new Vector3(2.5f, 2.5f, 1);
		Play.Feed(4, 4, 1);
		Assert.Equal(1, Play.Count("pClose"));
		Assert.Equal("sClose", Play.Get<RagePixelSprite>("SlotMain").sSprite);
		Play.Do("wait 1");
		Assert.True(Henry.transform.localScale.x < 1.2f);
		Assert.Equal(0, Box.iCombo);
	}

	[Fact]
	public void HappyUpKeepsTheFingerSafeWithAFasterHenryAndSlowDownHalvesHisSpeed()
	{
		Play.Hold();
		Play.Feed(0, 0, 0);
		Play.Do("wait 0.1");
		Assert.True(Henry.bIsHappy);
		Assert.Equal(1.2f, Henry.fHenryHappySpeed);
		Assert.False(GameObject.Find("MainFinger").collider.enabled);
		Play.Calm();
		Play.Do("wait 6");
		Assert.False(Henry.bIsHappy);
		Assert.Equal(1f, Henry.fHenryHappySpeed);
		Assert.True(GameObject.Find("MainFinger").collider.enabled);
		Henry.fHenryMoveValue = 120;
		Play.Feed(1, 1, 1);
		Play.Do("wait 0.1");
		Assert.Equal(60f, Henry.fHenryMoveValue);
	}

	[Fact]
	public void MoreBirdsRaisesTheSpawnChanceThenSendsTheBirdsBackToTheCount()
	{
		Play.Hold();
		Play.Calm();
		Play.Feed(2, 2, 2);
		Play.Do("wait 0.1");
		Assert.Equal(100, Bird.iBirdSpawnChance);
		Assert.Equal(1, Bird.iTempBirdCount);
		Play.Do("wait 6");
		Assert.Equal(10, Bird.iBirdSpawnChance);
		Assert.True(Bird.bEndPowerMoreBirds);
		Assert.Equal(0, Play.Count("pMoreBirds"));

		Play.Hold();
		Play.Calm();
		Object Flybird = Resources.Load("Flybird", typeof(GameObject));
		Object.Instantiate(Flybird, new Vector3(-300, -300, 0), Quaternion.identity);
		Play.Feed(2, 2, 2);
		Play.Do("wait 0.1");
		((GameObject)Object.Instantiate(Flybird, new Vector3(-300, -300, 0), Quaternion.identity)).GetComponent<DtH_Flybird>().iBirdSpawnChance = 0;
		Play.Do("wait 6");
		for (int i = 0; i < 3000 && Play.Count("Flybird") > 2; i++) Player.Frame();
		Assert.Equal(2, Play.Count("Flybird"));
		Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Flybird"), g => g.GetComponent<DtH_Flybird>().bEndPowerMoreBirds);
	}

	[Fact]
	public void FrozenBirdsStandTintedThenResume()
	{
		Play.Hold();
		Play.Calm();
		Play.Feed(3, 3, 3);
		Play.Do("wait 0.1");
		Assert.Equal(DtH_Flybird.WalkingState.Standing, Bird.state);
		Assert.Equal(new Color(0, 1, 1), Bird.GetComponent<RagePixelSprite>().CTint);
		Assert.Equal(new Color(0, 1, 1), Play.Get<RagePixelSprite>("wingsBack").CTint);
		Play.Do("wait 4");
		Assert.NotEqual(DtH_Flybird.WalkingState.Standing, Bird.state);
		Assert.Equal(Color.white, Bird.GetComponent<RagePixelSprite>().CTint);
	}

	[Fact]
	public void FrozenBirdsBesideTwoMoreBirdsFreezeAndASecondOneRefreshesTheFirst()
	{
		Play.Hold();
		Play.Calm();
		Play.Feed(2, 2, 2);
		Play.Do("wait 2.1");
		Play.Feed(2, 2, 2);
		Assert.Equal(2, Play.Count("pMoreBirds"));
		Object Frozen = Resources.Load("pFrozenBirds", typeof(GameObject));
		GameObject GoFirst = (GameObject)Object.Instantiate(Frozen, new Vector3(0, 0, 1), Quaternion.identity);
		Play.Do("wait 1");
		Assert.Equal(DtH_Flybird.WalkingState.Standing, Bird.state);
		GameObject GoSecond = (GameObject)Object.Instantiate(Frozen, new Vector3(0, 0, 1), Quaternion.identity);
		Player.Frame();
		Assert.True(GoFirst.GetComponent<DtH_pFrozenBirds>().fPowerupDuration > 2.9f);
		Assert.Null(GoSecond.GetComponent<DtH_pFrozenBirds>());
		Assert.NotNull(GoSecond.GetComponent<DtH_BlankPowerup>());
		Play.Do("wait 1");
		Object.Instantiate(Frozen, new Vector3(0, 0, 1), Quaternion.identity);
		Player.Frame();
		Assert.True(GoFirst.GetComponent<DtH_pFrozenBirds>().fPowerupDuration > 2.9f);
		Assert.Equal(0, Play.Printed("error"));
	}

	[Fact]
	public void ASecondHappyUpBecomesABlankAndRefreshesTheFirst()
	{
		Play.Hold();
		Play.Calm();
		Play.Feed(0, 0, 0);
		Play.Do("wait 2.1");
		GameObject GoFirst = GameObject.FindGameObjectWithTag("pHappyUp");
		Play.Feed(0, 0, 0);
		Assert.Equal(5f, GoFirst.GetComponent<DtH_pHappyUp>().fPowerupDuration, 1);
		Assert.Single(GameObject.FindGameObjectsWithTag("pHappyUp"), g => g.GetComponent<DtH_BlankPowerup>());
	}

	[Fact]
	public void SwitchTimeRunsTheSkyThreeTimesFasterUntilDayTurnsToNight()
	{
		Play.Hold();
		Play.Calm();
		Play.Feed(4, 4, 4);
		Play.Do("wait 0.1");
		Assert.Equal(3f, Sky.fTimeScale);
		for (int i = 0; i < 1200 && !Sky.bNight; i++) Player.Frame();
		Assert.True(Sky.bNight);
		Play.Do("wait 0.1");
		Assert.Equal(1f, Sky.fTimeScale);
	}

	[Fact]
	public void BonusSquareLocksATargetAndMatchingFruitsFillItsBoxes()
	{
		Play.Hold();
		Play.Do("wait 1");
		Assert.Equal("SELECT", Play.Get<RagePixelSprite>("SquareBox").sAnimation);
		int iTarget = Play.Get<DtH_BonusFruit>("BonusSquare").iBonusFruit;
		string sFruit = new[] { "sStrawberry", "sGrape", "sBanana", "sCherry", "sMelon" }[iTarget];
		Play.Eat(iTarget);
		Assert.Equal(sFruit, Play.Get<RagePixelSprite>("FruitLeft").sSprite);
		Assert.Null(GameObject.Find("BoxRight"));
		Play.Eat(iTarget);
		Assert.Equal(sFruit, Play.Get<RagePixelSprite>("FruitRight").sSprite);
		Play.Eat((iTarget + 1) % 5);
		Assert.Null(GameObject.Find("BoxLeft"));
		Play.Do("wait 0.05");
		Assert.Equal("SEARCH", Play.Get<RagePixelSprite>("SquareBox").sAnimation);
	}

	[Fact]
	public void DayTurnsToNightWithStarsMoonSkyAndBats()
	{
		Play.Hold();
		Play.Calm();
		Assert.True(Sky.bDay);
		Color CDay = Play.Get<DtH_Sky>("SkyBottom_b1").CCurrentColor;
		Play.Do("wait 11");
		Assert.True(Sky.bNight);
		Assert.False(Sky.bDay);
		Assert.Equal(DtH_DayNight.DayNight.NIGHT, Sky.DayState);
		Assert.Equal("Night", PlayerPrefs.GetString("DayNight"));
		Assert.True(GameObject.Find("Stars").renderer.material.color.a > 0);
		Assert.True(Play.Get<DtH_Sky>("SkyBottom_b1").CCurrentColor.b < CDay.b);
		Assert.Equal(50f, GameObject.Find("Moon").transform.position.y);
		Assert.Equal("BATFLY", Bird.GetComponent<RagePixelSprite>().sAnimation);
		Assert.Equal(1.25f, Bird.fSpeedModifier);
	}

	[Fact]
	public void NightFlipsBackToDayAtItsPeakAndABloodMoonTintsTheNight()
	{
		Play.Hold();
		Play.Calm();
		Play.Do("wait 11");
		Sky.bBloodMoon = true;
		Play.Do("wait 0.1");
		DtH_Sky SkyColour = Play.Get<DtH_Sky>("SkyBottom_b1");
		Assert.Equal(Color.Lerp(SkyColour.CBloodMoon, SkyColour.CDay, Sky.transform.position.y / 2200f), SkyColour.CCurrentColor);
		Assert.Equal("BLOODMOON", Play.Get<RagePixelSprite>("Moon").sAnimation);
		for (int i = 0; i < 1800 && !Sky.bDay; i++) Player.Frame();
		Assert.Equal("MaxNight", PlayerPrefs.GetString("InitState"));
		Assert.True(Sky.bDay);
		Assert.Equal("Day", PlayerPrefs.GetString("DayNight"));
	}

	[Fact]
	public void DebugReadoutTogglesWithDAndRightClick()
	{
		Play.Open(3);
		Play.Do("wait 0.1");
		Assert.False(Play.Shows("gui button \"STATE: STANDING\""));
		Play.Do("key d");
		Assert.True(Play.Shows("gui button \"STATE: STANDING\""));
		Assert.True(Play.Shows("gui button \"BirdLimit: 50\""));
		Play.Do("key d");
		Assert.False(Play.Shows("gui button \"STATE"));
		Play.Do("down 1", "up 1");
		Assert.True(Play.Shows("gui button \"STATE: STANDING\""));
	}

	[Fact]
	public void OneAdIsShownOnceTheServiceIsReady()
	{
		Play.Open(3);
		Play.Do("wait 1");
		Assert.Equal(1, Play.Printed("ad shown"));
	}

	class LineDrawer : MonoBehaviour
	{
		void OnGUI()
		{
			DtH_DrawLine.DrawLine(new Vector2(100, 100), new Vector2(200, 100), new Color(1, 0, 0), 3);
			DtH_DrawLine.DrawLine(new Vector2(0, 0), new Vector2(0, 50));
			GUI.DrawTexture(new Rect(10, 20, 30, 40), DtH_DrawLine.lineTex);
		}
	}

	[Fact]
	public void DrawLineStretchesAndTurnsItsTextureThroughTheGuiMatrixAndRestoresIt()
	{
		Play.Open(5);
		new GameObject("Line").AddComponent<LineDrawer>();
		Play.Do("wait 0.05");
		Assert.True(Play.Shows("gui texture \"\" [] (100, 99, 100, 3)"));
		Rect rDown = Play.Gui("texture \"\" []", 1);
		Assert.Equal(0, rDown.x, 3);
		Assert.Equal(0, rDown.y, 3);
		Assert.Equal(-1, rDown.width, 3);
		Assert.Equal(50, rDown.height, 3);
		Assert.True(Play.Shows("gui texture \"\" [] (10, 20, 30, 40)"));
	}
}
