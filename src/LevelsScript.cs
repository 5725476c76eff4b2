/*
 * Level-select screen: Start lights up and enables the colliders of levels 0 through the saved
 * unlocked index, and Update raycasts the mouse against them. A press greys the button under the
 * pointer. Releasing on an object tagged "levels" sets the static enemy total for that level and
 * loads the game scene, while "back" or Escape returns to the menu and requests an ad.
 */
using UnityEngine;

public class LevelsScript : MonoBehaviour {

	public GameObject[] levels;
	private Ray ray;
	private RaycastHit hit;
	
	void Start () {
		int unlocked = PlayerPrefs.GetInt ("opl");
		// Inclusive bound: with opl at 0 only level 0 opens, and with opl at 3 levels 0 to 3 open.
		for(int j = 0; j <= unlocked; j ++){
			levels[j].GetComponent<SpriteRenderer>().color = Color.white;  
			levels[j].GetComponent<BoxCollider>().enabled = true;

					}
	}
	
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
						transform.FindChild ("bg").gameObject.SetActive (false);
						transform.FindChild ("loading").gameObject.SetActive (true);
						Application.LoadLevel ("ManuScene");
						AdController.initAdWithSectionId ("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
						AdController.loadAd ();
				}
	
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// The same raycast hit serves both the press and the release checks in one frame.
		if (Physics.Raycast(ray, out hit)){			
			if(Input.GetMouseButtonUp(0)){
				if(hit.collider.tag == "levels"){
				ButtonSelector(hit.collider.name, false);
				// Level name n maps to a total of 6 + 2n, for example "4" gives 14; GAMEStates
				// uses this total for missiles and to decide which level to unlock on completion.
				if(hit.collider.name == "0"){

					DeadEnemyCountScritp.totalEnimies = 6 ;
				}
				if(hit.collider.name == "1"){

					DeadEnemyCountScritp.totalEnimies = 8 ;
				}
				if(hit.collider.name == "2"){
					
					DeadEnemyCountScritp.totalEnimies = 10;
				}
				if(hit.collider.name == "3"){
					
					DeadEnemyCountScritp.totalEnimies = 12;
				}
				if(hit.collider.name == "4"){
					
					DeadEnemyCountScritp.totalEnimies = 14 ;
				}
				if(hit.collider.name == "5"){
					
					DeadEnemyCountScritp.totalEnimies = 16;
				}
				if(hit.collider.name == "6"){
					
					DeadEnemyCountScritp.totalEnimies = 18 ;
				}
				if(hit.collider.name == "7"){
					
					DeadEnemyCountScritp.totalEnimies = 20;
				}
				if(hit.collider.name == "8"){
					
					DeadEnemyCountScritp.totalEnimies = 22;
				}
				if(hit.collider.name == "9"){
					
					DeadEnemyCountScritp.totalEnimies = 24;
				}
				if(hit.collider.name == "10"){
					
					DeadEnemyCountScritp.totalEnimies = 26;
				}
				transform.FindChild("bg").gameObject.SetActive(false);
				transform.FindChild("loading").gameObject.SetActive(true);
				Application.LoadLevel("Demo 1");
				}
				if(hit.collider.name == "back"){
					AdController.initAdWithSectionId ("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
					AdController.loadAd ();
					ButtonSelector(hit.collider.name, false);
						transform.FindChild("bg").gameObject.SetActive(false);
						transform.FindChild("loading").gameObject.SetActive(true);
					Application.LoadLevel("ManuScene");
				}
				
			}
			// Greys whatever collider is under the pointer on press; the release branches set it
			// back to white.
			if(Input.GetMouseButtonDown(0)){
				
				ButtonSelector(hit.collider.name, true);
			}
			
		} 
	}
	
	/// <summary>
	/// Looks the object up by name across the whole scene, so button names must be unique.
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
