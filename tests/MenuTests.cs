/*
 * Provides the Game base class and the menu tests. Game's constructor resets the static game state
 * and saved prefs, captures Console output and loads ManuScene, and its helpers feed script lines
 * to Program.Run and look objects up by name. MenuTests checks button tinting, the store and ad
 * output, and the level picker's locks and goals. Test parallelization is turned off because every
 * test shares these statics.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts a new game: nothing saved, the menu loaded, stdout kept.</summary>
public class Game {
	/// <summary>
	/// Collects what the game writes to Console, so tests can check store links and ad requests.
	/// </summary>
	protected readonly StringWriter output = new StringWriter ();

	public Game () {
		Console.SetOut (output);
		Console.SetError (TextWriter.Null);
		// Static fields outlive a test, so each one is reset before the menu loads.
		PlayerPrefs.DeleteAll ();
		DeadEnemyCountScritp.totalEnimies = 6;
		DeadEnemyCountScritp.deadEnemy = 0;
		PlayerHealthScript.playerhealth = 200;
		GAMEStates.missiles = 0;
		GAMEStates.issita = false;
		Time.timeScale = 1;
		Program.Start ("ManuScene");
	}

	protected static void Run (params string [] lines) { foreach (string line in lines) Program.Run (line); }
	protected static GameObject Find (string name) { return GameObject.Find (name); }
	/// <summary>
	/// GameObject.Find returns only active objects, so Shown means the object exists and is active.
	/// </summary>
	protected static bool Shown (string name) { return Find (name) != null; }

	/// <summary>From the menu into the battle at level, unlocked by the saved "opl".</summary>
	protected static void Battle (int level) {
		// Saving opl as level unlocks every level up to it in the picker.
		PlayerPrefs.SetInt ("opl", level);
		Run ("click Play", "click " + level);
		Assert.Equal ("Demo 1", Application.loadedLevelName);
	}
}

public class MenuTests : Game {
	[Fact]
	public void MenuButtonsTintOpenTheStoreRequestAnAdAndPlay () {
		Input.mousePosition = Program.ui.WorldToScreenPoint (Find ("More").transform.position);
		Input.buttonDown = true;
		Engine.Frame ();
		Assert.Equal (Color.gray, Find ("More").GetComponent<SpriteRenderer> ().color);
		Input.buttonUp = true;
		Engine.Frame ();
		Assert.Equal (Color.white, Find ("More").GetComponent<SpriteRenderer> ().color);
		Assert.Contains ("market://search", output.ToString ());
		Run ("click Rate");
		Assert.Contains ("market://details", output.ToString ());
		Assert.DoesNotContain ("ad: ", output.ToString ());
		// Escape on the menu, and no button before it, writes the section ad request.
		Run ("key escape");
		Assert.Contains ("ad: section", output.ToString ());
		Run ("click Play");
		Assert.Equal ("LevelsScene", Application.loadedLevelName);
	}

	[Fact]
	public void PickerOpensUnlockedLevelsWithTheirGoal () {
		PlayerPrefs.SetInt ("opl", 2);
		Run ("click Play", "wait 1");
		// With opl 2, levels 0 to 2 are white with colliders enabled, and level 3 is gray with its
		// collider disabled, so clicking it stays in LevelsScene.
		for (int k = 0; k <= 3; k++) {
			Assert.Equal (k <= 2 ? Color.white : Color.gray, Find (k.ToString ()).GetComponent<SpriteRenderer> ().color);
			Assert.Equal (k <= 2, Find (k.ToString ()).GetComponent<BoxCollider> ().enabled);
		}
		Run ("click 3");
		Assert.Equal ("LevelsScene", Application.loadedLevelName);
		Run ("click back");
		Assert.Equal ("ManuScene", Application.loadedLevelName);
		Run ("click Play", "click 2");
		// Level 2's goal is 10, and returning to level 0 restores its goal of 6.
		Assert.Equal (10, DeadEnemyCountScritp.totalEnimies);
		Assert.Equal ("Demo 1", Application.loadedLevelName);
		Run ("key escape", "click yes", "click Play", "click 0");
		Assert.Equal (6, DeadEnemyCountScritp.totalEnimies);
	}
}
