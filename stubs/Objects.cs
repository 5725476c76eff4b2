// Stand-in for the Unity 4 engine's objects (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour) and for the engine's own frame loop, scene loading, coroutines and triggers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string objectName;
		internal bool dead;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object equals null, as in Unity.
		static bool Gone (Object o) { return (object)o == null || o.dead; }
		public static bool operator == (Object a, Object b) { return Gone (a) ? Gone (b) : (object)a == (object)b; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !Gone (o); }
		public override bool Equals (object o) { return base.Equals (o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		public static void Destroy (Object obj) { Destroy (obj, 0); }
		public static void Destroy (Object obj, float t) { if (obj) Engine.doomed.Add (new KeyValuePair<Object, float> (obj, t)); }

		/// <summary>Copies a GameObject with its children and components; references inside the
		/// original point to the copy's counterparts.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object> ();
			// Only a GameObject can be copied here, since any other Object fails the cast. The
			// rotation argument is ignored and the copy keeps the original's name, whereas Unity
			// also clones single components, applies the rotation and appends "(Clone)".
			GameObject copy = ((GameObject)original).Copy (map, null);
			foreach (var pair in map) {
				if (!(pair.Key is Component) || pair.Key is Transform) continue;
				for (Type t = pair.Key.GetType (); t != typeof (Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue (pair.Key);
						Object o = v as Object, m;
						// Every field is copied, private and non-serialized ones included, while
						// Unity's clone copies only serialized fields.
						f.SetValue (pair.Value, o != null && map.TryGetValue (o, out m) ? m : v);
					}
				}
				var b = pair.Value as MonoBehaviour;
				if (b != null) b.started = false;
			}
			copy.transform.position = position;
			return copy;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> comps = new List<Component> ();
		bool self = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { self = value; }
		public Animation animation { get { return GetComponent<Animation> (); } }

		public T GetComponent<T> () where T : Component {
			foreach (Component c in comps) if (c is T) return (T)c;
			return null;
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.go = this;
			comps.Add (c);
			return c;
		}

		/// <summary>
		/// The name is matched whole; there is no "/" path lookup as Unity's Find allows.
		/// </summary>
		public static GameObject Find (string name) { return Engine.objects.Find (g => g.activeInHierarchy && g.name == name); }
		public static GameObject FindWithTag (string tag) { return Engine.objects.Find (g => g.activeInHierarchy && g.tag == tag); }

		internal GameObject Copy (Dictionary<Object, Object> map, Transform parent) {
			var c = new GameObject (name) { tag = tag, self = self };
			map [this] = c;
			c.transform.Attach (parent);
			c.transform.localPosition = transform.localPosition;
			c.transform.localEulerAngles = transform.localEulerAngles;
			c.transform.localScale = transform.localScale;
			foreach (Component k in comps) {
				if (k is Transform) continue;
				var n = (Component)Activator.CreateInstance (k.GetType ());
				n.go = c;
				c.comps.Add (n);
				map [k] = n;
			}
			foreach (Transform child in transform) child.gameObject.Copy (map, c.transform);
			return c;
		}
	}

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public T GetComponent<T> () where T : Component { return go.GetComponent<T> (); }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
	}

	/// <summary>Position and angles are kept local; world ones add the parent's (no rotation of
	/// children with their parent).</summary>
	public class Transform : Component, IEnumerable {
		public Vector3 localPosition, localScale = Vector3.one;
		Vector3 angles;
		Transform parentTransform;
		readonly List<Transform> kids = new List<Transform> ();

		static Vector3 Wrap (Vector3 v) { return new Vector3 ((v.x % 360 + 360) % 360, (v.y % 360 + 360) % 360, (v.z % 360 + 360) % 360); }
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Vector3 localEulerAngles { get { return angles; } set { angles = Wrap (value); } }
		public Vector3 eulerAngles {
			get { return parentTransform == null ? angles : Wrap (parentTransform.eulerAngles + angles); }
			set { angles = Wrap (parentTransform == null ? value : value - parentTransform.eulerAngles); }
		}
		/// <summary>Setting the parent keeps the world position and angles.</summary>
		public Transform parent {
			get { return parentTransform; }
			set { Vector3 p = position, e = eulerAngles; Attach (value); position = p; eulerAngles = e; }
		}
		internal void Attach (Transform p) {
			if (parentTransform != null) parentTransform.kids.Remove (this);
			parentTransform = p;
			if (p != null) p.kids.Add (this);
		}
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public Transform FindChild (string name) { return kids.Find (k => k.name == name); }
		public IEnumerator GetEnumerator () { return kids.ToArray ().GetEnumerator (); }

		double Rad (float degrees) { return degrees * Math.PI / 180; }
		public Vector3 forward {
			get { double x = Rad (eulerAngles.x), y = Rad (eulerAngles.y); return new Vector3 ((float)(Math.Sin (y) * Math.Cos (x)), (float)-Math.Sin (x), (float)(Math.Cos (y) * Math.Cos (x))); }
		}
		public Vector3 right {
			get { double y = Rad (eulerAngles.y); return new Vector3 ((float)Math.Cos (y), 0, (float)-Math.Sin (y)); }
		}
		public Vector3 up {
			get { double x = Rad (eulerAngles.x), y = Rad (eulerAngles.y); return new Vector3 ((float)(Math.Sin (y) * Math.Sin (x)), (float)Math.Cos (x), (float)(Math.Cos (y) * Math.Sin (x))); }
		}
		/// <summary>Turns to face the target: yaw and pitch, no roll.</summary>
		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			if (d.magnitude == 0) return;
			double flat = Math.Sqrt (d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3 ((float)(-Math.Atan2 (d.y, flat) * 180 / Math.PI), (float)(Math.Atan2 (d.x, d.z) * 180 / Math.PI), 0);
		}
		public void Translate (float x, float y, float z) { position = position + right * x + up * y + forward * z; }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print (object message) { Debug.Log (message); }

		/// <summary>Runs the named method as a coroutine; a missing one is logged, as Unity does.</summary>
		public void StartCoroutine (string methodName, object value) {
			MethodInfo m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) {
				Debug.Log ("Coroutine '" + methodName + "' couldn't be started!");
				return;
			}
			var r = new Engine.Routine { owner = this, body = (IEnumerator)m.Invoke (this, new [] { value }), frame = Time.frameCount };
			if (r.Step ()) Engine.routines.Add (r);
		}
	}

	/// <summary>The engine's part: scenes registered by name, and one frame per call.</summary>
	public static class Engine {
		public const float step = 1 / 30f;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>> ();
		internal static string level, next;
		static HashSet<Tuple<Collider, Collider>> inside = new HashSet<Tuple<Collider, Collider>> ();

		internal class Routine {
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal float wait;
			internal int frame;
			internal bool Step () {
				if (!body.MoveNext ()) return false;
				var w = body.Current as WaitForSeconds;
				wait = w == null ? 0 : w.seconds;
				return true;
			}
		}

		/// <summary>Takes a GameObject and its children out of the running scene.</summary>
		public static void Prefab (GameObject prefab) {
			objects.Remove (prefab);
			foreach (Transform child in prefab.transform) Prefab (child.gameObject);
		}

		/// <summary>Destroys the running scene and builds the one registered under name.</summary>
		public static void Load (string name) {
			foreach (GameObject g in objects.ToArray ()) Kill (g);
			routines.Clear ();
			doomed.Clear ();
			inside.Clear ();
			level = name;
			scenes [name] ();
		}

		/// <summary>
		/// Only Start, Update, coroutines, LateUpdate and OnTriggerEnter run in this stub. Awake,
		/// OnEnable, OnDisable, FixedUpdate and OnTriggerExit are never called, unlike Unity.
		/// deltaTime is a fixed 1/30 s times timeScale rather than measured time.
		/// </summary>
		public static void Frame () {
			Time.frameCount++;
			Time.deltaTime = step * Time.timeScale;
			var live = new List<MonoBehaviour> ();
			foreach (GameObject g in objects)
				if (g.activeInHierarchy) foreach (Component c in g.comps) if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) live.Add ((MonoBehaviour)c);
			foreach (MonoBehaviour b in live) if (!b.started) { b.started = true; Call (b, "Start"); }
			foreach (MonoBehaviour b in live) Call (b, "Update");
			foreach (Routine r in routines.ToArray ()) {
				if (r.owner.dead || !r.owner.gameObject.activeInHierarchy) routines.Remove (r);
				else if (r.frame < Time.frameCount && (r.wait -= Time.deltaTime) <= 1e-4f && !r.Step ()) routines.Remove (r);
			}
			foreach (MonoBehaviour b in live) Call (b, "LateUpdate");
			Triggers ();
			var later = new List<KeyValuePair<Object, float>> ();
			foreach (var d in doomed) {
				if (d.Value <= 1e-4f) Kill (d.Key);
				else later.Add (new KeyValuePair<Object, float> (d.Key, d.Value - Time.deltaTime));
			}
			doomed = later;
			Input.buttonDown = Input.buttonUp = false;
			Input.keyDown = KeyCode.None;
			if (next != null) { string n = next; next = null; Load (n); }
		}

		static void Call (MonoBehaviour b, string method, params object [] args) {
			if (b.dead || !b.enabled || !b.gameObject.activeInHierarchy) return;
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { if (m != null) m.Invoke (b, args); }
			catch (TargetInvocationException e) { Debug.Log (e.InnerException); }
		}

		static void Kill (Object o) {
			if (o.dead) return;
			o.dead = true;
			var g = o as GameObject;
			if (!(o is GameObject)) { ((Component)o).go.comps.Remove ((Component)o); return; }
			foreach (Transform child in g.transform) Kill (child.gameObject);
			foreach (Component c in g.comps) c.dead = true;
			g.transform.Attach (null);
			objects.Remove (g);
		}

		internal static List<BoxCollider> Colliders () {
			var all = new List<BoxCollider> ();
			foreach (GameObject g in objects)
				if (g.activeInHierarchy) foreach (Component c in g.comps) if (c is BoxCollider && ((BoxCollider)c).enabled) all.Add ((BoxCollider)c);
			return all;
		}

		// A body (Rigidbody and collider) whose box starts to overlap a trigger's box gets OnTriggerEnter.
		static void Triggers () {
			var now = new HashSet<Tuple<Collider, Collider>> ();
			List<BoxCollider> all = Colliders ();
			foreach (BoxCollider body in all) {
				if (body.rigidbody == null) continue;
				foreach (BoxCollider trigger in all) {
					var pair = Tuple.Create<Collider, Collider> (body, trigger);
					if (!trigger.isTrigger || trigger.go == body.go || !body.Overlaps (trigger) || !now.Add (pair) || inside.Contains (pair)) continue;
					// Only the body's object is told. The trigger's own object gets no
					// OnTriggerEnter, unlike Unity, which sends it to both.
					foreach (Component c in body.go.comps.ToArray ()) if (c is MonoBehaviour) Call ((MonoBehaviour)c, "OnTriggerEnter", trigger);
				}
			}
			inside = now;
		}
	}
}
