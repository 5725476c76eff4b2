using UnityEngine;

public class EnemyCreatScript : MonoBehaviour {

	public GameObject Enemy;

	public Transform[] locations;

	public Transform[] look;

	public Transform player;

	/// <summary>
	/// Only 8 slots, so locations must have at most 8 entries, and look must be at least as long.
	/// </summary>
	GameObject[] enemies = new GameObject[8];

	int spawnWait;
	int spawned;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

		// Places one enemy per location, one every 200 frames, since spawnWait counts
		// 1..199 and then returns to 0.
		if (spawned < locations.Length) {

			if (spawnWait == 0) {
			
				spawnWait++;
		
				enemies [spawned] = Instantiate (Enemy, locations [spawned].position, Quaternion.identity) as GameObject;
			
				enemies [spawned].transform.LookAt (look [spawned]);

				spawned++;
		
			}

			if (spawnWait > 0) {
			
				spawnWait++;
			
				if (spawnWait == 200) {
				
					spawnWait = 0;
			
				}
			}
		}

		// Once every location has had an enemy, emptied slots are refilled in the same frame.
		if (spawned >= locations.Length) {

			for(int k = 0; k < locations.Length; k++){

				if(enemies[k]== null){
					
					enemies [k] = Instantiate (Enemy, locations [k].position, Quaternion.identity) as GameObject;
			
				}

					enemies [k].transform.LookAt (look [k]);
			}
		}

	}

}
