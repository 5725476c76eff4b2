/*
 * Turns left-button presses on colliders seen by uicam into game actions. Each frame it casts a
 * ray from uicam through the mouse position and, on a press, dispatches on the hit collider's
 * name. Gun buttons go to the GunHanddle on this object, cached in Start. Pause, exit and scene
 * buttons go to GAMEStates, and movement buttons go to PlayerMovement2; both are fetched from the
 * script object on each click. Several branches load an ad through AdController before acting.
 */
using UnityEngine;

public class ButtonsRaycasting : MonoBehaviour {

	public Camera uicam;

	GunHanddle gunHanddle;

	Ray ray;
	RaycastHit hit;

	public GameObject script;

	Vector3 pressScale;

	// Use this for initialization
	void Start () {
	
		// Added to the x and y of a pressed collider's local scale, leaving z untouched.
		pressScale = new Vector3 (0.1f, 0.1f, 0);

		gunHanddle = GetComponent<GunHanddle>();

	}
	
	// Update is called once per frame
	void Update () {

			ray = uicam.ScreenPointToRay(Input.mousePosition);

		if(Physics.Raycast (ray, out hit)){

			if(Input.GetMouseButtonDown(0)) {

				hit.collider.transform.localScale += pressScale;

				// Names must match exactly, and only the first matching branch runs.
				if(hit.collider.name == "gunchange"){

					gunHanddle.SwitchGun();
			
				}
			else if(hit.collider.name == "zoom"){
					gunHanddle.Zoom();
			}

					else if(hit.collider.name == "resume"){

						AdController.initAdWithSectionId("YOUR_AD_SECTION_ID_1",AdController.TYPE_DISPLAY);
						AdController.loadAd();
						script.GetComponent<GAMEStates>().ispause (false);

					}

					else if(hit.collider.name == "restart"){

						AdController.initAdWithSectionId("YOUR_AD_SECTION_ID_1",AdController.TYPE_DISPLAY);
						AdController.loadAd();
						script.GetComponent<GAMEStates>().resetvalue();
						// Reloads the current scene by name after GAMEStates resets its values.
						Application.LoadLevel(Application.loadedLevelName);

					}

					else if(hit.collider.name == "exit"){

						AdController.initAdWithSectionId("YOUR_AD_SECTION_ID_1",AdController.TYPE_DISPLAY);
						AdController.loadAd();
						script.GetComponent<GAMEStates>().isexit();

					}

					else if(hit.collider.name == "yes"){

						script.GetComponent<GAMEStates>().resetvalue();
						// Goes to ManuScene without loading an ad, unlike the menu button.
						Application.LoadLevel("ManuScene");

					}

					else if(hit.collider.name == "no"){

						AdController.initAdWithSectionId("YOUR_AD_SECTION_ID_2",AdController.TYPE_DISPLAY);
						AdController.loadAd();
						script.GetComponent<GAMEStates>().isexit();

					}

					else if(hit.collider.name == "menu"){

						AdController.initAdWithSectionId("YOUR_AD_SECTION_ID_2",AdController.TYPE_DISPLAY);
						AdController.loadAd();
						script.GetComponent<GAMEStates>().resetvalue();
						Application.LoadLevel("ManuScene");

					}

					else if(hit.collider.name == "next"){

						AdController.initAdWithSectionId("YOUR_AD_SECTION_ID_2",AdController.TYPE_DISPLAY);
						AdController.loadAd();
						// totalEnimies is static, so it survives the reload: from 6, each press of
						// next raises the target to 8, then 10.
						DeadEnemyCountScritp.totalEnimies += 2;
						script.GetComponent<GAMEStates>().resetvalue();
						Application.LoadLevel(Application.loadedLevelName);

					}

					else if(hit.collider.name == "pause"){

						script.GetComponent<GAMEStates>().ispause (true);

					}
					else if(hit.collider.name == "left"){
						script.GetComponent<PlayerMovement2>().LeftButton();
					}
					else if(hit.collider.name == "right"){
						script.GetComponent<PlayerMovement2>().RightButton();
					}
		else if(hit.collider.name == "updown"){
							script.GetComponent<GAMEStates>().issit();

				// GunView's state picks the direction: if it is showing, FPSCamera and GunView are
				// hidden and eCamera is shown, otherwise the reverse.
				if(transform.FindChild ("FPSmain").FindChild ("GunView").gameObject.activeSelf)
				{

					transform.FindChild ("FPSmain").FindChild ("FPSCamera").gameObject.SetActive (false);
					transform.FindChild ("FPSmain").FindChild ("GunView").gameObject.SetActive (false);
					transform.FindChild ("FPSmain").FindChild ("eCamera").gameObject.SetActive (true);
					
				}
				
				else
				{

					transform.FindChild ("FPSmain").FindChild ("FPSCamera").gameObject.SetActive (true);
					transform.FindChild ("FPSmain").FindChild ("GunView").gameObject.SetActive (true);
					transform.FindChild ("FPSmain").FindChild ("eCamera").gameObject.SetActive (false);
				}
			}

			}

			if(Input.GetMouseButtonDown(0)) {

				// Takes back the pressScale added on dispatch, returning the collider to its
				// earlier scale.
				hit.collider.transform.localScale -= pressScale;
				
		}

	}

}

	public void ongamecomplete(){

		// Uses the reference cached in Start, so it must not be called before Start has run.
		gunHanddle.Ongamecomplete ();

	}

}
