// The start: plays the Unity engine's part for the scripts of src/.
using System;
using System.Numerics;
using UnityEngine;

/// <summary>
/// Each console line is one command; the loop ends at end of input.
/// </summary>
public static class Game {
	public static CarToPoint level;

	static void Main () {
		Boot ();
		for (string line; (line = Console.ReadLine ()) != null;) Run (line);
	}

	public static void Boot () {
		// Menu becomes scene 0 and Level scene 1; the frame runs Awake and Start of the menu's
		// components.
		Engine.Boot (Menu, Level);
		Engine.Frame (0.1f);
	}

	public static void Menu () {
		// Cleared so Run prints no status line while the menu is loaded.
		level = null;
		new GameObject ("Ads").AddComponent<AdSource> ();
		new GameObject ("Admob").AddComponent<AdmobInterstitial> ();
	}

	public static void Level () {
		GameObject points = new GameObject ("LevelPoints");
		// Level_i gets a start at (i, 0, 0) and a finish at (i, 0, 50); Level_2 has (2, 0, 0) and
		// (2, 0, 50).
		for (int i = 1; i <= 3; i++) {
			Transform point = Make ("Level_" + i, points.transform).transform;
			Make ("StartPoint", point).transform.position = new Vector3 (i, 0, 0);
			Make ("FinishPoint", point).transform.position = new Vector3 (i, 0, 50);
		}
		level = new GameObject ("Level").AddComponent<CarToPoint> ();
		level.gameObject.AddComponent<AdService> ();
		level.Car = new GameObject ("Car");
		level.Cube = new GameObject ("Cube");
		level.PanelComplete = Make ("PanelComplete", null, false);
		level.PanelFailed = Make ("PanelFailed", null, false);
		level.PanelBack = Make ("PanelBack", null, false);
	}

	static GameObject Make (string name, Transform parent, bool active = true) {
		GameObject made = new GameObject (name);
		made.transform.parent = parent;
		made.SetActive (active);
		return made;
	}

	static string[] buttons = { "GameWin", "GameOver", "Next", "Retry", "Yes" };

	public static void Run (string line) {
		string[] words = line.Split (' ');
		try {
			// wait N runs N times ten frames of 0.1 s, so wait 1.4 runs 14; set runs no frame.
			if (words[0] == "wait")
				for (int i = 0; i < decimal.Parse (words[1]) * 10; i++) Engine.Frame (0.1f);
			else if (words[0] == "set")
				PlayerPrefs.SetInt (words[1], int.Parse (words[2]));
			else {
				// An unknown word gives index -1 and buttons[-1] throws, so the usage line prints
				// and no frame runs.
				if (words[0] == "key") Engine.key = Enum.Parse<KeyCode> (words[1]);
				else if (words[0] == "load") Application.LoadLevel (int.Parse (words[1]));
				else typeof (CarToPoint).GetMethod (buttons[Array.IndexOf (buttons, words[0])]).Invoke (level, null);
				// The key set above is cleared at the end of this one frame.
				Engine.Frame (0.1f);
			}
		} catch (Exception) {
			Console.WriteLine ("wait SECONDS, key Escape, set KEY NUMBER, load SCENE, " + string.Join (", ", buttons));
		}
		if (level != null)
			Console.WriteLine ("ToLevel " + PlayerPrefs.GetInt ("ToLevel") + ", Car " + level.Car.transform.position + ", Cube " + level.Cube.transform.position
				+ "," + Shown (level.PanelComplete) + Shown (level.PanelFailed) + Shown (level.PanelBack)
				+ " time scale " + Time.timeScale + ", PlayedLevel " + PlayerPrefs.GetString ("PlayedLevel"));
	}

	/// <summary>
	/// An active panel adds its name and a comma; an inactive one adds nothing.
	/// </summary>
	static string Shown (GameObject panel) => panel.activeSelf ? " " + panel.name + "," : "";
}
