using UnityEngine;

/// <summary>
/// The soldier's gun: each shot is heard and costs the player health, unless the player sits
/// behind cover.
/// </summary>
public class EnemyGunScript : MonoBehaviour {

	public int damage = 10;

	public void Shoot(Transform enemy, Transform player){

		audio.Play ();

		if (!GAMEStates.issita) {

			PlayerHealthScript.playerhealth -= damage;

		}

	}

}
