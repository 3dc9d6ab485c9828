// The console host: plays the Unity player's part for the scripts in src/.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Cloud.Analytics;

public static class Program {
	public static void Main () {
		Console.Write (Start ());
		// Application.quit is checked before each read, so once a command quits, the lines still
		// waiting on input are never read.
		for (string line; !Application.quit && (line = Console.ReadLine ()) != null;)
			Console.Write (Do (line));
	}

	public static string Start () {
		// Engine.Load calls build, so build has to be set before the first scene loads.
		Engine.build = Build;
		Engine.Load ("MainMenu");
		return Show ();
	}

	public static string Do (string line) {
		// Any first word other than click, tap, escape and wait is invoked as a public method,
		// with no arguments, on every script in the scene that has one.
		var a = line.Split (' ');
		// Each command runs one 0.05 s frame. wait turns seconds into frames at 20 a second,
		// rounded and at least one, so wait 0.1 gives 0.1 * 20 + .5 = 2.5, which makes 2 frames.
		int frames = 1;
		// tap marks button 0 as released for one frame only, since Engine.Frame resets it
		// afterwards, while the pointer position it sets stays.
		if (a[0] == "click") GameObject.Find (a[1])?.SendMessage ("OnMouseDown");
		else if (a[0] == "tap") { Input.up = 0; Input.mousePosition = new Vector3 (float.Parse (a[1]), float.Parse (a[2]), 0); }
		else if (a[0] == "escape") Input.key = KeyCode.Escape;
		else if (a[0] == "wait") frames = Math.Max (1, (int)(float.Parse (a[1]) * 20 + .5));
		else foreach (var c in Engine.objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToArray ())
			c.GetType ().GetMethod (a[0])?.Invoke (c, null);
		while (frames-- > 0) Engine.Frame (0.05f);
		return Show ();
	}

	static string Show () {
		var s = "scene " + Application.loadedLevelName + "\n";
		// Each active object gives one line with its name, position, Animator parameters and Text,
		// and trailing blanks are trimmed.
		foreach (var o in Engine.objects.Where (o => o.activeSelf))
			s += (o.name + " " + o.transform.position + " " + string.Join (" ", o.GetComponent<Animator> ()?.parameters ?? new ()) + " " + o.GetComponent<Text> ()?.text).TrimEnd () + "\n";
		if (Application.url != null) s += "url " + Application.url + "\n";
		return s + "analytics " + UnityAnalytics.appId + "\n";
	}

	static void Build (string scene) {
		var horse = new GameObject ("Horse");
		if (scene == "MainMenu") {
			var loading = new GameObject ("LoadingText");
			horse.AddComponent<HorseClick> ().loadingTxt = loading;
			var menu = new GameObject ("Menu");
			menu.AddComponent<MainManuClick> ().loadingTxt = loading;
			menu.AddComponent<UnityAnalyticsIntegration> ();
		} else if (scene == "Menu") {
			horse.AddComponent<Animator> ();
			horse.AddComponent<HorseCtrlClick> ();
			new GameObject ("Hay").AddComponent<HayOnClick> ();
			var cam = MainCamera ();
			cam.AddComponent<CameraMovementScenaOne> ().target = horse.transform;
			cam.transform.position = new Vector3 (0, 2, -5);
			cam.transform.LookAt (horse.transform.position);
			new GameObject ("Buttons").AddComponent<ManageScene> ();
		} else {
			horse.transform.position = new Vector3 (70, 0, 70);
			horse.AddComponent<NavMeshAgent> ();
			horse.AddComponent<Animator> ();
			horse.AddComponent<Collider> ();
			var player = horse.AddComponent<Player> ();
			// i % 5 sets x to 30, 52, 74, 96 or 118 and i / 5 sets z to 40 or 100, so Hay7 stands
			// at (74, 0, 100).
			for (int i = 0; i < 10; i++) {
				var hay = new GameObject ("Hay" + i);
				hay.transform.position = new Vector3 (30 + i % 5 * 22, 0, 40 + i / 5 * 60);
				hay.AddComponent<Collider> ();
				hay.AddComponent<HayCollision> ();
			}
			MainCamera ().AddComponent<CameraFollow> ().target = horse.transform;
			(player.scoreTxt = new GameObject ("Score").AddComponent<Text> ()).text = "0";
			player.win = new GameObject ("Win");
		}
	}

	static GameObject MainCamera () {
		var cam = new GameObject ("Main Camera");
		cam.AddComponent<Camera> ();
		return cam;
	}
}
