/*
 * Drives the game through the console host's commands and checks the printed scene state, object
 * positions, Animator parameters and the scripts' static fields. The constructor resets the
 * scripts' static state and restarts from MainMenu for every test. Pick and Reach repeat clicks or
 * frames until the horse reaches the state a test needs, and all timing follows the host's fixed
 * 0.05 s frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class: the engine stand-in and the scripts keep static state.
public class GameTests {
	/// <summary>
	/// Engine.Load clears the objects but not Time.time or the scripts' statics, so the score and
	/// camera flags are reset by hand.
	/// </summary>
	public GameTests () {
		Player.score = 0;
		CameraMovementScenaOne.cameraMoveLeft = CameraMovementScenaOne.cameraMoveRight = false;
		Program.Start ();
	}

	static string Do (string command) { return Program.Do (command); }
	static Transform Get (string name) { return GameObject.Find (name)?.transform; }
	static object Param (string name) { return GameObject.Find ("Horse").GetComponent<Animator> ().parameters.GetValueOrDefault (name); }
	static Vector3 Horse { get { return Get ("Horse").position; } }

	/// <summary>
	/// Clicks up to ten times until animToPlay is set and nonzero, then returns it. If it is still
	/// null after ten clicks, the cast throws.
	/// </summary>
	static int Pick () {
		for (int i = 0; i < 10 && Param ("animToPlay") is 0 or null; i++) Do ("click Horse");
		return (int)Param ("animToPlay");
	}

	/// <summary>
	/// A tap's two numbers are the pile's x and z, because the stub camera maps screen y to world
	/// z. After 0.1 s, which is two frames, the horse should have covered 0.2 while walking below a
	/// score of 5 and 0.5 while running from 5 up. Frames then run until it eats.
	/// </summary>
	static void Reach (string pile) {
		var from = Horse;
		var p = Get (pile).position;
		Do ($"tap {p.x} {p.z}");
		Do ("wait 0.1");
		Assert.Equal (Player.score < 5 ? 0.2 : 0.5, System.Numerics.Vector3.Distance (from, Horse), 3);
		Assert.Equal (Player.score < 5, Param ("toWalk") is true);
		Assert.Equal (Player.score >= 5, Param ("toRun") is true);
		for (int i = 0; i < 2000 && Param ("toEat") is not true; i++) Do ("wait 0.05");
	}

	[Fact]
	public void MainMenuStartsAnalyticsOpensStoreAndLoadsScenes () {
		Assert.Contains ("analytics YOUR_PROJECT_ID", Program.Start ());
		Assert.Contains ("url market://", Do ("GoToMarket"));
		Assert.StartsWith ("scene Point2Move", Do ("PlayHays"));
		Program.Start ();
		Assert.StartsWith ("scene Point2Move", Do ("click Horse"));
		Program.Start ();
		Assert.StartsWith ("scene Menu", Do ("PlayFreeCamera"));
		Assert.StartsWith ("scene MainMenu", Do ("escape"));
	}

	[Fact]
	public void EscapeQuitsTheGame () {
		var output = new StringWriter ();
		Console.SetOut (output);
		Console.SetIn (new StringReader ("escape\nPlayHays\n"));
		Program.Main ();
		Assert.DoesNotContain ("Point2Move", output.ToString ());
	}

	[Fact]
	public void CameraSwingsAroundHorseUntilItsLimits () {
		Do ("PlayFreeCamera");
		var cam = Get ("Main Camera");
		Do ("CameraMoveLeft");
		Do ("wait 2");
		Do ("CameraMoveLeftStop");
		var p = cam.position;
		Do ("wait 1");
		Assert.Equal (p, cam.position);
		Do ("CameraMoveLeft");
		Do ("wait 10");
		Assert.InRange (cam.rotation.y, 0.4f, 0.41f);
		Do ("CameraMoveLeftStop");
		Do ("CameraMoveRight");
		Do ("wait 30");
		Assert.InRange (cam.rotation.y, -0.81f, -0.8f);
	}

	[Fact]
	public void HorseClickPlaysOneRandomAnimationForTwoSeconds () {
		Do ("PlayFreeCamera");
		int pick = Pick ();
		Assert.InRange (pick, 1, 4);
		for (int i = 0; i < 20; i++) Do ("click Horse");
		Do ("wait 0.5");
		Assert.Equal (pick, Param ("animToPlay"));
		Do ("wait 1");
		Assert.Equal (0, Param ("animToPlay"));
	}

	[Fact]
	public void HayTogglesEatingWhileHorseIgnoresClicks () {
		Do ("PlayFreeCamera");
		Do ("click Hay");
		Assert.Equal (true, Param ("eat"));
		for (int i = 0; i < 5; i++) Do ("click Horse");
		Assert.Equal (0, Param ("animToPlay"));
		Do ("click Hay");
		Assert.Equal (false, Param ("eat"));
		Assert.InRange (Pick (), 1, 4);
		Do ("click Hay");
		Do ("escape");
		Do ("PlayFreeCamera");
		Assert.InRange (Pick (), 1, 4);
	}

	[Fact]
	public void TapWalksHorseInsidePlayAreaWithCameraFollowing () {
		Do ("PlayHays");
		// Taps at x 24.9 or 122.1 and at z 29.9 or 120.1 leave the horse at its start, so only
		// points with x from 25 to 122 and z from 30 to 120 move it.
		foreach (var tap in new[] { "tap 24.9 60", "tap 122.1 60", "tap 60 29.9", "tap 60 120.1" }) Do (tap);
		Assert.Equal (new Vector3 (70, 0, 70), Horse);
		Do ("tap 25 30");
		Do ("wait 1");
		Assert.Equal (true, Param ("toWalk"));
		var h = Horse;
		Assert.Equal (new Vector3 (h.x - 7, 5, h.z - 4), Get ("Main Camera").position);
		Do ("wait 30");
		Assert.Equal (new Vector3 (25, 0, 30), Horse);
		Assert.Equal (false, Param ("toWalk"));
		Do ("tap 122 120");
		Assert.Equal (true, Param ("toWalk"));
	}

	[Fact]
	public void MealAtPileScoresAndHoldsHorseForTenSeconds () {
		Do ("PlayHays");
		Reach ("Hay7");
		var h = Horse;
		var score = GameObject.Find ("Score").GetComponent<Text> ();
		Assert.Equal (1, Player.score);
		// The counter text changes only when the meal ends. It is still 0 after another 7.8 s and
		// becomes 1 after a further 1.2 s, and the pile disappears 1.1 s after that.
		Do ("wait 7.8");
		Assert.Equal (true, Param ("toEat"));
		Assert.Equal ("0", score.text);
		Assert.True (Get ("Hay7").position.y < 0);
		Do ("wait 1.2");
		Assert.Equal (false, Param ("toEat"));
		Assert.Equal ("1", score.text);
		Assert.NotNull (Get ("Hay7"));
		Do ("wait 1.1");
		Assert.Null (Get ("Hay7"));
		// While the horse is held after eating, a tap leaves it where it is.
		Do ("tap 60 65");
		Assert.Equal (h, Horse);
		Do ("wait 1");
		Reach ("Hay6");
		Assert.StartsWith ("scene MainMenu", Do ("escape"));
		Assert.Equal (0, Player.score);
	}

	[Fact]
	public void TenPilesSpeedUpAtFiveAndWin () {
		Do ("PlayHays");
		// Each round waits 11.5 s after the meal starts, so the ten-second hold is over before the
		// next tap. The fifth pile raises the score to 5, and from then on Reach expects running.
		foreach (int i in new[] { 7, 6, 5, 0, 1, 2, 3, 4, 9, 8 }) {
			Assert.Null (Get ("Win"));
			Reach ("Hay" + i);
			Do ("wait 11.5");
		}
		Assert.NotNull (Get ("Win"));
		Assert.Equal (true, Param ("toWin"));
		var h = Horse;
		Do ("tap 60 65");
		Do ("wait 1");
		Assert.Equal (h, Horse);
		Assert.StartsWith ("scene MainMenu", Do ("ReturnMenu"));
		Assert.Equal (0, Player.score);
	}
}
