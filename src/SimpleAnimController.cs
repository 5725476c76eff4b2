using UnityEngine;

/// <summary>
/// The soldier that runs to cover for PlayerMovement2; on reaching its target the player takes
/// over again.
/// </summary>
public class SimpleAnimController : MonoBehaviour {

	public AnimationClip run;

	public PlayerMovement2 movement;

	bool isrun;

	// Update is called once per frame
	void Update () {

		if (isrun && transform.position == movement.positon.transform.position) {

			isrun = false;

			animation.Stop ();

			movement.ChangeState (true);

		}

	}

	public void RestValue(){

		isrun = true;

		animation.Play (run.name);

		animation.wrapMode = WrapMode.Loop;

	}

}
