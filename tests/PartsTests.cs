/*
 * Builds small scenes by hand to test lookat, UIViewport and animation on hosts wired as a scene
 * would wire them. Scene registers a build callback under "parts" in Engine.scenes and loads it,
 * and the tests then step Engine.Frame directly instead of going through Program.Run. References
 * set inside the callback reach the test through captured locals.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Components that no scene of the game holds, each on a host built as a scene would.</summary>
public class PartsTests {
	static GameObject Make (string name, float x, float y, float z) {
		var g = new GameObject (name);
		g.transform.position = new Vector3 (x, y, z);
		return g;
	}

	static void Scene (Action build) {
		Engine.scenes ["parts"] = build;
		Engine.Load ("parts");
		// PartsTests does not derive from Game, so timeScale, which other tests leave at 0, is
		// reset here.
		Time.timeScale = 1;
	}

	[Fact]
	public void LookatFacesOneOfItsThreeTargets () {
		lookat look = null;
		Scene (() => {
			look = Make ("host", 0, 0, 0).AddComponent<lookat> ();
			look.firstlocation = Make ("a", 10, 0, 0).transform;
			look.secondlocation = Make ("b", 0, 0, 10).transform;
			look.thirdlocation = Make ("c", -10, 0, 0).transform;
		});
		Engine.Frame ();
		// The test accepts any of the three headings: 90 toward a, 0 toward b and 270 toward c.
		Assert.Contains (Math.Round (look.transform.eulerAngles.y), new double [] { 90, 0, 270 });
	}

	[Fact]
	public void UIViewportFollowsItsCornersOnTheSourceCamera () {
		Camera cam = null;
		Scene (() => {
			var source = Make ("source", 0, 0, 0).AddComponent<Camera> ();
			source.orthographic = true;
			GameObject host = Make ("viewport", 0, 0, 0);
			cam = host.AddComponent<Camera> ();
			var view = host.AddComponent<UIViewport> ();
			view.sourceCamera = source;
			view.fullSize = 2;
			view.topLeft = Make ("topLeft", 0, 5, 1).transform;
			// The expected rect implies a source half-height of 5. The corners then map to
			// viewport (0.5, 1) and (1, 0.25), giving rect (0.5, 0.25, 0.5, 0.75) and
			// orthographicSize = fullSize × height = 2 × 0.75 = 1.5.
			view.bottomRight = Make ("bottomRight", 5f * Screen.width / Screen.height, -2.5f, 1).transform;
		});
		Engine.Frame ();
		Assert.Equal (0.5f, cam.rect.x, 3);
		Assert.Equal (0.25f, cam.rect.y, 3);
		Assert.Equal (0.5f, cam.rect.width, 3);
		Assert.Equal (0.75f, cam.rect.height, 3);
		Assert.Equal (1.5f, cam.orthographicSize, 3);
	}

	[Fact]
	public void ExcavatorFillsTheArmAtPark1AndEmptiesItAtPark2 () {
		animation exc = null;
		GameObject park2 = null;
		Scene (() => {
			exc = Make ("vehicle", 0, 0, 0).AddComponent<animation> ();
			exc.gameObject.AddComponent<Rigidbody> ();
			exc.gameObject.AddComponent<BoxCollider> ();
			exc.mudInMouth = Make ("mudInMouth", 0, 0, 0);
			exc.mudInDumper = Make ("mudInDumper", 0, 0, 0);
			exc.mudInMouth.SetActive (false);
			exc.mudInDumper.SetActive (false);
			exc.excArm = Make ("arm", 0, 0, 0);
			var arm = exc.excArm.AddComponent<Animation> ();
			exc.excArmAnimation = new AnimationClip { name = "dig", length = 3 };
			exc.excArmAnimation2 = new AnimationClip { name = "dump", length = 2 };
			arm.AddClip (exc.excArmAnimation, "dig");
			arm.AddClip (exc.excArmAnimation2, "dump");
			Make ("park1", 10, 0, 0).AddComponent<BoxCollider> ().isTrigger = true;
			park2 = Make ("park2", 20, 0, 0);
			park2.AddComponent<BoxCollider> ().isTrigger = true;
		});
		// Reaching park2 before park1 leaves park2 active, so dumping needs a loaded arm.
		Engine.Frame ();
		exc.transform.position = new Vector3 (20, 0, 0);
		Engine.Frame ();
		Assert.True (park2.activeSelf);
		exc.transform.position = new Vector3 (10, 0, 0);
		// At park1 the dig clip plays, and mudInMouth appears after 60 or 61 frames, not 59.
		for (int k = 0; k < 59; k++) Engine.Frame ();
		Assert.False (exc.mudInMouth.activeSelf);
		Assert.True (exc.excArm.animation.IsPlaying ("dig"));
		Engine.Frame ();
		Engine.Frame ();
		Assert.True (exc.mudInMouth.activeSelf);
		exc.transform.position = new Vector3 (20, 0, 0);
		// At park2 the dump clip plays and park2 is deactivated, and 60 frames later the mud has
		// moved from the mouth to the dumper.
		Engine.Frame ();
		Assert.False (park2.activeSelf);
		Assert.True (exc.excArm.animation.IsPlaying ("dump"));
		for (int k = 0; k < 60; k++) Engine.Frame ();
		Assert.False (exc.mudInMouth.activeSelf);
		Assert.True (exc.mudInDumper.activeSelf);
	}
}
