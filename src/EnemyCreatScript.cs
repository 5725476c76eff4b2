using UnityEngine;

public class EnemyCreatScript : MonoBehaviour {

	public GameObject Enemy;

	public Transform[] locations;

	public Transform[] look;

	public Transform player;

	Transform locat;

	/// <summary>
	/// Only 8 slots, so locations must have at most 8 entries, and look must be at least as long.
	/// </summary>
	GameObject[] Enem = new GameObject[8];

	int a;
	int i;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

		// Places one enemy per location, one every 200 frames, since a counts 1..199 and then
		// returns to 0.
		if (i < locations.Length) {

			if (a == 0) {
			
				a++;
		
				Enem [i] = Instantiate (Enemy, locations [i].position, Quaternion.identity) as GameObject;
			
				Enem [i].transform.LookAt (look [i]);

				i++;
		
			}

			if (a > 0) {
			
				a++;
			
				if (a == 200) {
				
					a = 0;
			
				}
			}
		}

		// Once every location has had an enemy, emptied slots are refilled in the same frame.
		if (i >= locations.Length) {

			for(int k = 0; k < locations.Length; k++){

				if(Enem[k]== null){
					
					Enem [k] = Instantiate (Enemy, locations [k].position, Quaternion.identity) as GameObject;
			
				}

					Enem [k].transform.LookAt (look [k]);
			}
		}

	}

}
