/*
 * Tracks one enemy's health from hit flags and handles its death. resetvalues sets the flags, and
 * the next Update applies them to power, which starts at 6: a head hit sets it to 0, a body hit
 * subtracts 2 and a leg hit subtracts 1. The switch shows sprite enemypower[6 - power] on child
 * bar-2. At 0 or below it swaps the Soldier model for Soldierd, removes SoldierScript and adds one
 * to DeadEnemyCountScritp.deadEnemy, then destroys the parent about 98 frames later.
 */
using UnityEngine;

public class EnemyHealthScript : MonoBehaviour {

	int shownFrames;

	public Sprite[] enemypower;

	bool shoothead;
	bool shootbody;
	bool shootlegs;

	int power = 6;

	int deadFrames = 1;

	SpriteRenderer health;

	public AudioClip dead;
	public AudioClip headdead;

	// Use this for initialization
	void Start () {

		health = transform.FindChild ("bar-2").GetComponent<SpriteRenderer> ();

	}
	
	// Update is called once per frame
	void Update () {

		// The bar hides itself after 40 frames active. Death and the dying countdown keep
		// resetting shownFrames.
		if (gameObject.activeSelf) {
		
			shownFrames++;
		
			if(shownFrames == 40){
			
				shownFrames = 0;
				
			gameObject.SetActive(false);
						
			}
					
		}

		if (shoothead) {
		
			shoothead = false;
		
			audio.Stop ();

			audio.clip = headdead;

			audio.Play ();

			power = 0;
		
		}

		if (shootbody) {

			shootbody = false;

			power = power - 2;

			audio.Stop ();

			// The clip replays only while power stays above 2: a hit from 6 to 4 plays it, one
			// from 4 to 2 is silent.
			if(power > 2){
			
				audio.Play ();
			}
		}

		if (shootlegs) {
		
			shootlegs = false;

			power = power - 1;

			audio.Stop ();

			if(power > 1){
			
				audio.Play ();

			}
		}
			

		switch (power) {

		case 6:
		
			health.sprite = enemypower [0];

			break;
	
		case 5:
		
			health.sprite = enemypower [1];
		
			break;
		
		case 4:
		
			health.sprite = enemypower [2];
			
			break;
			
		case 3:
			
			health.sprite = enemypower [3];
			
			break;
			
		case 2:
			
			health.sprite = enemypower [4];
			
			break;

		case 1:
			
			health.sprite = enemypower [5];
			
			break;

		case 0:
			
			// The deadFrames == 1 check counts the kill only once. After that, deadFrames counts the
			// frames until removal.
			if(deadFrames == 1){
			
				health.gameObject.SetActive (false);
			
				transform.parent.FindChild("Pelvis").gameObject.SetActive(false);
			
				transform.parent.FindChild("Soldier").gameObject.SetActive(false);
			
				transform.parent.FindChild("Soldierd").gameObject.SetActive(true);

				Destroy(transform.parent.GetComponent<SoldierScript>());


				DeadEnemyCountScritp.deadEnemy+= 1;

				// A headshot has already set its own clip; a body or leg kill plays the death clip.
				if(audio.clip != headdead){

					audio.Stop ();

					audio.clip = dead;

					audio.Play ();
				}
				deadFrames = 2;
				shownFrames = 0;
			}

			
			break;

			
		// Catches negative power, such as a body hit at 1 giving -1, and runs the same death steps
		// as case 0.
		default:

			if(deadFrames == 1){

				transform.parent.FindChild("Pelvis").gameObject.SetActive(false);
				
				transform.parent.FindChild("Soldier").gameObject.SetActive(false);
					
				transform.parent.FindChild("Soldierd").gameObject.SetActive(true);

				health.gameObject.SetActive (false);

				Destroy(transform.parent.GetComponent<SoldierScript>());
					
				DeadEnemyCountScritp.deadEnemy+= 1;

				if(audio.clip != headdead){

					audio.Stop ();

					audio.clip = dead;

					audio.Play ();
				}

				deadFrames = 2;
				shownFrames = 0;
			}

			break;
		}

		// Counts deadFrames from 2 up to 100, then destroys the parent.
		if (deadFrames > 1) {
		
			deadFrames = deadFrames + 1;

			shownFrames = 0;

			if(deadFrames == 100){

				deadFrames = 0;

				Destroy(transform.parent.gameObject);
			}

		}

	}

	/// <summary>
	/// Several true flags all apply in one Update, in head, body, legs order: head plus body gives
	/// 0 then -2, which lands in default.
	/// </summary>
	public void resetvalues(bool head, bool body, bool legs){

		shoothead = head;
		shootbody = body;
		shootlegs = legs;

	}

}
