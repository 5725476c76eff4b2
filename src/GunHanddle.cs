using UnityEngine;

/// <summary>
/// The player's gun: a press that hits no button fires through the centre of the FPS camera, and
/// a hit on head, body or legs hurts that soldier.
/// </summary>
public class GunHanddle : MonoBehaviour {

	public GameObject[] guns;

	public float normalview = 60;
	public float zoomview = 30;

	Camera fpscam;
	Camera uicam;

	bool iszoom;

	int gun;

	Ray ray;
	RaycastHit hit;

	// Use this for initialization
	void Start () {

		fpscam = transform.FindChild ("FPSmain").FindChild ("FPSCamera").GetComponent<Camera> ();

		uicam = GameObject.FindWithTag ("uicam").GetComponent<Camera> ();

	}
	
	// Update is called once per frame
	void Update () {

		// No shot while paused or crouched, or when the press is on a button.
		if (Input.GetMouseButtonDown (0) && Time.timeScale == 1 && fpscam.gameObject.activeInHierarchy) {

			if (Physics.Raycast (uicam.ScreenPointToRay (Input.mousePosition), out hit)) {

				return;
			}

			audio.Play ();

			ray = fpscam.ScreenPointToRay (new Vector3 (Screen.width / 2, Screen.height / 2, 0));

			if (Physics.Raycast (ray, out hit)) {

				string part = hit.collider.name;

				if (part == "head" || part == "body" || part == "legs") {

					GameObject health = hit.collider.transform.root.FindChild ("health").gameObject;

					health.SetActive (true);

					health.GetComponent<EnemyHealthScript> ().resetvalues (part == "head", part == "body", part == "legs");

				}
			}
		}

	}

	/// <summary>
	/// Shows the next gun model and hides the current one.
	/// </summary>
	public void SwitchGun(){

		guns [gun].SetActive (false);

		gun = (gun + 1) % guns.Length;

		guns [gun].SetActive (true);

	}

	public void Zoom(){

		iszoom = !iszoom;

		fpscam.fieldOfView = iszoom ? zoomview : normalview;

	}

	/// <summary>
	/// Stops shooting: zoom off and the shot sound stopped.
	/// </summary>
	public void Ongamecomplete(){

		iszoom = false;

		fpscam.fieldOfView = normalview;

		audio.Stop ();

	}

}
