/*
 * Shows kills and the target on two TextMesh labels from the static counters, with shown kills
 * capped at the target: 7 kills of 6 shows 6 of 6.
 */
using UnityEngine;

public class DeadEnemyCountScritp : MonoBehaviour {

	public static int totalEnimies = 6;

	public static int deadEnemy;

	public TextMesh ke;
	public TextMesh te;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (deadEnemy <= totalEnimies) {

			ke.text = deadEnemy.ToString ();

			te.text = totalEnimies.ToString ();
		} 

		else {

			ke.text = totalEnimies.ToString();

			te.text = totalEnimies.ToString ();

		}

		// Stays true once reached, so iscomplete is called again every frame.
		if (totalEnimies <= deadEnemy) {
			
			gameObject.GetComponent<GAMEStates>().iscomplete ();
			
		}

	}

}
