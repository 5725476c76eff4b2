/*
 * Main menu: Update raycasts the mouse through the UI camera, greys the pressed object and plays
 * the attached AudioSource, and on release handles Play (loads level select and requests an ad),
 * More and Rate (open store pages). Escape only requests an ad.
 */
using UnityEngine;

public class ManuSceneScript : MonoBehaviour {

	private RaycastHit hit ;
	public Camera uicam;
	private Ray ray;
	public GameObject soundsScreen;
	public GameObject buttons;
	
	
	void Start () {
	
	}
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
						AdController.initAdWithSectionId ("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
						AdController.loadAd ();
				}
		ray = uicam.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit)){			
			if(Input.GetMouseButtonUp(0)){
				
				if(hit.collider.name == "Play"){
					ButtonSelector(hit.collider.name, false);
					Application.LoadLevel("LevelsScene");
					AdController.initAdWithSectionId ("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
					AdController.loadAd ();
				}
				if(hit.collider.name == "More"){
					ButtonSelector(hit.collider.name, false);
					Application.OpenURL("market://search?q=pub:RedCode+Games");
				}
				if(hit.collider.name == "Rate"){
					ButtonSelector(hit.collider.name, false);
					Application.OpenURL("market://details?id=com.valdeza.commandowarshooterass");
				}
				
				
			}
			if(Input.GetMouseButtonDown(0)){
				
				ButtonSelector(hit.collider.name, true);
				audio.Play();
			}
			
		} 
	}
	
	/// <summary>
	/// Found by name, so each button's name must match a unique scene object.
	/// </summary>
	void ButtonSelector(string button, bool pressed){
		SpriteRenderer sr = GameObject.Find(button).GetComponent<SpriteRenderer>();
	
		if (pressed) {
			sr.color = Color.gray;
		}
		else{
			sr.color = Color.white;
		}
	}
	


}
