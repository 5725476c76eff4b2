/*
 * On a press through the UI camera over "left" or "right", hides the gameplay cameras and shows
 * the soldier camera. "left" also turns the soldier to 270 degrees and sets isLeft, after which
 * Update moves it toward c3 at 5 units per second. Nothing here clears isLeft.
 */
using UnityEngine;

public class Playermovement : MonoBehaviour {

	public GameObject soljer;
	public GameObject soljercam;
	public GameObject player;
	public GameObject ncam ;
	public GameObject gcam;
	private RaycastHit hit;
	public Camera uicam;
	private Ray ray;
	public GameObject c3 ;
	public GameObject c1 ;
	public GameObject c2 ;
	public GameObject changeGun ;
	public bool isLeft ;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (isLeft) {
			soljer.transform.position = Vector3.MoveTowards (soljer.transform.position, c3.transform.position, 5 * Time.deltaTime);
				} 
		ray = uicam.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit)){			
			if(Input.GetMouseButtonDown(0)){
				
				if(hit.collider.name == "left"){
					ncam.SetActive(false);
					gcam.SetActive(false);
					soljer.transform.localEulerAngles =new Vector3(0,270,0);  
					isLeft = true;
					soljercam.SetActive(true);
				}
				if(hit.collider.name == "right"){
					ncam.SetActive(false);
					gcam.SetActive(false);
					soljercam.SetActive(true);
				}
				
				
			}

			
		} 
	}
}
