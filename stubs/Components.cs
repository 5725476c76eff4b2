// Stand-in for the Unity 4 engine's built-in components and assets: cameras, box colliders and
// raycasts, rigidbodies, audio, animation, sprites and text.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Camera : Behaviour {
		/// <summary>
		/// rect is never read in this stub; ScreenPointToRay and WorldToScreenPoint always use the
		/// whole screen, unlike Unity, which maps through the camera's viewport rect.
		/// </summary>
		public Rect rect = new Rect (0, 0, 1, 1);
		public bool orthographic;
		public float orthographicSize = 5, fieldOfView = 60;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main {
			get {
				GameObject g = Engine.objects.Find (o => o.activeInHierarchy && o.tag == "MainCamera" && o.GetComponent<Camera> () != null);
				return g == null ? null : g.GetComponent<Camera> ();
			}
		}

		// Half the view's height at distance 1 (perspective) or in world units (orthographic).
		float Half (float distance) { return orthographic ? orthographicSize : distance * (float)Math.Tan (fieldOfView * Math.PI / 360); }
		const float aspect = (float)Screen.width / Screen.height;

		public Ray ScreenPointToRay (Vector3 p) {
			Transform t = transform;
			Vector3 side = t.right * ((p.x / Screen.width * 2 - 1) * Half (1) * aspect) + t.up * ((p.y / Screen.height * 2 - 1) * Half (1));
			return orthographic ? new Ray (t.position + side, t.forward) : new Ray (t.position, t.forward + side);
		}

		public Vector3 WorldToScreenPoint (Vector3 p) {
			Transform t = transform;
			Vector3 d = p - t.position;
			float z = Vector3.Dot (d, t.forward), h = Half (z);
			return new Vector3 ((Vector3.Dot (d, t.right) / (h * aspect) + 1) * Screen.width / 2, (Vector3.Dot (d, t.up) / h + 1) * Screen.height / 2, z);
		}
	}

	public class Collider : Component {
		public bool enabled = true, isTrigger;
	}

	/// <summary>An axis-aligned box: position + center, size times scale.</summary>
	public class BoxCollider : Collider {
		public Vector3 center, size = Vector3.one;
		internal Vector3 Min { get { return transform.position + center - Vector3.Scale (size, transform.localScale) * 0.5f; } }
		internal Vector3 Max { get { return transform.position + center + Vector3.Scale (size, transform.localScale) * 0.5f; } }
		internal bool Overlaps (BoxCollider o) {
			for (int k = 0; k < 3; k++) if (Min [k] > o.Max [k] || Max [k] < o.Min [k]) return false;
			return true;
		}
	}

	public static class Physics {
		/// <summary>The nearest active, enabled, non-trigger box the ray crosses.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hit) {
			hit = new RaycastHit ();
			float best = float.MaxValue;
			foreach (BoxCollider c in Engine.Colliders ()) {
				if (c.isTrigger) continue;
				float near = 0, far = best;
				for (int k = 0; k < 3 && near <= far; k++) {
					float o = ray.origin [k], d = ray.direction [k], lo = c.Min [k], hi = c.Max [k];
					if (Math.Abs (d) < 1e-9) { if (o < lo || o > hi) far = -1; continue; }
					float a = (lo - o) / d, b = (hi - o) / d;
					near = Math.Max (near, Math.Min (a, b));
					far = Math.Min (far, Math.Max (a, b));
				}
				if (near <= far && near < best) { best = near; hit.collider = c; }
			}
			return hit.collider != null;
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class AudioClip : Object {}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Nothing is heard, and isPlaying turns true even with no clip set, unlike Unity, which
		/// does not play without a clip.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class AnimationClip : Object {
		public float length;
	}

	public class AnimationState {
		public float length;
	}

	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip> ();
		string playing;
		public WrapMode wrapMode;
		/// <summary>
		/// An unknown name throws KeyNotFoundException in this stub, where Unity returns null.
		/// </summary>
		public AnimationState this [string name] { get { return new AnimationState { length = clips [name].length }; } }
		public void AddClip (AnimationClip clip, string newName) { clips [newName] = clip; }
		public void Play (string name) { if (clips.ContainsKey (name)) playing = name; }
		public void Stop () { playing = null; }
		public bool IsPlaying (string name) { return playing == name; }
	}

	public class Sprite : Object {}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component {
		public string text;
		public Color color = Color.white;
	}
}
