// The start: does the engine's part of the game. It builds the three scenes by name with the
// objects, names, tags and references the scripts look up, loads ManuScene, then feeds the
// typed commands as input, one frame at a time. Clips and sprites are blank placeholders.
using System;
using UnityEngine;

/// <summary>
/// All state is static; each scene builder replaces ui with the camera it makes, so after a load ui
/// belongs to the new scene and Click aims at that scene's buttons.
/// </summary>
public static class Program {

	/// <summary>The camera the current scene's buttons are seen by.</summary>
	public static Camera ui;

	/// <summary>
	/// Input ends when ReadLine returns null at end of stream; every line before that, blank ones
	/// included, goes to Run.
	/// </summary>
	public static void Main () {
		Start ("ManuScene");
		string line;
		while ((line = Console.ReadLine ()) != null) Run (line);
	}

	/// <summary>
	/// The three builders must be registered before Load, which calls scenes[name] directly. A name
	/// that was never registered, whether passed here or through a later Application.LoadLevel,
	/// throws KeyNotFoundException.
	/// </summary>
	public static void Start (string scene) {
		Engine.scenes ["ManuScene"] = Menu;
		Engine.scenes ["LevelsScene"] = Levels;
		Engine.scenes ["Demo 1"] = Battle;
		Engine.Load (scene);
	}

	public static void Run (string line) {
		// Only the first space splits, so "click foo bar" gives the command "click" and the
		// argument "foo bar". A doubled space stays in the argument, so "click  Play" looks for "
		// Play".
		string [] w = line.Trim ().Split (new [] { ' ' }, 2);
		string arg = w.Length > 1 ? w [1] : "";
		int n;
		// Each branch checks the argument's shape: "fire" takes none, "click" and "aim" need one,
		// and "wait" needs an integer, where zero or a negative count runs no frame. Any other
		// line that is not blank prints the usage. The escape key is cleared again at the end of
		// the frame it is set for.
		if (w [0] == "click" && arg != "") Click (arg);
		else if (w [0] == "fire" && arg == "") Press (new Vector3 (Screen.width / 2, Screen.height / 2, 0));
		else if (w [0] == "aim" && arg != "") Aim (arg);
		else if (line.Trim () == "key escape") { Input.keyDown = KeyCode.Escape; Engine.Frame (); }
		else if (w [0] == "wait" && int.TryParse (arg, out n)) for (int k = 0; k < n; k++) Engine.Frame ();
		else if (line.Trim () == "show") Show ();
		else if (line.Trim () != "") Console.WriteLine ("usage: click NAME | key escape | aim NAME | fire | wait N | show");
	}

	/// <summary>A press over the active button NAME; the release comes in the next frame.</summary>
	public static void Click (string name) {
		// Find sees only objects active in the hierarchy and returns the first in creation order.
		// Of the two "restart" buttons, it therefore picks the one under the visible panel, and
		// with both panels hidden it finds nothing.
		GameObject b = GameObject.Find (name);
		// A named object without a box collider is not taken as a button, since the raycasts can
		// hit only boxes.
		if (b == null || b.GetComponent<BoxCollider> () == null) Console.WriteLine ("no button " + name);
		else Press (ui.WorldToScreenPoint (b.transform.position));
	}

	/// <summary>
	/// The mouse stays where it was put, but the button flags are cleared at the end of every
	/// frame. The press is therefore seen in exactly one frame and the release in the next. "fire"
	/// presses the centre, (400, 240) on the 800 by 480 screen.
	/// </summary>
	static void Press (Vector3 at) {
		Input.mousePosition = at;
		Input.buttonDown = true;
		Engine.Frame ();
		Input.buttonUp = true;
		Engine.Frame ();
	}

	/// <summary>Turns the player toward the nearest live NAME, as the look input would, for a frame.</summary>
	static void Aim (string name) {
		// With no active object tagged Player, target stays null and the aim is refused. Among
		// several matching objects the nearest wins, and on equal distance the earlier one does.
		GameObject player = GameObject.FindWithTag ("Player"), target = null;
		foreach (GameObject g in Engine.objects)
			if (player != null && g.activeInHierarchy && g.name == name && (target == null || Distance (player, target) > Distance (player, g))) target = g;
		if (target == null) { Console.WriteLine ("nothing to aim at: " + name); return; }
		// Example: a target 6 to the left and 40 ahead gives a yaw of atan2(-6, 40) ≈ -8.5°. The
		// transform wraps this to 351.5, and Math.Round prints 351. The frame runs after the turn
		// so the scripts see the new heading.
		player.transform.LookAt (target.transform);
		Engine.Frame ();
		Console.WriteLine ("yaw " + Math.Round (player.transform.eulerAngles.y));
	}

