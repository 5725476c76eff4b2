using UnityEngine;

/// <summary>
/// Switches from the first-person player to a soldier that walks to a chosen cover point.
/// </summary>
public class PlayerMovement2 : MonoBehaviour {
	public GameObject soldier;
	public GameObject player;
	public GameObject c3;
	public GameObject  c1;
	public GameObject c2 ;
	public GameObject positon ;
	public GameObject buttons ;
	public GameObject ncam ;
	public GameObject gcam ;
	private	bool ismove ;
	
	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		if (ismove) {
			// Moves 10 units per second toward the target; the soldier stops once it reaches it,
			// and ismove stays set.
			soldier.transform.position = Vector3.MoveTowards (soldier.transform.position,positon.transform.position , 10 * Time.deltaTime);
			
		} 
		
	}
	public void LeftButton(){
		buttons.SetActive (false);
		ismove = true;
		positon = c3;
		ncam.SetActive (false);
		gcam.SetActive (false);
		soldier.transform.localEulerAngles = new Vector3 (0, 270, 0);
		soldier.transform.parent.gameObject.SetActive (true);
		player.GetComponent<GunHanddle> ().Ongamecomplete ();
		player.GetComponent<FPSInputController> ().enabled = false;
		soldier.GetComponent<SimpleAnimController> ().RestValue ();
		
	} 
	
	public void RightButton(){
		buttons.SetActive (false);
		positon = c1;
		ismove = true;
		ncam.SetActive (false);
		gcam.SetActive (false);
		soldier.transform.localEulerAngles = new Vector3 (0, 90, 0);
		soldier.transform.parent.gameObject.SetActive(true);
		soldier.GetComponent<SimpleAnimController> ().RestValue ();
		player.GetComponent<GunHanddle>().Ongamecomplete();
		player.GetComponent<FPSInputController>().enabled = false;
		
		
	} 
	/// <summary>
	/// Once arrived, the gameplay cameras come back and the soldier is hidden. The player is placed
	/// 2 units above the soldier, so it continues from the new spot.
	/// </summary>
	public void ChangeState (bool arrived){
		ismove = false;
		buttons.SetActive (true);
		ncam.SetActive (arrived);
		gcam.SetActive (arrived);
		player.GetComponent<FPSInputController> ().enabled = true;
		soldier.transform.parent.gameObject.SetActive (!arrived);

		player.transform.position = soldier.transform.position + new Vector3 (0f, 2, 0f);
	}
}
