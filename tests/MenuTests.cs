// The intro, profile, menu, options, upgrades, credits and profile, music.
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Intro timeline: two seconds in, the presents sound has played once and the intro image is
	/// drawn, and seven seconds in, the menu (scene 1) is loaded.
	/// </summary>
	[Fact]
	public void IntroSlidesInThenSoundAndImageThenMenu()
	{
		Play.Open(0, "Player", "Bob");
		Play.Do("wait 2");
		Assert.Equal(1, Play.Printed("sound IntroPresents"));
		Assert.True(Play.Shows("gui texture \"\" [T2Intro]"));
		Play.Do("wait 5");
		Assert.Equal(1, Player.iLevel);
	}

	[Fact]
	public void IntroSkipsOnEscapeOrClick()
	{
		Play.Open(0, "Player", "Bob");
		// Half a second into the intro, an Escape press is enough to jump straight to the menu.
		Play.Do("wait 0.5", "key escape");
		Assert.Equal(1, Player.iLevel);
		// The intro is opened again through Play.Open, which boots afresh, so the click case does
		// not inherit the key case's state.
		Play.Open(0, "Player", "Bob");
		Play.Do("wait 0.5", "click 10 10");
		Assert.Equal(1, Player.iLevel);
	}

	[Fact]
	public void ProfileCreationSavesACappedNameAndDefaultVolumes()
	{
		// Scene 6 opens with no prefs set, so no profile exists yet.
		Play.Open(6);
		Play.Do("wait 0.05");
		Assert.True(Play.Shows("gui textfield \"Enter Name Here\""));
		Play.Click("textfield");
		// The 24-character input is cut to its first 16 characters, which gives "Henrietta Longna"
		// below.
		Play.Do("type Henrietta Longname Smith");
		Play.Click("button \"Create Profile\"");
		Assert.Equal("Henrietta Longna", PlayerPrefs.GetString("Player"));
		// Both volumes get 100, the top of the 0 to 100 scale these prefs use.
		Assert.Equal(100f, PlayerPrefs.GetFloat("Sound Volume"));
		Assert.Equal(100f, PlayerPrefs.GetFloat("Music Volume"));
		Assert.Equal(1, Player.iLevel);
	}

	[Fact]
	public void CreateStaysLockedWhileTheNameIsEmpty()
	{
		// The preset sound volume of 40 must come through the refused attempts below unchanged.
		Play.Open(6, "Sound Volume", 40f);
		Play.Do("move " + Play.At(Play.Gui("button \"Create Profile\"")));
		Assert.True(Play.Shows("gui button \"Create Profile\" styleLocked"));
		Assert.True(Play.Shows("gui label \"ENTER A PLAYER NAME FIRST\""));
		Play.Click("button \"Create Profile\"");
		// Focusing the field without typing leaves the name empty, so the next press is refused as
		// well.
		Play.Click("textfield");
		Play.Click("button \"Create Profile\"");
		Assert.Equal(6, Player.iLevel);
		Assert.False(PlayerPrefs.HasKey("Player"));
		Assert.Equal(40f, PlayerPrefs.GetFloat("Sound Volume"));
	}

	[Fact]
	public void MenuWithoutProfileOpensProfileCreation()
	{
		// With no "Player" key set, the menu moves on to profile creation within 1.5 seconds.
		Play.Open(1);
		Play.Do("wait 1.5");
		Assert.Equal(6, Player.iLevel);
	}

	[Fact]
	public void MenuButtonsOpenTheirScenesAndLinks()
	{
		// Each pair is a button label and the scene index that the button must load.
		foreach ((string sButton, int iScene) in new[] { ("Start Game", 3), ("Options", 2), ("Credits", 5) })
		{
			Play.Open(1, "Player", "Bob");
			// Each menu test waits 1.2 seconds after opening the menu before it clicks anything.
			Play.Do("wait 1.2");
			Play.Click("button \"" + sButton + "\"");
			Assert.Equal(iScene, Player.iLevel);
		}
		Play.Open(1, "Player", "Bob");
		Play.Do("wait 1.2");
		Play.Click("button \"Upgrades\"");
		Play.Click("button \" Follow\"");
		Play.Click("button \"Blog\"");
		// Upgrades, Follow and Blog all leave the game in scene 1, and the two link buttons log
		// url lines instead of loading a scene.
		Assert.Equal(1, Player.iLevel);
		Assert.Contains("url https://twitter.com/example_user", Player.lPrinted);
		Assert.Contains("url http://blog.example/", Player.lPrinted);
		Assert.Equal(2, Play.Printed("sound MouseClick"));
		// Escape on the menu logs a single quit.
		Play.Do("key escape");
		Assert.Equal(1, Play.Printed("quit"));
	}

	[Fact]
	public void MenuHoverSoundPlaysOnceAndTheTooltipBarNamesTheButton()
	{
		Play.Open(1, "Player", "Bob", "Sound Volume", 50f);
		Play.Do("wait 1.2");
		Rect rOptions = Play.Gui("button \"Options\"");
		// The two moves stay inside the same button, at 20% and 80% of its width, so they count as
		// one hover.
		Play.Do("move " + Play.At(rOptions, 0.2f), "move " + Play.At(rOptions, 0.8f));
		// A Sound Volume of 50 on the 0 to 100 scale plays the hover sound at 0.5.
		Assert.Equal(1, Play.Printed("sound MouseOver 0.5"));
		Assert.True(Play.Shows("gui label \"CHANGE YOUR GAME OPTIONS\" styleTooltip"));
		Assert.Equal(576f, Play.Gui("texture \"\" [T2HenryBack]").height);
		// Leaving the button for the corner and coming back makes a new hover, which plays the
		// sound a second time.
		Play.Do("move 5 5", "move " + Play.At(rOptions));
		Assert.Equal(2, Play.Printed("sound MouseOver"));
	}

	/// <summary>
	/// Reaches the options screen the way a player does: skip the intro, wait on the menu, then
	/// press Options, with both volumes at 100.
	/// </summary>
	static void ToOptions()
	{
		Play.Open(0, "Player", "Bob", "Sound Volume", 100f, "Music Volume", 100f);
		Play.Do("wait 0.5", "key escape", "wait 1.2");
		Play.Click("button \"Options\"");
		Play.Do("wait 0.05");
		Assert.Equal(2, Player.iLevel);
	}

	[Fact]
	public void OptionsSlidersSetVolumesLiveAndSaveStoresSound()
	{
		ToOptions();
		// Slider 1 is music: a quarter of its width stores 25 in prefs at once and sets the music
		// box volume to 0.25.
		Play.Do("move " + Play.At(Play.Gui("slider", 1), 0.25f), "down", "up");
		Assert.Equal(25f, PlayerPrefs.GetFloat("Music Volume"));
		Assert.Equal(0.25f, GameObject.Find("MusicBox").audio.volume, 3);
		// Slider 0 is sound: 60% sets the options audio source to 0.6 at once, but the pref stays
		// 100 until Save.
		Play.Do("move " + Play.At(Play.Gui("slider", 0), 0.6f), "down", "up");
		Assert.Equal(0.6f, Play.Get<AudioSource>("DtH_gameObjectOptions").volume, 3);
		Assert.Equal(100f, PlayerPrefs.GetFloat("Sound Volume"));
		Play.Click("button \"Save\"");
		Assert.Equal(60f, PlayerPrefs.GetFloat("Sound Volume"));
		Assert.Equal(1, Player.iLevel);
	}

	[Fact]
	public void OptionsSaveIsLockedUntilAChangeAndBackDropsTheSoundChange()
	{
		ToOptions();
		Assert.True(Play.Shows("gui button \"Save\" styleLocked"));
		Play.Click("button \"Save\"");
		Assert.Equal(2, Player.iLevel);
		Play.Do("move " + Play.At(Play.Gui("slider", 0), 0.3f), "down", "up");
		Assert.True(Play.Shows("gui button \"Save\" styleMenu"));
		Play.Click("button \"Back\"");
		Assert.Equal(1, Player.iLevel);
		Assert.Equal(100f, PlayerPrefs.GetFloat("Sound Volume"));
	}

	[Fact]
	public void UpgradeDeductsThePriceAndRaisesLevelAndPrice()
	{
		// One upgrade costs 10 strawberries and 5 grapes (30 to 20 and 15 to 10), and the next
		// price is 1.5 times higher: 15 and 7.5.
		Play.Open(4, "STRAWBERRY", 30, "GRAPE", 15, "BANANA", 15);
		Assert.True(Play.Shows("gui label \"30\" [T2Strawberry]"));
		Play.Click("button \"+\"");
		Assert.True(Play.Shows("gui label \"20\" [T2Strawberry]"));
		Assert.True(Play.Shows("gui label \"10\" [T2Grape]"));
		Assert.True(Play.Shows("gui box \"SPEED LV 1\""));
		Assert.True(Play.Shows("gui box \"SPEED: -5%\""));
		Assert.True(Play.Shows("gui box \"15\" [T2Strawberry]"));
		Assert.True(Play.Shows("gui box \"7.5\" [T2Grape]"));
		Play.Click("button \"Save\"");
		Assert.Equal(1, Player.iLevel);
		// Player.Open without Play.Open skips the boot, so the saved prefs remain for the reloaded
		// screen.
		Player.Open(4);
		Player.Frame();
		Assert.True(Play.Shows("gui label \"20\" [T2Strawberry]"));
		Assert.True(Play.Shows("gui box \"SPEED LV 1\""));
		Assert.True(Play.Shows("gui box \"7.5\" [T2Grape]"));
	}

	[Fact]
	public void UpgradePriceGrowsEachLevelUntilMaxAndLocksWhenFruitIsShort()
	{
		Play.Open(4, "STRAWBERRY", 1000, "GRAPE", 1000, "BANANA", 1000);
		Play.Click("button \"+\"");
		Play.Click("button \"+\"");
		// The prices run 10, 15, 25, so three levels cost 50 and leave 950, and the fourth press
		// at max takes nothing.
		Assert.True(Play.Shows("gui box \"25\" [T2Strawberry]"));
		Play.Click("button \"+\"");
		Play.Click("button \"+\"");
		Assert.True(Play.Shows("gui box \"SPEED LV MAX\""));
		Assert.True(Play.Shows("gui label \"950\" [T2Strawberry]"));
		// Nine strawberries are one short of the first price of 10.
		Play.Open(4, "STRAWBERRY", 9, "GRAPE", 5, "BANANA", 5);
		Assert.True(Play.Shows("gui box \"MISSING FRUITS\""));
		Play.Click("button \"\" styleItemScoreUpgradeLocked");
		Assert.True(Play.Shows("gui box \"SPEED LV 0\""));
		Assert.True(Play.Shows("gui label \"9\" [T2Strawberry]"));
	}

	[Fact]
	public void CreditsShowTheImageAndDeleteProfileWipesPrefs()
	{
		Play.Open(5, "Player", "Bob", "iHighscore", 300);
		Play.Do("wait 0.1");
		Assert.True(Play.Shows("gui texture \"\" [T2Credits]"));
		Play.Click("button \"Back\"");
		Assert.Equal(1, Player.iLevel);
		Play.Open(5, "Player", "Bob", "iHighscore", 300);
		// Deleting the profile removes both the name and the highscore, then goes to profile
		// creation.
		Play.Click("button \"Delete Profile\"");
		Assert.False(PlayerPrefs.HasKey("Player"));
		Assert.False(PlayerPrefs.HasKey("iHighscore"));
		Assert.Equal(6, Player.iLevel);
	}

	[Fact]
	public void OneMusicBoxSurvivesLoadsAndPicksItsClipPerScene()
	{
		// A Music Volume of 40 plays every music clip at 0.4.
		Play.Open(0, "Music Volume", 40f);
		// Eight seconds pass the intro and the menu without a profile, ending in profile creation,
		// and menu music then blues music are logged.
		Play.Do("wait 8");
		Assert.Equal(6, Player.iLevel);
		Assert.Equal(new[] { "sound MenuMusic 0.4", "sound BluesMusic 0.4" }, Player.lPrinted.FindAll(l => l.Contains("Music")));
		Play.Click("textfield");
		Play.Do("type Bob");
		Play.Click("button \"Create Profile\"");
		Play.Do("wait 1.2");
		Play.Click("button \"Start Game\"");
		Assert.Equal(3, Player.iLevel);
		// Going back through the menu logs menu music again, then the game logs its own clip.
		Assert.Equal(new[] { "sound MenuMusic 0.4", "sound BluesMusic 0.4", "sound MenuMusic 0.4", "sound GameMusic 0.4" },
			Player.lPrinted.FindAll(l => l.Contains("Music")));
		// The music box found by name must be the same object as the static instance.
		Assert.Same(DtH_MusicBox.Instance, Play.Get<DtH_MusicBox>("MusicBox"));
	}
}