	static float Distance (GameObject a, GameObject b) { return (a.transform.position - b.transform.position).magnitude; }

	static void Show () {
		string panels = "";
		// Only panels still in Engine.objects count, so the notice template is never listed.
		foreach (GameObject g in Engine.objects) if (g.tag == "panel" && g.activeInHierarchy) panels += " " + g.name;
		Console.WriteLine (Application.loadedLevelName + ": time " + Time.timeScale + ", kills " + DeadEnemyCountScritp.deadEnemy + "/" + DeadEnemyCountScritp.totalEnimies
			+ ", health " + PlayerHealthScript.playerhealth + ", missiles " + GAMEStates.missiles + ", opl " + PlayerPrefs.GetInt ("opl") + ", panels:" + panels);
	}

	/// <summary>
	/// The parent is attached before the position is set, so x, y and z end up relative to the
	/// parent. An inactive object is still in Engine.objects and can be switched on later.
	/// </summary>
	static GameObject Make (string name, GameObject parent, float x, float y, float z, bool active = true) {
		var g = new GameObject (name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3 (x, y, z);
		g.SetActive (active);
		return g;
	}

	static GameObject Panel (string name, GameObject parent, bool active = true) {
		GameObject g = Make (name, parent, 0, 0, 0, active);
		g.tag = "panel";
		return g;
	}

	static GameObject Button (string name, GameObject parent, float x, float y) {
		// z = 10 puts the button 10 units in front of the UI camera, which keeps its zero rotation
		// and so looks along +z.
		GameObject g = Make (name, parent, x, y, 10);
		g.AddComponent<SpriteRenderer> ();
		g.AddComponent<BoxCollider> ();
		return g;
	}

	static TextMesh Text (string name, GameObject parent) { return Make (name, parent, 0, 0, 10).AddComponent<TextMesh> (); }

	/// <summary>UI cameras look along +z from far off the battlefield, so their rays meet only buttons.</summary>
	static Camera UICamera (string tag) {
		ui = Make ("UICamera", null, 1000, 0, 0).AddComponent<Camera> ();
		ui.orthographic = true;
		ui.tag = tag;
		return ui;
	}

	static AnimationClip Clip (Animation a, string name, float length) {
		var c = new AnimationClip { name = name, length = length };
		a.AddClip (c, name);
		return c;
	}

	/// <summary>
	/// The box is centred y above the pelvis with the given height. Legs span 0 to 1, body 1 to 1.6
	/// and head 1.6 to 2.1, leaving no gap between the parts.
	/// </summary>
	static void Part (string name, GameObject pelvis, float y, float height) {
		Make (name, pelvis, 0, y, 0).AddComponent<BoxCollider> ().size = new Vector3 (0.6f, height, 0.6f);
	}

	static void Menu () {
		GameObject cam = UICamera ("uicam").gameObject, menu = Panel ("menu", cam);
		Button ("Play", menu, 0, 1);
		Button ("More", menu, -3, -2);
		Button ("Rate", menu, 3, -2);
		GameObject host = Make ("Manu", cam, 0, 0, 0);
		host.AddComponent<AudioSource> ();
		// ui is the camera UICamera made at the top of this builder.
		host.AddComponent<ManuSceneScript> ().uicam = ui;
	}

	// Level buttons are gray with their colliders off until LevelsScript unlocks them.
	static void Levels () {
		GameObject cam = UICamera ("MainCamera").gameObject, host = Make ("Levels", cam, 0, 0, 0), bg = Panel ("bg", host);
		Panel ("loading", host, false);
		var levels = host.AddComponent<LevelsScript> ();
		levels.levels = new GameObject [11];
		for (int k = 0; k <= 10; k++) {
			// k = 0 to 5 sit at x = -5, -3, …, 5 on row y = 2, and k = 6 to 10 at x = -5 to 3 on
			// row y = 0. Slot k of levels holds the button named k.
			GameObject b = levels.levels [k] = Button (k.ToString (), bg, k % 6 * 2 - 5, k < 6 ? 2 : 0);
			b.tag = "levels";
			b.GetComponent<SpriteRenderer> ().color = Color.gray;
			b.GetComponent<BoxCollider> ().enabled = false;
		}
		Button ("back", bg, -6, -3);
	}

	static void Battle () {
		// Hiding allmanus or butttons hides everything under them, since activeInHierarchy checks
		// every ancestor; Find and the raycasts then skip those buttons.
		GameObject cam = UICamera ("uicam").gameObject, allmanus = Panel ("allmanus", cam), butttons = Panel ("butttons", allmanus), sit = Panel ("sitbutttons", butttons);
		Button ("pause", butttons, 7, 4);
		Button ("updown", butttons, 7, -4);
		Button ("gunchange", sit, -7, -4);
		Button ("zoom", sit, -5, -4);
		Button ("airfire", sit, -3, -4);
		Button ("left", sit, -7, 0);
		Button ("right", sit, 7, 0);
		GameObject pause = Panel ("pausepanel", allmanus, false), failed = Panel ("failed", allmanus, false), complete = Panel ("complete", allmanus, false);
		Button ("resume", pause, -2, 2);
		Button ("restart", pause, 0, 2);
		Button ("exit", pause, 2, 2);
		// "restart" and "menu" each appear on two panels; Click reaches whichever copy's panel is
		// active.
		Button ("restart", failed, 0, 2);
		Button ("menu", failed, 2, 2);
		Button ("next", complete, 0, 2);
		Button ("menu", complete, 2, 2);
		GameObject exit = Panel ("exitpanel", cam, false);
		Button ("yes", exit, -2, 2);
		Button ("no", exit, 2, 2);
		// The notice sits at world (1000, 3, 10), in front of the UI camera, and is then taken out
		// of the running objects so that only copies of it appear.
		GameObject notice = Panel ("u", null);
		notice.transform.position = new Vector3 (1000, 3, 10);
		Engine.Prefab (notice);

		// GunHanddle reaches the FPS camera through the children named FPSmain and FPSCamera, so
		// these names must stay.
		GameObject states = Make ("GameStates", null, 0, 0, 0), player = Make ("Player", null, 0, 2, 0), main = Make ("FPSmain", player, 0, 0, 0);
		player.tag = "Player";
		var fps = Make ("FPSCamera", main, 0, 0, 0).AddComponent<Camera> ();
		fps.tag = "MainCamera";
		GameObject view = Make ("GunView", main, 0, 0, 0);
		Make ("eCamera", main, 0, 0, 0, false);
		player.AddComponent<AudioSource> ();
		player.AddComponent<FPSInputController> ();
		player.AddComponent<PlayerrottationHandling> ();
		// gun2 starts hidden so that only index 0 is shown, which is the gun SwitchGun hides
		// first.
		player.AddComponent<GunHanddle> ().guns = new [] { Make ("gun1", view, 0, 0, 0), Make ("gun2", view, 0, 0, 0, false) };
		var buttons = player.AddComponent<ButtonsRaycasting> ();
		buttons.uicam = ui;
		buttons.script = states;

		var game = states.AddComponent<GAMEStates> ();
		game.failed = failed;
		game.pause = pause;
		game.complete = complete;
		game.butttons = butttons;
		game.exit = exit;
		game.sitbutttons = sit;
		game.allmanus = allmanus;
		game.loading = Panel ("loading", cam, false);
		game.player = player;
		game.mi = Text ("missiles", butttons);
		var count = states.AddComponent<DeadEnemyCountScritp> ();
		count.ke = Text ("kills", butttons);
		count.te = Text ("goal", butttons);
		var health = states.AddComponent<PlayerHealthScript> ();
		health.player = player;
		health.health = Text ("health", butttons);
		var move = states.AddComponent<PlayerMovement2> ();
		move.player = player;
		move.buttons = butttons;
		move.ncam = fps.gameObject;
		move.gcam = view;
		move.c1 = Make ("c1", null, 10, 0, 0);
		// c2 is also the spot where SimpleAnimController waits for the soldier. The soldier starts
		// there at the origin, under a rig that is off, so its script does not run until the rig
		// is switched on.
		move.c2 = move.positon = Make ("c2", null, 0, 0, 0);
		move.c3 = Make ("c3", null, -10, 0, 0);
		move.soldier = Make ("soldier", Make ("soldierrig", null, 0, 0, 0, false), 0, 0, 0);
		var run = move.soldier.AddComponent<SimpleAnimController> ();
		// The clip is registered under "run", the name RestValue plays.
		run.run = Clip (move.soldier.AddComponent<Animation> (), "run", 1);
		run.movement = move;

		// The enemy: a prefab that EnemyCreatScript copies. Its own box is a trigger, so that shots
		// meet head, body and legs.
		GameObject enemy = Make ("Enemy", null, 0, 0, 0), pelvis = Make ("Pelvis", enemy, 0, 0, 0), bar = Make ("health", enemy, 0, 2.5f, 0, false);
		// The rigidbody makes the enemy's own box the body that Engine.Triggers tests against
		// trigger boxes such as Enemycolider; the enemy's scripts then receive OnTriggerEnter.
		enemy.AddComponent<Rigidbody> ();
		var box = enemy.AddComponent<BoxCollider> ();
		box.isTrigger = true;
		// The box spans y 0 to 2 above the enemy's origin.
		box.center = new Vector3 (0, 1, 0);
		box.size = new Vector3 (1, 2, 1);
		var anim = enemy.AddComponent<Animation> ();
		var soldier = enemy.AddComponent<SoldierScript> ();
		soldier.fire = Clip (anim, "fire", 1);
		soldier.sit = Clip (anim, "sit", 1);
		soldier.u = notice;
		Part ("legs", pelvis, 0.5f, 1);
		Part ("body", pelvis, 1.3f, 0.6f);
		Part ("head", pelvis, 1.85f, 0.5f);
		Make ("Soldier", enemy, 0, 0, 0);
		Make ("Soldierd", enemy, 0, 0, 0, false);
		Make ("ArtilleryStrike", enemy, 0, 0, 0, false);
		GameObject gun = Make ("gun", enemy, 0, 1, 0);
		gun.AddComponent<AudioSource> ();
		soldier.gun = gun.AddComponent<EnemyGunScript> ();
		bar.AddComponent<AudioSource> ();
		var power = bar.AddComponent<EnemyHealthScript> ();
		power.enemypower = new Sprite [6];
		// Index 0 gets "power6" and index 5 gets "power1".
		for (int k = 0; k < 6; k++) power.enemypower [k] = new Sprite { name = "power" + (6 - k) };
		power.dead = new AudioClip ();
		power.headdead = new AudioClip ();
		Make ("bar-2", bar, 0, 0, 0).AddComponent<SpriteRenderer> ();
		// Taking the template and all its children out of Engine.objects stops its scripts from
		// running and keeps its boxes out of raycasts and triggers. Copies made with Instantiate
		// join the scene.
		Engine.Prefab (enemy);

		// Four spawn points 40 ahead, each walking straight at the player's line through Enemycolider.
		var spawner = Make ("EnemyCreat", null, 0, 0, 0).AddComponent<EnemyCreatScript> ();
		spawner.Enemy = enemy;
		spawner.player = player.transform;
		spawner.locations = new Transform [4];
		spawner.look = new Transform [4];
		for (int k = 0; k < 4; k++) {
			// Spawn points sit at x = -6, -2, 2, 6 with z = 40, and each look point lies straight
			// behind its spawn at z = 0.
			spawner.locations [k] = Make ("spawn" + k, null, k * 4 - 6, 0, 40).transform;
			spawner.look [k] = Make ("look" + k, null, k * 4 - 6, 0, 0).transform;
		}
		// The wall's box spans x -20 to 20, y -1 to 3 and z 19.5 to 20.5, halfway between the
		// spawns and the player's line.
		var wall = Make ("Enemycolider", null, 0, 1, 20).AddComponent<BoxCollider> ();
		wall.isTrigger = true;
		wall.size = new Vector3 (40, 4, 1);
	}
}
