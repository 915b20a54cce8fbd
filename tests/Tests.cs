/*
 * Checks the game scripts through the same commands the console accepts, counting phrases in
 * captured Console output. xUnit makes a fresh Jobs for each test, whose constructor points
 * Console at its own writer and reboots the engine, clearing prefs and time, so every test starts
 * with the menu scene loaded and one frame run.
 */
using System;
using System.IO;
using System.Numerics;
using UnityEngine;
using Xunit;

public class Jobs {
	StringWriter output = new StringWriter ();

	public Jobs () {
		Console.SetOut (output);
		Game.Boot ();
	}

	void Run (params string[] lines) { foreach (string line in lines) Game.Run (line); }

	/// <summary>
	/// Text found n times splits the output into n + 1 pieces.
	/// </summary>
	int Count (string text) => output.ToString ().Split (text).Length - 1;

	[Fact]
	public void BannerAndPreload () {
		Run ("load 1");
		Assert.Equal (2, Count ("banner AUTOMATIC BOTTOM"));
		Assert.Equal (1, Count ("StartApp: ad loaded"));
	}

	[Fact]
	public void BannerOnly () {
		Assert.Equal (1, Count ("banner AUTOMATIC BOTTOM"));
		Assert.Equal (0, Count ("StartApp: ad loaded"));
	}

	[Fact]
	public void InterstitialEvery100Seconds () {
		// With the boot and load frames, Time.time reaches about 99.2 s here and 101.2 s after
		// wait 2.
		Run ("load 1", "wait 99");
		Assert.Equal (1, Count ("interstitial shown"));
		Run ("wait 2");
		Assert.Equal (2, Count ("interstitial shown"));
		// Rebooting clears the kept list, so every object goes; Frame (0) starts the new menu
		// without moving time.
		Engine.Boot (Game.Menu);
		Engine.Frame (0);
		Assert.Equal (3, Count ("interstitial shown"));
	}

	[Fact]
	public void LevelStartPlacesCar () {
		Run ("load 1");
		Assert.Equal (new Vector3 (), Game.level.Car.transform.position);
		Run ("Retry", "Retry");
		Assert.Equal ("1,", PlayerPrefs.GetString ("PlayedLevel"));
		// An entry of 11 does not count as level 1, so Retry appends 1, after it.
		PlayerPrefs.SetString ("PlayedLevel", "11,");
		Run ("Retry");
		Assert.Equal ("11,1,", PlayerPrefs.GetString ("PlayedLevel"));
		Run ("set ToLevel 2", "GameWin", "Next");
		Assert.Equal (new Vector3 (2, 0, 0), Game.level.Car.transform.position);
		Assert.Equal (new Vector3 (2, 0, 50), Game.level.Cube.transform.position);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void EscapeShowsBackPanel () {
		Run ("load 1", "GameWin", "key Escape");
		Assert.False (Game.level.PanelBack.activeSelf);
		Run ("Retry", "GameOver", "key Escape");
		Assert.False (Game.level.PanelBack.activeSelf);
		Run ("Retry", "key Escape");
		Assert.True (Game.level.PanelBack.activeSelf);
	}

	[Fact]
	public void CrashFails () {
		// A crash count of 10 after a win and 9 during play fail nothing; 10 during play does.
		Run ("load 1", "GameWin", "set tempCrash 10", "wait 1");
		Assert.False (Game.level.PanelFailed.activeSelf);
		Run ("set tempCrash 9", "Retry", "wait 1");
		Assert.False (Game.level.PanelFailed.activeSelf);
		Run ("set tempCrash 10", "wait 0.1");
		Assert.True (Game.level.PanelFailed.activeSelf);
	}

	[Fact]
	public void WinAndFailPanelsThenAd () {
		Run ("load 1", "GameWin", "GameWin", "wait 1.4");
		Assert.True (Game.level.PanelComplete.activeSelf);
		Assert.Equal (0, Count ("ad shown"));
		Run ("wait 0.6", "GameOver", "GameOver", "wait 2");
		Assert.True (Game.level.PanelFailed.activeSelf);
		Assert.Equal (0.05f, Time.timeScale);
		Assert.Equal (2, Count ("ad shown"));
	}

	[Fact]
	public void ButtonsLoadLevel () {
		Run ("load 1", "Next", "Yes", "Retry");
		Assert.Equal (4, Count ("StartApp: ad loaded"));
	}
}
