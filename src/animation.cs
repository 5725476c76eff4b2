using UnityEngine;
using System.Collections;

public class animation : MonoBehaviour {
	
	public GameObject mudInMouth;
	public GameObject mudInDumper;
	public GameObject camera2;
	public AnimationClip excArmAnimation;
	public AnimationClip excArmAnimation2;
	public GameObject excArm;
	public GameObject truck;
	public GameObject truckdummy;
	public GameObject exedummy;
	public bool mudok = false;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
		
		/// <summary>
		/// park1 plays the first arm clip and starts its timer; park2 (only once mudok is set) hides
		/// the trigger and plays the second arm clip.
		/// </summary>
		void OnTriggerEnter(Collider coll){
			if(coll.gameObject.name == "park1"){
				excArm.animation.Play (excArmAnimation.name);
				excArm.animation.wrapMode = WrapMode.Once;
				
				StartCoroutine( "StopAni", excArm.animation[excArmAnimation.name].length );
				rigidbody.isKinematic = true;
			}
			if(coll.gameObject.name == "park2" && mudok){


				coll.gameObject.SetActive(false);
				excArm.animation.Play (excArmAnimation2.name);
				excArm.animation.wrapMode = WrapMode.Once;

				StartCoroutine( "StopAni2", excArm.animation[excArmAnimation2.name].length );
				rigidbody.isKinematic = true;
			}

				}
		IEnumerator StopAni(float t) {

			// Shows the mud one second before the clip length ends, so t must be at least 1
			// second.
			yield return new WaitForSeconds(t-1);
		mudInMouth.SetActive(true);
		mudok = true;
				yield return new WaitForSeconds(t);
			
			}
		IEnumerator StopAni2(float t) {

			// The second clip empties the arm into the dumper.
			yield return new WaitForSeconds(t);
		mudInMouth.SetActive(false);
		mudInDumper.SetActive(true);
			}
}
