/*
 * Plays the example's scenes frame by frame through Program.Step and checks the printed GUI lines,
 * the shared statics, PlayerPrefs and the stub bodies. Start resets the save and the statics
 * before loading a scene, so each test begins as at launch. Play captures the console output of
 * its frames. Body looks up a live object's Rigidbody by name. Since all state is static, the
 * tests run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state (GlobalScript, Time, PlayerPrefs, the scene).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job played as a person plays it: the example's scenes, a frame for each typed line.</summary>
public class JobTests
{
	/// <summary>
	/// At camera height 20 and orthographic size 5, a pixel is 10/720 world units: screen y 144
	/// gives world z -8.69 + (144 - 360) / 72 = -11.69, the bat, and y 504 gives z -6.69, inside
	/// the drop zone.
	/// </summary>
	const string Swipe = "touch Began 640 144,touch Moved 640 504,touch Ended 640 504";

	/// <summary>A fresh game in the given scene: no save, the shared state as at launch.</summary>
	static void Start(int scene, int level = 1)
	{
		// Without clearing, a save from an earlier test would stop the first-run seeding.
		PlayerPrefs.DeleteAll();
		// A test that pauses leaves the time scale at 0, and the statics outlive each test.
		Time.timeScale = 1;
		Host.Quit = false;
		GlobalScript.LevelToLoad = level;
		GlobalScript.OptionsNumber = 0;
		GlobalScript.ThrowCount = 0;
		GlobalScript.TouchEnabled = true;
		Program.Start(scene);
	}

	/// <summary>Plays the lines (commas split them too), one frame each, and returns what was printed.</summary>
	static string Play(params string[] lines)
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		// Each comma-separated part is its own frame, so one string such as Swipe holds several
		// inputs.
		foreach (var line in lines.SelectMany(l => l.Split(','))) Program.Step(line);
		// Restored so the status lines of later Steps print normally again.
		Console.SetOut(console);
		return output.ToString();
	}

	static Rigidbody Body(string name)
	{
		return GameObject.Find(name).rigidbody;
	}

	/// <summary>On a menu page, Назад (clicked at back) and Escape each return to the main buttons.</summary>
	static string BackAndEscapeReturn(int page, string back)
	{
		// The page is set directly rather than reached by clicks; it is set again after the first
		// return because that return leaves it at 0.
		GlobalScript.OptionsNumber = page;
		var drawn = Play(back);
		Assert.Equal(0, GlobalScript.OptionsNumber);
		GlobalScript.OptionsNumber = page;
		Play("key Escape");
		Assert.Equal(0, GlobalScript.OptionsNumber);
		return drawn;
	}

	[Fact]
	public void MainMenuOpensTheGridAndTheRulesAndQuits()
	{
		Start(0);
		// Screen centre in GUI pixels lands on Играть, which opens page 1.
		var menu = Play("click 640 360");
		foreach (var drawn in new[] { "DrawTexture BackGr", "DrawTexture Logo", "DrawTexture picture1", "Button \"Играть\"", "Button \"Правила\"", "Button \"Выход\"" })
			Assert.Contains("GUI." + drawn, menu);
		Assert.Equal(1, GlobalScript.OptionsNumber);
		GlobalScript.OptionsNumber = 0;
		Play("click 640 456");
		Assert.Equal(2, GlobalScript.OptionsNumber);
		GlobalScript.OptionsNumber = 0;
		Play("click 640 552");
		Assert.True(Host.Quit);
	}

	[Fact]
	public void FirstRunSeedsLevelOneUnlockedAndTheRestLockedButKeepsASave()
	{
		Start(0);
		Play("");
		Assert.Equal(-1, PlayerPrefs.GetInt("StarsCountLevel1"));
		for (int level = 2; level <= 15; level++)
			Assert.Equal(-2, PlayerPrefs.GetInt("StarsCountLevel" + level));
		// The second launch has a level 1 save, so seeding is skipped and level 2 gets no key.
		Start(0);
		PlayerPrefs.SetInt("StarsCountLevel1", 3);
		Play("");
		Assert.Equal(3, PlayerPrefs.GetInt("StarsCountLevel1"));
		Assert.False(PlayerPrefs.HasKey("StarsCountLevel2"));
	}

	[Fact]
	public void LevelGridStylesEachLevelByItsStarsAndLoadsOnlyUnlockedOnes()
	{
		Start(0, level: 0);
		string[] styles = { "BtnLocked", "BtnUnlocked", "BtnLvl_0", "BtnLvl_1", "BtnLvl_2", "BtnLvl_3" };
		for (int i = 0; i < styles.Length; i++)
			PlayerPrefs.SetInt("StarsCountLevel" + (i + 1), i - 2);
		GlobalScript.OptionsNumber = 1;
		// Level 1 holds -2, so the click must neither load a scene nor change LevelToLoad from the
		// 0 given at Start.
		var grid = Play("click 280 154"); // level 1, locked
		for (int i = 0; i < styles.Length; i++)
			Assert.Contains("GUI.Button \"" + (i + 1) + "\" " + styles[i] + " ", grid);
		Assert.DoesNotContain("LoadLevel", grid);
		Assert.Equal(0, GlobalScript.LevelToLoad);
		// Level 2 holds -1, so it loads; the scene change is printed at the end of the click's
		// frame, when PendingLevel is applied.
		Assert.Contains("Application.LoadLevel: scene 1", Play("click 460 154")); // level 2
		Assert.Equal(2, GlobalScript.LevelToLoad);

		Start(0);
		BackAndEscapeReturn(1, "click 640 576");
	}

	[Fact]
	public void RulesPageShowsTheRulesAndReturns()
	{
		Start(0);
		Assert.Contains("GUI.DrawTexture Rules", BackAndEscapeReturn(2, "click 172 612"));
	}

	[Fact]
	public void LevelStartSpawnsThatLevelsFigureAndPutsTheBatToSleep()
	{
		Start(1, level: 3);
		Play("");
		// The fifteen figures are prefabs kept out of Host.Live, so only the spawned clone is
		// found.
		Assert.Equal(new[] { "Figure3(Clone)" }, Host.Live.Select(o => o.name).Where(n => n.StartsWith("Figure")));
		Assert.True(Body("Cylinder").IsSleeping());
	}

	[Fact]
	public void SwipeFromTheBatOverTheDropZoneThrowsIt()
	{
		Start(1);
		// Off the bat's middle and its start depth: only the start's x counts.
		Play("", "touch Began 676 150", "touch Moved 712 504", "touch Ended 712 504");
		var bat = Body("Cylinder");
		Assert.Equal("(2.50, 0.00, 25.00)", bat.force.ToString());
		Assert.Equal("(0.50, 1.00, -11.69)", bat.forcePosition.ToString());
		Assert.False(bat.IsSleeping());
		Assert.Equal(1, GlobalScript.ThrowCount);
		Assert.True(Body("DropZone").IsSleeping());
		Assert.False(GameObject.Find("MainCamera").camera.enabled);
		// A drag released on the bat, before the drop zone, ends where it began: no push.
		Play("touch Began 640 144", "touch Ended 640 144");
		Assert.Equal("(2.50, 0.00, 25.00)", bat.force.ToString());
	}

	[Fact]
	public void ReleaseThatNeverTouchedTheBatThrowsNothing()
	{
		Start(1);
		// Every touch maps to z -6.69, where the ray meets only the drop zone, never the bat.
		Assert.Contains("Ended", Play("", "touch Began 640 504,touch Moved 640 504,touch Ended 640 504"));
		Assert.Equal("(0.00, 0.00, 0.00)", Body("Cylinder").force.ToString());
		Assert.Equal(0, GlobalScript.ThrowCount);
		Assert.True(GameObject.Find("MainCamera").camera.enabled);
	}

	[Fact]
	public void OverlayCountsAndRefreshPutsTheBatBackAndTheCameraOn()
	{
		Start(1, level: 2);
		var overlay = Play("", Swipe);
		Assert.Contains("GUI.DrawTexture LvlName2", overlay);
		Assert.Contains("GUI.Label \"0\" labelStyle", overlay);
		Assert.Contains("GUI.Label \"1\" labelStyle", overlay);
		var bat = Body("Cylinder");
		bat.transform.position = new Vector3(3, 0, 2); // where the throw took it
		Play("click 1153 113"); // refresh
		Assert.Equal("(0.00, 1.00, -11.69)", bat.transform.position.ToString());
		Assert.True(bat.IsSleeping());
		Assert.True(GameObject.Find("MainCamera").camera.enabled);
	}

	[Fact]
	public void LevelTitleGoesAfterTenSecondsOfPlayNotOfPause()
	{
		Start(1);
		Play("click 125 113"); // pause
		// With the time scale at 0, deltaTime is 0, so these 150 frames add no play time.
		Play(Enumerable.Repeat("", 150).ToArray());
		Play("click 640 316"); // Продолжить
		Assert.Contains("GUI.DrawTexture LvlName1", Play(""));
		// 100 frames at 0.1 s and time scale 1 make the ten seconds; the frame after them no
		// longer draws the title.
		Play(Enumerable.Repeat("", 100).ToArray());
		Assert.DoesNotContain("LvlName1", Play(""));
	}

	[Fact]
	public void PauseMenuResumesAndAsksBeforeQuitting()
	{
		Start(1);
		Assert.Contains("placeholder banner shown", Play("", "click 125 113"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(GlobalScript.TouchEnabled);
		Assert.Contains("banner hidden", Play("click 640 316")); // Продолжить
		Assert.Equal(1, Time.timeScale);
		Assert.True(GlobalScript.TouchEnabled);

		// Escape opens the same pause menu as the pause button.
		Play("key Escape", "click 640 496"); // Выход
		Assert.Contains("GUI.DrawTexture ExitWindow", Play("click 730 450")); // Нет
		Assert.Contains("\"Продолжить\"", Play(""));
		Assert.False(Host.Quit);
		Play("click 640 496", "click 543 450"); // Выход, Да
		Assert.True(Host.Quit);
	}

	[Fact]
	public void LeavingForTheMenuRunsTimeAndTouchesAgain()
	{
		Start(1);
		Assert.Contains("scene 0", Play("", "key Escape", "click 640 406")); // Выйти в меню
		Assert.Equal(1, Time.timeScale);
		// The swipe only counts if leaving for the menu turned touches back on.
		Play("click 640 360", "click 280 154", "", Swipe); // Играть, level 1
		Assert.Equal(1, GlobalScript.ThrowCount);
	}

	[Fact]
	public void MouseClickThrowsTheBatInSlowMotion()
	{
		Start(2);
		Play("");
		Assert.True(Body("Stick").IsSleeping());
		// Any left click counts, since GetMouseButtonDown checks only that a click exists.
		Play("click 10 10");
		Assert.Equal(0.5f, Time.timeScale);
		Assert.False(Body("Stick").IsSleeping());
		Assert.Equal("(0.00, 250.00, 500.00)", Body("Stick").force.ToString());
		Assert.Equal("(0.00, 1.00, 0.00)", Body("Stick").forcePosition.ToString());
	}
}
