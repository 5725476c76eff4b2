/*
 * Shows static playerhealth halved and clamped at zero, turns the text red under 20, and calls
 * GAMEStates.isfailed on every frame health is zero or less.
 */
using UnityEngine;

public class PlayerHealthScript : MonoBehaviour {

	 public static int playerhealth = 200;
	int checkplayerhealth ;
	public GameObject player;
	public TextMesh health;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		checkplayerhealth = playerhealth/2;
		if(checkplayerhealth<0){checkplayerhealth=0;}
		health.text = checkplayerhealth.ToString();
		if(playerhealth <20){
			health.color = Color.red;
		}
		if(playerhealth <= 0){
				gameObject.GetComponent<GAMEStates>().isfailed();

				


		}
	}
}
