/*
 * Enemy soldier: walks forward 0.2 units per frame until it enters the Enemycolider trigger, then
 * faces the player and fires in cycles, with a sit clip after each fourth wait. Clicking the
 * airfire button spends a shared missile to start a frame-counted strike that hides the model,
 * counts a kill and destroys the object. Walking and facing run only at timeScale 1.
 */
using UnityEngine;
using System.Collections;

public class SoldierScript : MonoBehaviour {
    public EnemyGunScript gun ;
	public AnimationClip fire;
	public AnimationClip sit;
	bool istransform;
	Transform player;
	int firecounter = 0;
	public GameObject u;
	private GameObject notice;
	private Ray ray;
	private RaycastHit hit;
	public Camera uicam;
	bool isairfire;
	int strikeFrame;
	// Use this for initialization
	void Start () {

		istransform = true;
	
		player = GameObject.FindWithTag ("Player").transform;
		uicam = GameObject.FindWithTag ("uicam").GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () {
		// strikeFrame 0 means no strike; from 1 it counts frames, so the kill is counted at frame
		// 15 and the object is destroyed at frame 30.
		if(strikeFrame >  0){
			strikeFrame = strikeFrame+1;
				if( strikeFrame == 15){
				isairfire = true;
					DeadEnemyCountScritp.deadEnemy ++;
				}
				if(strikeFrame == 30 ){
					strikeFrame =0;
					isairfire = false;
				Destroy (gameObject);
			}
		}

		if(isairfire){
			transform.FindChild("Pelvis").gameObject.SetActive(false);
			transform.FindChild("Soldier").gameObject.SetActive(false);
			transform.FindChild("ArtilleryStrike").gameObject.SetActive(true);
		}

		
		ray = uicam.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit)){			
			if(Input.GetMouseButtonDown(0)){
			if(hit.collider.name == "airfire" && strikeFrame == 0){
					// Every soldier's Update sees the same click, so each live soldier not already
					// struck spends one missile as long as missiles remain.
					if(GAMEStates.missiles >= 1){
						GAMEStates.missiles --;
					    strikeFrame =1;	
					}
					else if(DeadEnemyCountScritp.totalEnimies < 16 ){
				notice = Instantiate ( u , u.transform.position, Quaternion.identity) as GameObject;
				Destroy(notice,1);
					}
				
			}
			}
			
		}


		
		if(istransform  && Time.timeScale ==1){
					transform.Translate( 0f, 0f , 0.2f );  
				}
		else if(Time.timeScale == 1){
					transform.LookAt(player );  
			}
	
	}
	void OnTriggerEnter(Collider other ) {
		if (other.name == "Enemycolider") {
			istransform = false ;
			animation.Stop();
			transform.LookAt(player );  
			// Kinematic stops physics from moving the soldier while it stands and fires.
			rigidbody.isKinematic  = true;
			fireanimationStart();
			
		}

	}
	void fireanimationStart(){
		gameObject.animation.Play (fire.name);
		gameObject.animation.wrapMode = WrapMode.Once;
		gun.Shoot (transform,player); 	
		StartCoroutine ("StopAni", gameObject.animation [fire.name].length);
	}
	void sitanimationStart(){
		firecounter = 0;
		gameObject.animation.Play (sit.name);
		gameObject.animation.wrapMode = WrapMode.Once;
		StartCoroutine( "StopAni", gameObject.animation[ sit.name ].length +1);   
		}
	/// <summary>
	/// Each wait is the clip length plus 3 s, and a sit passes an extra second. Counter values 1, 2
	/// and 3 fire again, and 4 sits and resets the counter, so each sit is followed by three shots.
	/// </summary>
	IEnumerator StopAni(float t) {
		yield return new WaitForSeconds(t + 3);
		firecounter ++ ;
		if (firecounter < 4) {
			fireanimationStart();
				} else {
			sitanimationStart();

				}

	}
}
