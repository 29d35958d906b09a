// Test helper: starts a scene as the player does (fresh PlayerPrefs, fixed seed) and drives it by input.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	// Opens a scene with the given PlayerPrefs (key, value pairs) set before it wakes, and runs its first frame.
	public static void Open(int iScene, params object[] aPrefs)
	{
		Player.Boot(DtH_Scenes.sScenes, DtH_Scenes.Build, null, false);
		for (int i = 0; i < aPrefs.Length; i += 2)
		{
			string sKey = (string)aPrefs[i];
			if (aPrefs[i + 1] is int n) PlayerPrefs.SetInt(sKey, n);
			else if (aPrefs[i + 1] is float f) PlayerPrefs.SetFloat(sKey, f);
			else PlayerPrefs.SetString(sKey, (string)aPrefs[i + 1]);
		}
		Player.Open(iScene);
		Player.Frame();
	}

	public static void Do(params string[] aCommands)
	{
		foreach (string s in aCommands) Player.Command(s);
	}

	// From the intro, through the menu, into the game: the way the music box gets there.
	public static void ToGame(params object[] aPrefs)
	{
		Open(0, new object[] { "Player", "Bob" }.Concat(aPrefs).ToArray());
		Do("wait 0.5", "key escape", "wait 1.2");
		Click("button \"Start Game\"");
		Assert.Equal(3, Player.iLevel);
	}

	// The game with the mouse held at the top right, so time runs and Henry chases.
	public static void Hold(params object[] aPrefs)
	{
		Open(3, aPrefs);
		Do("move 900 700", "down", "wait 0.1");
	}

	// Henry stays where he is and keeps his size, so a long wait does not end the round.
	public static void Calm()
	{
		DtH_Henry Henry = Get<DtH_Henry>("HenryPivot");
		Henry.fHenryMoveValue = 0;
		Henry.v3HenryCatchStep = Vector3.zero;
	}

	public static List<string> Look()
	{
		int n = Player.lPrinted.Count;
		Player.Look();
		return Player.lPrinted.Skip(n).ToList();
	}

	public static bool Shows(string sStart) => Look().Any(l => l.StartsWith(sStart));

	// The screen rect (GUI coordinates) of the n-th recorded control whose line starts so.
	public static Rect Gui(string sStart, int n = 0)
	{
		string sLine = Look().Where(l => l.StartsWith("gui " + sStart)).ElementAt(n);
		float[] a = Regex.Match(sLine, @"\(([^()]*)\)$").Groups[1].Value.Split(", ").Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
		return new Rect(a[0], a[1], a[2], a[3]);
	}

	public static string At(Rect r, float fX = 0.5f) =>
		string.Format(CultureInfo.InvariantCulture, "{0} {1}", r.x + r.width * fX, Screen.height - r.y - r.height / 2);

	public static void Click(string sStart, int n = 0) => Do("click " + At(Gui(sStart, n)));

	public static T Get<T>(string sName) where T : Component => GameObject.Find(sName).GetComponent<T>();

	public static int Count(string sTag) => GameObject.FindGameObjectsWithTag(sTag).Length;

	public static int Printed(string sStart) => Player.lPrinted.Count(l => l.StartsWith(sStart));

	// Henry touches the first bird's fruit, made the fruit of index iFruit (0 strawberry ... 4 melon).
	public static void Eat(int iFruit)
	{
		DtH_Powerup Fruit = GameObject.Find("Flybird").GetComponentInChildren<DtH_Powerup>();
		Fruit.iPowerupTypes = iFruit + 1;
		Fruit.state = (DtH_Powerup.Powerup)(iFruit + 1);
		Transform tHenry = GameObject.Find("HenryPivot").transform;
		Vector3 v3Back = tHenry.position;
		tHenry.position = Fruit.transform.position;
		Player.Frame();
		tHenry.position = v3Back;
		Player.Frame();
	}

	// Hands fruits to the bonus box as an eaten fruit does, one a frame.
	public static void Feed(params int[] aFruits)
	{
		foreach (int i in aFruits)
		{
			Get<DtH_BonusBox>("BonusBox").iNommedFruit = i;
			Player.Frame();
		}
	}
}
