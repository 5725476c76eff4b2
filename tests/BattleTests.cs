/*
 * Drives the battle scene through Program.Run script lines and checks enemy spawning, enemy fire,
 * hit zones, gun and zoom buttons, air strikes, the health display, level completion, pause and
 * exit, crouching, cover moves and yaw limits. Each test inherits the Game constructor, which
 * resets the static counters and loads the menu, then calls Battle to reach the level. The asserts
 * read static fields that the game code and these tests share, such as
 * DeadEnemyCountScritp.deadEnemy and PlayerHealthScript.playerhealth. Each assert depends on the
 * total of the waits before it, so changing one wait count shifts what every later assert in that
 * test sees.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BattleTests : Game {
	/// <summary>
	/// Enemies are matched by object name, not tag, and keep the order of Engine.objects, which the
	/// tests index with [0].
	/// </summary>
	static List<GameObject> Enemies () { return Engine.objects.FindAll (g => g.name == "Enemy"); }
	static GameObject Player () { return GameObject.FindWithTag ("Player"); }
	/// <summary>
	/// The bar sprite's name (power4, power3, power1) is how the hit test reads an enemy's
	/// remaining power.
	/// </summary>
	static Sprite Bar (GameObject enemy) { return enemy.transform.FindChild ("health").FindChild ("bar-2").GetComponent<SpriteRenderer> ().sprite; }

	[Fact]
	public void EnemiesSpawnOneByOneThenRefill () {
		Battle (0);
		Run ("wait 1");
		Assert.Equal (new Vector3 (-6, 0, 40), Enemies () [0].transform.position);
		// After 199 waits in total one enemy exists, and after 200 there are two.
		Run ("wait 198");
		Assert.Single (Enemies ());
		Run ("wait 1");
		Assert.Equal (2, Enemies ().Count);
		// By 598 waits in total there are four enemies.
		Run ("wait 398");
		Assert.Equal (4, Enemies ().Count);
		// Destroying one enemy frees a slot, and within two waits a replacement spawns at (-6, 0,
		// 40), so the count is back to four.
		UnityEngine.Object.Destroy (Enemies () [0]);
		Run ("wait 2");
		Assert.Equal (4, Enemies ().Count);
		Assert.Contains (Enemies (), e => e.transform.position == new Vector3 (-6, 0, 40));
	}

	[Fact]
	public void EnemyStopsAtEnemycoliderFacesThePlayerAndFiresThenSits () {
		Battle (0);
		Run ("wait 100");
		Transform enemy = Enemies () [0].transform;
		Vector3 stop = enemy.position;
		// After 100 waits the first enemy has stopped with z between 20.5 and 21.5 and has already
		// fired once, taking health from 200 to 190.
		Assert.InRange (stop.z, 20.5f, 21.5f);
		Assert.Equal (190, PlayerHealthScript.playerhealth);
		Assert.True (enemy.animation.IsPlaying ("fire"));
		Run ("wait 119");
		Assert.Equal (stop, enemy.position);
		// The yaw is atan2(6, -z) in degrees, to one decimal place; for z = 21 that is 180 − 15.95
		// ≈ 164.05.
		Assert.Equal (Math.Atan2 (6, -stop.z) * 180 / Math.PI, enemy.eulerAngles.y, 1);
		// By 219 waits in total a second shot has taken 10 more health.
		Assert.Equal (180, PlayerHealthScript.playerhealth);
		Run ("wait 360");
		Assert.True (enemy.animation.IsPlaying ("sit"));
	}

	[Fact]
	public void HeadKillsAtOnceBodyAndLegsWearPowerDown () {
		Battle (0);
		// A head shot kills at once: the dead counter rises to 1 and the Soldierd child stays
		// active.
		Run ("wait 100", "aim head", "fire");
		GameObject first = Enemies () [0];
		Assert.Equal (1, DeadEnemyCountScritp.deadEnemy);
		Assert.True (first.transform.FindChild ("Soldierd").gameObject.activeSelf);
		Run ("wait 95");
		// Assert.True and Assert.False on a GameObject use UnityEngine.Object's bool conversion,
		// which turns false once the object is destroyed. The body stays for 95 more waits and is
		// gone by 100.
		Assert.True (first);
		Assert.Equal (1, DeadEnemyCountScritp.deadEnemy);
		Run ("wait 5");
		Assert.False (first);
		Run ("wait 100", "aim body", "fire");
		GameObject second = Enemies () [0];
		Assert.Equal ("power4", Bar (second).name);
		// A legs hit lowers the bar one step, and a body hit after it lowers it two steps (power3
		// to power1). The fourth hit kills and deactivates the Pelvis child.
		Run ("aim legs", "fire");
		Assert.Equal ("power3", Bar (second).name);
		Run ("aim body", "fire");
		Assert.Equal ("power1", Bar (second).name);
		Assert.Equal (1, DeadEnemyCountScritp.deadEnemy);
		Run ("aim body", "fire");
		Assert.Equal (2, DeadEnemyCountScritp.deadEnemy);
		Assert.False (second.transform.FindChild ("Pelvis").gameObject.activeSelf);
	}

	[Fact]
	public void GunchangeShowsTheNextGunAndZoomToggles () {
		Battle (0);
		Camera fps = Find ("FPSCamera").GetComponent<Camera> ();
		// gunchange hides gun1 and shows gun2, and each zoom click toggles the FPS camera's field
		// of view between 30 and 60.
		Run ("click gunchange");
		Assert.False (Shown ("gun1"));
		Assert.True (Shown ("gun2"));
		Run ("click zoom");
		Assert.Equal (30, fps.fieldOfView);
		Run ("click zoom");
		Assert.Equal (60, fps.fieldOfView);
	}

	[Fact]
	public void AirStrikeSpendsMissilesElseShowsTheNoticeForASecond () {
		// Level 7 sets the goal to 20.
		Battle (7);
		Assert.Equal (20, DeadEnemyCountScritp.totalEnimies);
		// After 300 waits the player holds 2 missiles.
		Run ("wait 300");
		Assert.Equal (2, GAMEStates.missiles);
		// With two missiles, airfire spends both, kills two enemies and shows ArtilleryStrike.
		Run ("click airfire", "wait 15");
		Assert.Equal (0, GAMEStates.missiles);
		Assert.Equal (2, DeadEnemyCountScritp.deadEnemy);
		Assert.True (Shown ("ArtilleryStrike"));
		// With one missile set by hand, airfire changes neither the missile count nor the kills.
		GAMEStates.missiles = 1;
		Run ("click airfire", "wait 13");
		Assert.Equal (1, GAMEStates.missiles);
		Assert.Equal (2, DeadEnemyCountScritp.deadEnemy);
		Assert.Empty (Enemies ());
		// In a new level 0 battle with no missiles, airfire shows the u notice, which is still
		// shown after 27 waits and hidden after 30.
		Run ("key escape", "click yes", "click Play", "click 0", "wait 5", "click airfire");
		Assert.True (Shown ("u"));
		Run ("wait 27");
		Assert.True (Shown ("u"));
		Run ("wait 3");
		Assert.False (Shown ("u"));
	}

	[Fact]
	public void HealthShowsHalfRedBelowTwentyAndZeroFails () {
		Battle (0);
		// The health text shows half the stored value, so 20 reads "10" in white and 10 turns the
		// text red.
		PlayerHealthScript.playerhealth = 20;
		Run ("wait 1");
		TextMesh health = Find ("health").GetComponent<TextMesh> ();
		Assert.Equal ("10", health.text);
		Assert.Equal (Color.white, health.color);
		PlayerHealthScript.playerhealth = 10;
		Run ("wait 1");
		Assert.Equal (Color.red, health.color);
		while (PlayerHealthScript.playerhealth > 0) Run ("wait 1");
		// The loop above lets enemy fire drain health to zero. The failed panel is not yet shown
		// after 38 more waits but is shown after 41, with timeScale at 0.
		Run ("wait 38");
		Assert.False (Shown ("failed"));
		Run ("wait 3");
		Assert.True (Shown ("failed"));
		Assert.Equal ("0", health.text);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void CompleteUnlocksTheNextLevelOnlyWhenTheGoalMatches () {
		Battle (0);
		// Setting kills to level 0's goal of 6 shows complete within 41 waits, freezes time and
		// saves opl as 1.
		DeadEnemyCountScritp.deadEnemy = 6;
		Run ("wait 41");
		Assert.True (Shown ("complete"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, PlayerPrefs.GetInt ("opl"));
		// next starts level 1 with a goal of 8, resets kills to 0 and restores timeScale after one
		// wait.
		Run ("click next");
		Assert.Equal (8, DeadEnemyCountScritp.totalEnimies);
		Assert.Equal (0, DeadEnemyCountScritp.deadEnemy);
		Run ("wait 1");
		Assert.False (Shown ("complete"));
		Assert.Equal (1, Time.timeScale);
		// Completing level 1 and choosing menu returns to ManuScene with opl saved as 2.
		DeadEnemyCountScritp.deadEnemy = 8;
		Run ("wait 41", "click menu");
		Assert.Equal ("ManuScene", Application.loadedLevelName);
		Assert.Equal (2, PlayerPrefs.GetInt ("opl"));
		Run ("click Play", "click 0");
		// Completing level 0 again leaves opl at 2.
		DeadEnemyCountScritp.deadEnemy = 6;
		Run ("wait 41");
		Assert.True (Shown ("complete"));
		Assert.Equal (2, PlayerPrefs.GetInt ("opl"));
	}

	[Fact]
	public void PauseResumeRestartAndExit () {
		Battle (0);
		// pause shows pausepanel, hides butttons and sets timeScale to 0, and a shot fired while
		// paused kills nothing.
		Run ("wait 100", "aim head", "click pause", "wait 1");
		Assert.True (Shown ("pausepanel"));
		Assert.False (Shown ("butttons"));
		Assert.Equal (0, Time.timeScale);
		Run ("fire");
		Assert.Equal (0, DeadEnemyCountScritp.deadEnemy);
		Run ("click resume", "fire");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Shown ("butttons"));
		Assert.Equal (1, DeadEnemyCountScritp.deadEnemy);
		// restart reloads Demo 1 with kills at 0 and health at 200.
		Run ("click pause", "click restart");
		Assert.Equal ("Demo 1", Application.loadedLevelName);
		Assert.Equal (0, DeadEnemyCountScritp.deadEnemy);
		Assert.Equal (200, PlayerHealthScript.playerhealth);
		// Escape opens exitpanel, hides allmanus and freezes time. no closes the panel and
		// resumes, and yes returns to the menu.
		Run ("key escape");
		Assert.True (Shown ("exitpanel"));
		Assert.False (Shown ("allmanus"));
		Assert.Equal (0, Time.timeScale);
		Run ("click no");
		Assert.False (Shown ("exitpanel"));
		Assert.Equal (1, Time.timeScale);
		Run ("key escape", "click yes");
		Assert.Equal ("ManuScene", Application.loadedLevelName);
	}

	[Fact]
	public void UpdownCrouchesOutOfFireAndStandsUp () {
		Battle (0);
		// updown swaps the FPS camera for eCamera, hides sitbutttons and disables the input
		// controller. Standing, the player takes a shot by 100 waits, but crouched no health is
		// lost.
		Run ("click updown");
		Assert.False (Shown ("sitbutttons"));
		Assert.False (Shown ("FPSCamera"));
		Assert.True (Shown ("eCamera"));
		Assert.False (Player ().GetComponent<FPSInputController> ().enabled);
		Run ("wait 100");
		Assert.Equal (200, PlayerHealthScript.playerhealth);
		// A second click restores the standing view and clears GAMEStates.issita.
		Run ("click updown");
		Assert.True (Shown ("sitbutttons"));
		Assert.True (Shown ("FPSCamera"));
		Assert.False (Shown ("eCamera"));
		Assert.False (GAMEStates.issita);
	}

	[Fact]
	public void LeftAndRightWalkTheSoldierToCover () {
		Battle (0);
		// left hides the controls and FPS camera and shows soldier. After 30 waits the player
		// stands at (-10, 2, 0) with the gun view back. right takes 60 waits to reach (10, 2, 0).
		Run ("click left");
		Assert.False (Shown ("butttons"));
		Assert.False (Shown ("FPSCamera"));
		Assert.True (Shown ("soldier"));
		Run ("wait 30");
		Assert.Equal (new Vector3 (-10, 2, 0), Player ().transform.position);
		Assert.True (Shown ("butttons"));
		Assert.True (Shown ("FPSCamera"));
		Assert.True (Shown ("GunView"));
		Assert.False (Shown ("soldier"));
		Run ("click right", "wait 60");
		Assert.Equal (new Vector3 (10, 2, 0), Player ().transform.position);
	}

	[Fact]
	public void YawStaysBetween320And40 () {
		Battle (0);
		// Aiming at c1 or c3 clamps yaw at 40 or 320. spawn1 lies inside that range, giving 360 −
		// atan2(2, 40)° ≈ 357.14.
		Run ("aim c1");
		Assert.Equal (40, Player ().transform.eulerAngles.y, 3);
		Run ("aim c3");
		Assert.Equal (320, Player ().transform.eulerAngles.y, 3);
		Run ("aim spawn1");
		Assert.Equal (360 - Math.Atan2 (2, 40) * 180 / Math.PI, Player ().transform.eulerAngles.y, 3);
	}
}
