/*
 * Drives the level's end states (pause, fail, complete, exit and a sit toggle), switching UI
 * panels, Time.timeScale, global audio volume and the player's shooting and FPS input together.
 * Start reads the unlocked-level index from PlayerPrefs and grants missiles from the level's enemy
 * total. Update shows the missile count and runs the fail and complete sequences frame by frame.
 * isfailed and iscomplete only set flags and disable the player; their panel appears 40 frames
 * later in Update. resetvalue restores time, audio and the static counters shared with other
 * scripts before a reload.
 */
using UnityEngine;

public class GAMEStates : MonoBehaviour {
	public GameObject failed;
	public GameObject pause;
	public GameObject complete;
	public GameObject butttons ;
	public GameObject exit;
	public GameObject sitbutttons;
	public  GameObject allmanus;
	public GameObject loading;
	public GameObject player;
	/// <summary>
	/// Static, so SoldierScript spends it directly; Start sets it to 1 for totals of 16 or more and
	/// 2 for 20 or more, otherwise it keeps whatever value it already had.
	/// </summary>
	public static int missiles;
	public TextMesh mi;
	private bool isfailing;
	private bool iscompleting;
	private int counter;
	private bool ispaused;
	private bool isreset;
	public static bool issita = false;
	private int unlocked ;
	void Start () {
		unlocked = PlayerPrefs.GetInt ("opl");
		// Both checks can pass: a total of 20 sets 1 and then 2, so 2 remains, while a total of 18
		// ends at 1.
		if(DeadEnemyCountScritp.totalEnimies >= 16){
			missiles = 1;
		}
		if(DeadEnemyCountScritp.totalEnimies >= 20){
			missiles = 2;
		}
	}
	void Update() {
		mi.text = missiles.ToString ();
		if (ispaused) {
						Time.timeScale = 0;
						AudioListener.volume = 0;
				}

		// isreset is never cleared here, so after resetvalue every later frame sets time back to
		// 1.
		if (isreset) {
						Time.timeScale = 1;
				}
						print (Time.timeScale);
		if (Input.GetKeyDown (KeyCode.Escape)) {
						isexit ();
				}

	
		// Counts frames, not seconds; Update keeps running while timeScale is 0, so the counter
		// still advances after the freeze at frame 20 until the failed panel shows at frame 40.
		if (isfailing) {
						counter = counter + 1;
						if (counter == 20) {
								Time.timeScale = 0;
								AudioListener.volume = 0;
						} 
						if (counter == 40) {
								counter = 0;

								isfailing = false;
								failed.SetActive (true);
								Time.timeScale = 0;
								AudioListener.volume = 0;
						}
				
				
		} 



				// Uses the same shared counter and 20/40 frame steps as the fail sequence, ending
				// on the complete panel.
				if (iscompleting) {
						counter = counter + 1;
						if (counter == 20) {
								Time.timeScale = 0;
								AudioListener.volume = 0;
						} 
						if (counter == 40) {
								counter = 0;
								iscompleting = false;
								complete.SetActive (true);
						}
				
				
				} 
}
	/// <summary>
	/// on true opens the pause panel and stops shooting and movement; false restores buttons, time,
	/// audio and input.
	/// </summary>
	public void ispause(bool on){
		// Pausing leaves time running in this call; Update applies timeScale 0 and mutes audio
		// from the next frame while ispaused is true.
		if (on) {
			butttons.SetActive (false);
			pause.SetActive (true);
			ispaused=true;
			player.GetComponent<GunHanddle>().Ongamecomplete();
			player.GetComponent<FPSInputController>().enabled = false;
				} else {
			butttons.SetActive (true);
			pause.SetActive (false);
			ispaused = false;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			player.GetComponent<FPSInputController>().enabled = true;
			
			
		}
		
	}
	public void isfailed(){
		butttons.SetActive (false);
		isfailing = true;
		player.GetComponent<GunHanddle>().Ongamecomplete();
		player.GetComponent<FPSInputController>().enabled = false;

	}
	public void iscomplete(){
		// The next level unlocks only when the current level's enemy total matches the highest
		// unlocked index, so replaying an earlier level never advances "opl". Example: 10 enemies
		// with unlocked == 2 stores 3.
		if (DeadEnemyCountScritp.totalEnimies == 6 && unlocked == 0) {
			PlayerPrefs.SetInt ("opl", unlocked + 1);
				}  
		else if(DeadEnemyCountScritp.totalEnimies == 8  && unlocked == 1) {
			PlayerPrefs.SetInt ("opl", unlocked + 1);

		}
		else if(DeadEnemyCountScritp.totalEnimies == 10 && unlocked == 2) {
			PlayerPrefs.SetInt ("opl", unlocked + 1);
			
		}
		else if(DeadEnemyCountScritp.totalEnimies == 12 && unlocked == 3) {
			PlayerPrefs.SetInt ("opl", unlocked + 1);
			
		}
		else if(DeadEnemyCountScritp.totalEnimies == 14  && unlocked == 4) {
			PlayerPrefs.SetInt ("opl", unlocked + 1);
			
		}
		else if(DeadEnemyCountScritp.totalEnimies == 16 && unlocked == 5) {
			PlayerPrefs.SetInt ("opl", unlocked + 1);
			
		}
		else if(DeadEnemyCountScritp.totalEnimies == 18 && unlocked == 6) {
			PlayerPrefs.SetInt ("opl", unlocked + 1);
			
		}
		else if(DeadEnemyCountScritp.totalEnimies == 20  && unlocked == 7) {
			PlayerPrefs.SetInt ("opl", unlocked + 1);
			
		}
		else if(DeadEnemyCountScritp.totalEnimies == 22 && unlocked == 8) {
			PlayerPrefs.SetInt ("opl", unlocked + 1);
			
		}
		// Runs whether or not a level was unlocked above, so every completion hides the buttons
		// and starts the completion sequence.
		butttons.SetActive (false);
		iscompleting = true;
		player.GetComponent<GunHanddle>().Ongamecomplete();
		player.GetComponent<FPSInputController>().enabled = false;
	}
	/// <summary>
	/// Static fields keep their values across scene loads, so the missile count, dead-enemy count,
	/// health and sit state are reset here by hand; Start grants missiles again from the enemy
	/// total.
	/// </summary>
	public void resetvalue(){
		ispaused = false;
		isreset = true;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		loading.SetActive (true);
		missiles =0;
		DeadEnemyCountScritp.deadEnemy = 0;
		PlayerHealthScript.playerhealth = 200;
		issita = false;




	}
	public void isexit(){

		// Escape toggles the exit panel; closing it resumes time, audio and input only when no
		// pause, complete or failed panel is showing, so an end screen stays frozen.
		if (!exit.activeSelf) {
			allmanus.SetActive(false);
			exit.SetActive(true);
			Time.timeScale=0;
			AudioListener.volume=0;
			player.GetComponent<GunHanddle>().Ongamecomplete();
			player.GetComponent<FPSInputController>().enabled = false;
				}
		else{
			allmanus.SetActive(true);
			exit.SetActive(false);
			if(!pause.activeSelf && !complete.activeSelf &&!failed.activeSelf){
			Time.timeScale=1;
			AudioListener.volume=1;
			player.GetComponent<FPSInputController>().enabled = true;
		}
		
	}
}
	/// <summary>
	/// Showing the sit buttons means standing (issita false, input on); hiding them means sitting
	/// (issita true, input off); resetvalue clears issita.
	/// </summary>
	public void issit(){
		
		if (!sitbutttons.activeSelf) {
			
			sitbutttons.SetActive(true);
			issita = false;
			player.GetComponent<FPSInputController>().enabled = true;
		}
		else{
			issita = true;
			sitbutttons.SetActive(false);
			player.GetComponent<FPSInputController>().enabled = false;
			
		}
		
	}



}
